/*
 * Handlers for a plant-labeling panel that searches plant sources, shows the results in a grid and
 * passes the user's choices to the host through events. RunSearch sends each search by the
 * selected search type to the local, online, Manage Website or legacy path; ShowResults binds a
 * result list, and selecting a grid row sets the shared _currentPlant. The details list, the
 * context-menu additions to the local plant list and the details link all act on _currentPlant.
 * LoadOptions sets bLoading while it rebinds the lookup combos, so change handlers that check the
 * flag skip those rebinds. Quantities and measuring tools raise events and set _applyRounding, and
 * closing the form only hides it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DSErrorHandler;
using GarvoLio;
using SSLabel.LilyData;
using SSLabel.OPD;

namespace SSLabel
{
    public partial class frmLabel
    {
        #region Properties
        public Utility Utility
        {
            get { return _clsUtil; }
        }

        public int RoundingOn
        {
            get { return Utility.AutoRound; }
        }

        /// <summary>
        /// True when the last quantity came from a measurement, false when it was typed.
        /// </summary>
        public bool ApplyRounding
        {
            // InsertQuantity sets the flag to false and btnMeasure_Click sets it to true when a
            // measuring tool starts.
            get { return _applyRounding; }
        }

        public int AutomodeOn
        {
            get { return Utility.AutoSetMode; }
        }

        public int AutominimizeOn
        {
            get { return Utility.AutoMinimize; }
        }
        #endregion

        #region Searches
        private void btnSearch_Click(object sender, EventArgs e)
        {
            RunSearch();
        }

        private void txtName_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                RunSearch();
            }
        }

        /// <summary>
        /// Dispatches on GetSearchType: PlantList and HotList share the local search, and any index
        /// not listed goes to the legacy search. Errors are reported and not rethrown, so a failed
        /// search leaves the panel usable.
        /// </summary>
        private void RunSearch()
        {
            try
            {
                switch (GetSearchType())
                {
                    case (int)Constants.PlantSearchTypeIndex.PlantList:
                    case (int)Constants.PlantSearchTypeIndex.HotList:
                        ExecuteLocalSearch();
                        break;
                    case (int)Constants.PlantSearchTypeIndex.OnlineDatabase:
                        ExecuteOnlineSearch();
                        break;
                    case (int)Constants.PlantSearchTypeIndex.ManageWebsiteQM:
                    case (int)Constants.PlantSearchTypeIndex.ManageWebsiteFavorites:
                        ExecuteLilySearch();
                        break;
                    default:
                        ExecuteLegacySearch();
                        break;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Gives 0 when SelectedValue is not a boxed int, for example when nothing is selected. Key
        /// 0 is the "Any" entry that LoadOptions and HorticopiaTypeList put first, so 0 means no
        /// filter.
        /// </summary>
        private int SelectedKey(ComboBox cbo)
        {
            return cbo.SelectedValue is int ? (int)cbo.SelectedValue : 0;
        }

        /// <summary>
        /// Starts the online search; SearchCallback completes it on a worker thread.
        /// </summary>
        private void ExecuteOnlineSearch()
        {
            try
            {
                LabelingSearchRequest req = new LabelingSearchRequest();
                req.Name = txtName.Text.Trim();
                // The plant type list holds the online types for the local source or when plant types are chosen.
                if (Utility.MyPlantsLoc == Constants.PlantSearchType.OnlineDatabase || cboCategoryType.SelectedIndex == 1)
                    req.PlantType = SelectedKey(cboPlantType);
                // The USDA zone combo holds doubles, so it is read directly rather than through
                // SelectedKey. Each zone filter is sent only when its radio button is checked, and
                // the other gets 0.
                req.USDAZone = radUSDA.Checked && cboZone.SelectedValue is double ? (double)cboZone.SelectedValue : 0;
                req.SunsetZone = radSunset.Checked ? SelectedKey(cboSunsetZone) : 0;
                req.Exposure = SelectedKey(cboExposure);
                req.Moisture = SelectedKey(cboMoisture);
                req.BloomColors = GetBloomColorSearch();
                req.FoliageColors = GetLeafColorSearch();
                // cboSearchType_SelectedIndexChanged enables the attribute combo only for the
                // legacy location, so other sources send 0 here.
                req.Attribute = cboAttribute.Enabled ? SelectedKey(cboAttribute) : 0;

                // The client is kept in the PlantSearch field and also passed as the async state,
                // so SearchCallback can finish the call on that same instance.
                PlantSearch = new PlantSearchServiceClient();
                PlantSearch.ClientCredentials.UserName.UserName = Utility.ActionUUID;
                PlantSearch.ClientCredentials.UserName.Password = Utility.SerialNumber;
                // The old selection is cleared before the results arrive, so the context menu and
                // the details link cannot act on a plant from the previous search.
                _currentPlant = null;
                SetStatus("Searching the online plant database, please wait...");
                // The call returns at once and the status stays set; EndStatus is called here only
                // when starting the call throws.
                PlantSearch.BeginSearchLabeling(req, SearchCallback, PlantSearch);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
                EndStatus();
            }
        }

        private void ExecuteLilySearch()
        {
            try
            {
                _currentPlant = null;
                SetStatus("Searching your Manage Website plant list, please wait...");
                LilyDataClient client = new LilyDataClient("basic1", Utility.LilyServiceUrl);
                // The Manage Website call is synchronous. The sunset zone goes as text and is ""
                // when its radio is off or the "Any" entry (index 0) is chosen. The plant type
                // goes in the fourth argument for category type 1 and in the thirteenth for
                // category type 0, and 0 in the other slot. The favorites flag is true only for
                // the ManageWebsiteFavorites search type.
                LilySearchResponse[] response = client.SearchPlantsForLabeling54(
                    txtName.Text.Trim(),
                    radUSDA.Checked && cboZone.SelectedValue is double ? (double)cboZone.SelectedValue : 0,
                    radSunset.Checked && cboSunsetZone.SelectedIndex > 0 ? SelectedKey(cboSunsetZone).ToString() : "",
                    cboCategoryType.SelectedIndex == 1 ? SelectedKey(cboPlantType) : 0,
                    SelectedKey(cboSupplier),
                    SelectedKey(cboExposure),
                    SelectedKey(cboMoisture),
                    GetBloomColorSearch(),
                    GetLeafColorSearch(),
                    Utility.LilyUid,
                    Utility.LilyPwd,
                    GetSearchType() == (int)Constants.PlantSearchTypeIndex.ManageWebsiteFavorites,
                    cboCategoryType.SelectedIndex == 0 ? SelectedKey(cboPlantType) : 0,
                    (LilyPlantCategoryType)Utility.CategoryType);
                client.Close();
                ShowResults(ConvertLilyResponse(response), " Plants Found in your Manage Website plant list");
                EndStatus();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
                EndStatus();
            }
        }

        /// <summary>
        /// With 12 results and this caption the grid shows "12 Plants Found in your Manage Website
        /// plant list", which is why the caption text begins with a space. A null or empty list
        /// clears the grid.
        /// </summary>
        private void ShowResults(List<PlantSearchResult> list, string caption)
        {
            if (list != null && list.Count > 0)
            {
                ResultsGrid.CaptionText = list.Count.ToString() + caption;
                // SelItemIndex is reset to -1 so that ResultsGrid_MouseDown treats the first click
                // on any row as picking a new row.
                SelItemIndex = -1;
                bLocal = false;
                // The table style is mapped to the list's runtime type name so that its columns
                // apply to the bound List<PlantSearchResult>.
                ResultsGrid.TableStyles[0].MappingName = list.GetType().Name;
                ResultsGrid.DataSource = list;
                ResultsGrid.AllowSorting = false;
            }
            else
            {
                ResultsGrid.DataSource = null;
                ResultsGrid.CaptionText = "No plants were found that match the current criteria.";
            }
        }

        /// <summary>
        /// Binds a lookup list to a combo: key in ValueMember, text in DisplayMember.
        /// </summary>
        private static void BindList(ComboBox cbo, Dictionary<int, string> items)
        {
            // A BindingSource over a dictionary lists KeyValuePair items, so "Key" and "Value"
            // name their properties and SelectedValue returns the boxed int key that SelectedKey
            // reads.
            cbo.DataSource = new BindingSource(items, null);
            cbo.DisplayMember = "Value";
            cbo.ValueMember = "Key";
        }

        private static readonly string[] HorticopiaTypeNames = { "Annual", "Biennial", "Conifer", "Fern", "Grass", "Groundcover", "Herb",
            "Interior Plant", "Perennial", "Shrub", "Succulent", "Tree", "Vine", "Palm" };

        /// <summary>
        /// Each id n takes name n - 1 of HorticopiaTypeNames, so 14 maps to "Palm". Id 14 is added
        /// between 8 and 9, which puts Palm right after Interior Plant in the list.
        /// </summary>
        private static Dictionary<int, string> HorticopiaTypeList()
        {
            Dictionary<int, string> types = new Dictionary<int, string>() { { 0, "Any" } };
            foreach (int id in new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 14, 9, 10, 11, 12, 13 })
                types.Add(id, HorticopiaTypeNames[id - 1]);
            return types;
        }

        /// <summary>
        /// Reads the custom plant categories and the suppliers of the legacy database into the plant
        /// type and supplier lists.
        /// </summary>
        public void LoadLegacyOptions(bool reload)
        {
            // The stored procedure returns two tables, categories first and suppliers second, each
            // with a Code and a Value column. Assigning through the indexer means a repeated code
            // overwrites the earlier name, and a code of 0 would replace "Any".
            LoadOptions((categories, suppliers) =>
            {
                // A legacy search leaves its reader open on the shared connection; it is closed first, as that search does.
                if (Utility.LegacyConnection.State == ConnectionState.Open)
                    Utility.LegacyConnection.Close();
                SqlCommand cmd = new SqlCommand("ds5GetSSSupportTables", Utility.LegacyConnection);
                cmd.CommandType = CommandType.StoredProcedure;
                DataSet ds = new DataSet();
                // SqlDataAdapter.Fill opens a closed connection and closes it again when it is
                // done, so the connection ends up closed either way.
                new SqlDataAdapter(cmd).Fill(ds);
                foreach (DataRow r in ds.Tables[0].Rows)
                    categories[(int)r["Code"]] = (string)r["Value"];
                foreach (DataRow r in ds.Tables[1].Rows)
                    suppliers[(int)r["Code"]] = (string)r["Value"];
            });
        }

        /// <summary>
        /// Reads the plant categories and suppliers of the Manage Website list into the plant type
        /// and supplier lists.
        /// </summary>
        public void LoadLilyPlantCategories()
        {
            LoadOptions((categories, suppliers) =>
            {
                LilyDataClient client = new LilyDataClient("basic1", Utility.LilyServiceUrl);
                // Categories are read only for category type 0, because for category type 1
                // LoadOptions binds the fixed Horticopia type list instead. Suppliers are read for
                // both category types.
                if (cboCategoryType.SelectedIndex == 0)
                {
                    foreach (LilyData.PlantCategory c in client.GetPlantCategories())
                        categories[c.Id] = c.Name;
                }
                foreach (Supplier s in client.GetSuppliers())
                    suppliers[s.Id] = s.Name;
                client.Close();
            });
        }

        /// <summary>
        /// Binds the plant type list (the custom categories, or the plant types for category type 1)
        /// and the supplier list to what read finds, then rebuilds the result columns that show them.
        /// </summary>
        private void LoadOptions(Action<Dictionary<int, string>, Dictionary<int, string>> read)
        {
            // The earlier bLoading value is restored in finally rather than set to false, so a
            // call made during another load does not end that load's suppression early.
            bool wasLoading = bLoading;
            try
            {
                bLoading = true;
                Dictionary<int, string> categories = new Dictionary<int, string>() { { 0, "Any" } };
                Dictionary<int, string> suppliers = new Dictionary<int, string>() { { 0, "Any" } };
                // If read throws, neither combo is rebound and the error is reported, so the old
                // lists stay in place.
                read(categories, suppliers);
                BindList(cboPlantType, cboCategoryType.SelectedIndex == 0 ? categories : HorticopiaTypeList());
                BindList(cboSupplier, suppliers);
                LoadResultColumns();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
            finally
            {
                bLoading = wasLoading;
            }
        }

        private void cboSearchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Rebinding the lists during loading also fires this event, and the flag makes the
                // handler skip those changes.
                if (!bLoading)
                {
                    UpdateCaptionText();
                    LoadResultColumns();
                    // The attribute filter is enabled only for the legacy location when the search
                    // type index is not 1.
                    cboAttribute.Enabled = Utility.MyPlantsLoc == Constants.PlantSearchType.Legacy && cboSearchType.SelectedIndex != 1;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion

        #region Results and details
        private void ResultsGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // Only a bound List<PlantSearchResult> is handled, and the row index is checked
                // against it. A cleared grid, or a row index of -1, leaves the current plant
                // unchanged.
                List<PlantSearchResult> list = ResultsGrid.DataSource as List<PlantSearchResult>;
                int i = ResultsGrid.CurrentRowIndex;
                if (list != null && i >= 0 && i < list.Count)
                {
                    // Every action on the selection reads _currentPlant, and SelItemIndex records
                    // the row so that ResultsGrid_MouseDown can tell whether a click picked
                    // something new.
                    _currentPlant = list[i];
                    SelItemIndex = i;
                    AddListDetails(_currentPlant, ref lstProperties, ref lblGridName, ref sGridSelected);
                    txtKeyCode.Text = _currentPlant.KeyCode;
                    OnItemSelected(_currentPlant);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        private void ResultsGrid_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                DataGrid.HitTestInfo h = ResultsGrid.HitTest(e.X, e.Y);
                if (h.Row >= 0 && h.Column >= 0)
                {
                    // The context menu acts on the row under the pointer.
                    if (e.Button == MouseButtons.Right)
                        ResultsGrid.CurrentCell = new DataGridCell(h.Row, h.Column);
                    // A click on the current cell changes no cell, so a row not picked yet (the first one
                    // after a search) is picked here.
                    DataGridCell c = ResultsGrid.CurrentCell;
                    // For example, right after a search the current cell is (0,0) and SelItemIndex
                    // is -1. Clicking row 0 changes no cell, so the handler is called directly;
                    // later clicks on row 0 are skipped because SelItemIndex is 0 by then.
                    if (c.RowNumber == h.Row && c.ColumnNumber == h.Column && h.Row != SelItemIndex)
                        ResultsGrid_CurrentCellChanged(sender, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        private void lstProperties_DrawItem(object sender, DrawItemEventArgs e)
        {
            DrawProplistItem(e, ref lstProperties);
        }

        private void lstProperties_Click(object sender, EventArgs e)
        {
            try
            {
                PropertyListItem item = lstProperties.SelectedItem as PropertyListItem;
                // Only items with DisplayType 6 open the details page, and only while a plant is
                // selected. In the URL, #1# becomes the serial number, #2# the ActionUUID and #3#
                // the plant's HorticopiaId.
                if (item != null && item.DisplayType == 6 && _currentPlant != null)
                {
                    OpenUrl(Utility.DetailUrl.Replace("#1#", Utility.SerialNumber).Replace("#2#", Utility.ActionUUID)
                        .Replace("#3#", _currentPlant.HorticopiaId));
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        private void chkDetails_CheckedChanged(object sender, EventArgs e)
        {
            splitMain.Panel2Collapsed = !chkDetails.Checked;
        }

        private void linkMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            grpAdvanced.Visible = true;
        }

        private void lnkHideAdvanced_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            grpAdvanced.Visible = false;
        }

        private void lnkClear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                txtName.Text = "";
                // Combos with no items are skipped because setting SelectedIndex to 0 on an empty
                // ComboBox throws. Index 0 is the "Any" entry in the lists bound by BindList.
                foreach (ComboBox cbo in new ComboBox[] { cboPlantType, cboExposure, cboMoisture, cboAttribute, cboZone, cboSunsetZone, cboSupplier })
                {
                    if (cbo.Items.Count > 0)
                        cbo.SelectedIndex = 0;
                }
                foreach (CheckBox box in new CheckBox[] { bc1, bc2, bc3, bc4, bc5, bc6, bc7, bc8, bc9, bc10, bc11, bc12, bc13, bc14, bc15,
                    lc1, lc2, lc3, lc4, lc5, lc6, lc7, lc8 })
                {
                    box.Checked = false;
                }
                // The USDA radio is checked again so the zone filter goes back to USDA. The search
                // type and category type are left as they are.
                radUSDA.Checked = true;
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion

        #region Label style, key code, quantity and tools
        private void tscboLabelStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 turns text mode off, index 1 turns text mode on, and index 2 turns on both
            // text mode and key mode.
            OnTextModeChange(new TextModeChangedEventArgs(tscboLabelStyle.SelectedIndex != 0));
            OnKeyModeChange(new KeyModeChangedEventArgs(tscboLabelStyle.SelectedIndex == 2));
        }

        private void txtKeyCode_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Only Return sends the key code, and it is trimmed first.
                OnKeyCodeChange(new KeyCodeChangedEventArgs(txtKeyCode.Text.Trim()));
            }
        }

        private void txtQty_KeyUp(object sender, KeyEventArgs e)
        {
            // Space also inserts, so that typing "12" and then a space places the label.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
            {
                InsertQuantity();
            }
        }

        private void btnInsert_Click(object sender, EventArgs e)
        {
            InsertQuantity();
        }

        /// <summary>
        /// Sends the typed quantity to the host, which places the label; a typed quantity is not rounded.
        /// </summary>
        private void InsertQuantity()
        {
            try
            {
                // The flag is cleared even when the text does not parse.
                _applyRounding = false;
                double d;
                // Spaces are removed first, so "1 200" parses as 1200 under the current culture.
                // Zero, negative or unparseable input raises no event and leaves dCurrentQuantity
                // unchanged.
                if (double.TryParse(txtQty.Text.Replace(" ", ""), out d) && d > 0)
                {
                    dCurrentQuantity = d;
                    OnQuantitySet(new QuantitySetEventArgs(d));
                }
                // The text is selected so the next number typed replaces it.
                txtQty.SelectAll();
                // The panel minimizes when AutoMinimize is 1, whether or not a quantity was sent.
                if (Utility.AutoMinimize == 1)
                {
                    Minimize(true);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            try
            {
                // Tool index 6 starts the auto count: it does not change the rounding flag and
                // does not minimize. Any other selected index starts a measurement with rounding,
                // and -1 (no tool selected) does nothing.
                if (cboTools.SelectedIndex == 6)
                {
                    OnAutoCountClick(EventArgs.Empty);
                }
                else if (cboTools.SelectedIndex >= 0)
                {
                    _applyRounding = true;
                    if (Utility.AutoMinimize == 1)
                    {
                        Minimize(true);
                    }
                    OnToolSelected(new ToolSelectedEventArgs(cboTools.SelectedIndex));
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        private void cboUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The measurement type is set only when it differs from nCurrentMeasurementType, so
            // reselecting the current unit or rebinding the combo while loading changes nothing.
            if (!bLoading && cboUnits.SelectedIndex != -1 && cboUnits.SelectedIndex != nCurrentMeasurementType)
            {
                SetMeasurementType(cboUnits.SelectedIndex, true);
            }
        }
        #endregion

        #region Adding to the local plant list
        private void ctxGrid_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Any result, online, website or local, can go to the local plant list while one is loaded.
            bool canAdd = Utility.plantData != null && Utility.plantData.PlantList != null && _currentPlant != null;
            mnuAddToPlantList.Enabled = canAdd;
            mnuAddToHotList.Enabled = canAdd;
        }

        private void mnuAddToPlantList_Click(object sender, EventArgs e)
        {
            AddToPlantList(false);
        }

        private void mnuAddToHotList_Click(object sender, EventArgs e)
        {
            AddToPlantList(true);
        }

        /// <summary>
        /// Adds the chosen result to the local plant list, or marks its size as a hot list item.
        /// A plant already in the list is not added again.
        /// </summary>
        private void AddToPlantList(bool hotList)
        {
            try
            {
                // The selection is copied into a local, so the lambdas below all use the same row.
                PlantSearchResult row = _currentPlant;
                GarvoLio.PlantList list = Utility.plantData.PlantList;
                // An existing plant is found by comparing its Id, as text, with the result's
                // LocalId.
                Plant p = list.Items.FirstOrDefault(o => o.Id.ToString() == row.LocalId);
                if (p != null)
                {
                    // A plain add of a plant that is already in the list returns before saving. A
                    // hot-list add flags every size whose text equals the result's size; if no
                    // size matches, nothing changes but the list is still saved.
                    if (!hotList)
                        return;
                    foreach (PlantSize size in p.Sizes.Where(s => s.Size == row.Size))
                        size.IsHotListItem = true;
                }
                else
                {
                    p = new Plant() { BotanicalName = row.BotanicalName, CommonName = row.CommonName };
                    // A HorticopiaId of "0" means there is no id, and the new plant's id is then
                    // left unset.
                    if (row.HorticopiaId != "0")
                        p.HorticopiaId = row.HorticopiaId;
                    SetFlags(p.PlantCategories.Count, row.PlantTypes, (i, v) => p.PlantCategories[i].Value = v);
                    SetFlags(p.FlowerColors.Count, row.BloomColors, (i, v) => p.FlowerColors[i].Value = v);
                    SetFlags(p.FoliageColors.Count, row.LeafColors, (i, v) => p.FoliageColors[i].Value = v);
                    SetFlags(p.SunsetZones.Count, row.SunsetZonesVerbose, (i, v) => p.SunsetZones[i].Value = v);
                    // Exposure, moisture and USDA zones are each a "low,high" pair of ids and are
                    // applied only when there are exactly two parts. An id that is not in its
                    // collection makes First throw, and the plant is then not added.
                    string[] pair = row.Exposure.Split(',');
                    if (pair.Length == 2)
                    {
                        p.Exposure1 = new ExposureCollection().First(x => x.Id.ToString() == pair[0]);
                        p.Exposure2 = new ExposureCollection().First(x => x.Id.ToString() == pair[1]);
                    }
                    pair = row.Moisture.Split(',');
                    if (pair.Length == 2)
                    {
                        p.Moisture1 = new MoistureCollection().First(x => x.Id.ToString() == pair[0]);
                        p.Moisture2 = new MoistureCollection().First(x => x.Id.ToString() == pair[1]);
                    }
                    pair = row.USDAZones.Split(',');
                    if (pair.Length == 2)
                    {
                        // double.Parse uses the current culture, and the result is compared with
                        // each zone's Id.
                        p.UsdaHardinessZone1 = new UsdaHardinessZoneCollection().First(x => x.Id == double.Parse(pair[0]));
                        p.UsdaHardinessZone2 = new UsdaHardinessZoneCollection().First(x => x.Id == double.Parse(pair[1]));
                    }
                    // A hot-list entry always adds a size, using SYSTEM_SIZE when the result's
                    // size is "0". A plain add skips a size of "0", so the plant is added with no
                    // sizes.
                    if (hotList)
                        p.Sizes.Add(new PlantSize() { Size = row.Size == "0" ? PlantSize.SYSTEM_SIZE : row.Size, Price = row.Price, IsHotListItem = true });
                    else if (row.Size != "0")
                        p.Sizes.Add(new PlantSize() { Size = row.Size, Price = row.Price });
                    list.Add(p);
                }
                // After saving, the local results are searched again when real-time search is on,
                // so the new plant or hot-list flag shows up.
                SavePlantListAsync();
                if (IsRealTimeSearch())
                    ExecuteLocalSearch();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Sets flag n - 1 for each id n of a comma list and clears the others; "" or "0" clears all.
        /// </summary>
        private static void SetFlags(int count, string ids, Action<int, bool> set)
        {
            // For example, count 5 with ids "2,5,9" clears all five flags and then sets flags 1
            // and 4. The 9 is ignored because it is out of range, and empty parts fail to parse.
            for (int i = 0; i < count; i++)
                set(i, false);
            foreach (string id in ids.Split(','))
            {
                int n;
                if (int.TryParse(id, out n) && n >= 1 && n <= count)
                    set(n - 1, true);
            }
        }
        #endregion

        #region Tool strip and closing
        private void tsbtnSettings_Click(object sender, EventArgs e)
        {
            try
            {
                frmLabelingSettings dlg = new frmLabelingSettings(this, Utility);
                dlg.ShowDialog(this);
                // Under Mono a dialog that ends by Hide (Leader Settings, Label Attachments) leaves the panel and its owner disabled.
                foreach (Form f in new Form[] { this, Owner })
                {
                    if (f != null)
                    {
                        f.Enabled = false;
                        f.Enabled = true;
                    }
                }
                // Leader Settings and Label Attachments hide the dialog without OK, so the changes are read either way.
                frmLabelingSettings.UpdateParameters u = dlg.UpdateInformation;
                // When the list location or the Manage Website address changes, the search types
                // and settings are reloaded first and then the option lists for the new source.
                // The legacy lists are read only when a connection string is set.
                if (u.MyPlantListLoc || u.LilyUrl)
                {
                    FillSearchTypes();
                    LoadSettings();
                    if (Utility.MyPlantsLoc == Constants.PlantSearchType.Legacy && Utility.LegacyConnection != null
                        && !string.IsNullOrEmpty(Utility.LegacyConnection.ConnectionString))
                        LoadLegacyOptions(true);
                    else if (Utility.MyPlantsLoc == Constants.PlantSearchType.MyPlants)
                        LoadLilyPlantCategories();
                }
                else if (u.PlantListLocation)
                {
                    ExecuteLocalSearch();
                }
                if (u.ColumnSettings)
                {
                    LoadResultColumns();
                }
                UpdateCaptionText();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Opens the Plant List Editor for the local list (the plant data is reloaded when it exits),
        /// or the legacy program for the legacy database.
        /// </summary>
        private void tsbtnPlantListEditor_Click(object sender, EventArgs e)
        {
            try
            {
                // The Plant List Editor is started only when the location is OnlineDatabase, and
                // the legacy program only when the location is Legacy and its path is set.
                if (Utility.MyPlantsLoc == Constants.PlantSearchType.OnlineDatabase)
                {
                    _pPlantListEditor = new Process();
                    // PlantListEditor.exe is looked for in the same folder as this assembly.
                    _pPlantListEditor.StartInfo = new ProcessStartInfo(Path.Combine(Path.GetDirectoryName(typeof(frmLabel).Assembly.Location), "PlantListEditor.exe"));
                    // Exited is raised only when EnableRaisingEvents is set. It runs off the UI
                    // thread, so BeginInvoke moves the reload onto the form's thread.
                    _pPlantListEditor.EnableRaisingEvents = true;
                    _pPlantListEditor.Exited += (s, a) => BeginInvoke(new PlantListEditorClosed(OnPlantListEditorClosed));
                    _pPlantListEditor.Start();
                }
                else if (Utility.MyPlantsLoc == Constants.PlantSearchType.Legacy && Utility.LegacyInstallPath.Length > 0)
                {
                    Process.Start(Utility.LegacyInstallPath);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        private void OnPlantListEditorClosed()
        {
            try
            {
                // The plant data is reloaded before the local search is run again, so the results
                // show the editor's changes.
                Utility.ReloadPlantData();
                ExecuteLocalSearch();
                UpdateCaptionText();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        private void frmLabel_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Escape only raises the panel-close event; it does not hide the form.
            if (e.KeyChar == '\u001B')
            {
                OnPanelClose(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Closing only hides the panel, so the host can show it again.
        /// </summary>
        private void frmLabel_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                OnPanelClose(EventArgs.Empty);
                SaveSettings();
                Hide();
                // Cancelling keeps the form alive so it can be shown again. The host is notified
                // and settings are saved before the form is hidden, and SetDSFocus runs last.
                e.Cancel = true;
                SetDSFocus();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion
    }
}
