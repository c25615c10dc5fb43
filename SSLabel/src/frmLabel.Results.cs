/*
 * Shows plant-search results on the labeling form and loads and saves its settings. An
 * asynchronous service callback receives the online search response and hands it to the UI thread
 * through Invoke. UpdateUI converts that response into a PlantSearchResult list and binds it to
 * the results grid. Three converters put the online service, a SQL data reader and the website
 * service into that same PlantSearchResult shape, so one table style from LoadResultColumns can
 * show rows from any source. LoadSettings fills the filter combo boxes, builds the columns and may
 * start a first search. GetSearchType combines the configured plant location with the selected
 * combo index into one search-type value, which the caption, legacy and real-time checks all read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net.Mail;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using SSLabel.LilyData;
using System.ServiceModel;
using SSLabel.OPD;
using DSErrorHandler;

namespace SSLabel
{
    public partial class frmLabel : System.Windows.Forms.Form
    {
        /// <summary>
        /// Completion callback for an asynchronous labeling search. It runs off the UI thread, so
        /// every touch of a control goes through Invoke. The proxy is read back from AsyncState, so
        /// whoever starts the call must pass the PlantSearchServiceClient as the state object. Each
        /// failure branch reports the error and aborts PlantSearch. The finally block runs
        /// EndStatus on the UI thread on every path, so the status display ends whether the search
        /// succeeded or failed.
        /// </summary>
        public void SearchCallback(System.IAsyncResult ar)
        {
            PlantSearchServiceClient proxy;
            LabelingSearchResponse[] response;
            try
            {
                proxy = (PlantSearchServiceClient)ar.AsyncState;
                // EndSearchLabeling rethrows any fault or timeout from the service call here,
                // which is why all the catch blocks below surround it.
                response = proxy.EndSearchLabeling(ar);

                // Invoke is synchronous, so UpdateUI has finished binding before the finally block
                // calls EndStatus.
                this.Invoke(new UpdateUIDelegate(UpdateUI), new object[] { response });
            }
            catch (System.TimeoutException ex)
            {
                // The exception goes to dumperrors first, and the user then sees a friendlier
                // explanation.
                dumperrors(ex);
                string sMsg = "Your search request has been cancelled, because the server\r\n"
                        + "is taking too long to respond\r\n\r\n"
                        + "This can occur when searches are too general.\r\n"
                        + "Please try a more specific search.";
                // The message box is raised through Invoke so it runs on the UI thread with the
                // form as owner, even though this callback runs elsewhere.
                this.Invoke((MethodInvoker)(() =>
                {
                    MessageBox.Show(this, sMsg, "Search Cancelled",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }));
                // Abort rather than Close is used because closing a channel that has faulted or
                // timed out throws. The ?. skips this when PlantSearch is null.
                PlantSearch?.Abort();
            }
            catch (System.ServiceModel.Security.MessageSecurityException ex)
            {
                // A message-security failure is reported to the user as a subscription that could
                // not be verified.
                dumperrors(ex);
                string sMsg = "Your subscription to this feature could not be verified.\r\n\r\n"
                        + "You may not have a valid subscription, or your subscription may have expired.";
                this.Invoke((MethodInvoker)(() =>
                {
                    MessageBox.Show(this, sMsg, "Search Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }));

                PlantSearch?.Abort();
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                // The MessageSecurityException catch above must stay before this one. That type
                // derives from CommunicationException and would otherwise be caught here with a
                // different message.
                dumperrors(ex);
                string sMsg = "";
                // This compares the exact runtime type, so only a plain EndpointNotFoundException
                // gets the connection message. A subclass of it would fall through to the later
                // branches.
                if (ex.GetType() == typeof(EndpointNotFoundException))
                {
                    sMsg = "Sofscape Labeling was unable to connect to plantdb.example to perform your\r\n"
                            + "search.  Please check your connection to the internet, and try again.";
                }
                else if (ex.Message.IndexOf("security negotiation") >= 0)
                {
                    // A communication fault whose text contains "security negotiation" is also
                    // treated as a subscription problem. The match is case-sensitive, through
                    // IndexOf.
                    sMsg = "Softscape Labeling was unable to perform your search because your\r\n"
                            + "subscription information failed verification.\r\n"
                            + "Your subscription to this feature may have expired.";
                }
                else
                {
                    // Any other communication error gets the generic server-error text, which
                    // suggests narrowing the search.
                    sMsg = "Your search request resulted in an error being returned\r\n"
                            + "from the server.\r\n\r\n"
                            + "This can occur when searches are too general.\r\n"
                            + "Please try a more specific search.";
                }

                this.Invoke((MethodInvoker)(() =>
                {
                    MessageBox.Show(this, sMsg, "Search Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }));
                PlantSearch?.Abort();
            }
            catch (System.Exception ex)
            {
                // Unexpected exceptions are passed to the shared ErrorHandler instead of showing a
                // search-specific message, but the channel is still aborted.
                ErrorHandler.HandleError(ex);
                PlantSearch?.Abort();
            }
            finally
            {
                this.Invoke((MethodInvoker)(() =>
                { this.EndStatus(); }));
            }
        }
        /// <summary>
        /// Runs on the UI thread, called through Invoke from SearchCallback with the raw response
        /// array as data. It turns the search controls back on, converts the array, and binds the
        /// result to the grid. It also relocks the search-type combo when website credentials are
        /// missing.
        /// </summary>
        public void UpdateUI(object data)
        {
            try
            {
                // The search inputs are re-enabled before any conversion or binding, so they come
                // back even if a later step throws into the catch below.
                btnSearch.Enabled = true;
                txtName.Enabled = true;
                cboSearchType.Enabled = true;

                // A data object that is not a LabelingSearchResponse array throws
                // InvalidCastException here, which the catch below reports. A null data object
                // passes this cast and is handled by ConvertOPDResponse.
                LabelingSearchResponse[] response = (LabelingSearchResponse[])data;

                //Convert response to an object OPD can use (to match legacy/manual variables)
                List<PlantSearchResult> p = ConvertOPDResponse(response);

                // p is null when conversion failed, including a null response array. In that case
                // the grid keeps its previous rows, caption and selection.
                if (p != null)
                {
                    RowCount = p.Count;

                    this.ResultsGrid.CaptionText = RowCount.ToString()
                        + " Plants Found in the online plant database.";
                    // The data source is about to be replaced, so any earlier selection index
                    // would point into the old list. -1 marks that no row is selected yet.
                    SelItemIndex = -1;
                    bLocal = false;
                    // DataGrid applies a table style only when its MappingName matches the bound
                    // list's type name. For List<PlantSearchResult>, GetType().Name is "List`1",
                    // the same name that LoadResultColumns assigns.
                    ResultsGrid.TableStyles[0].MappingName = p.GetType().Name;
                    ResultsGrid.DataSource = p;
                    ResultsGrid.AllowSorting = false;
                }

                EndStatus();
                tTip.SetToolTip(ResultsGrid, "Right click on a plant to add it to your local plant list");

                // When the location is MyPlants and the website URL, user id or password is empty,
                // the combo is forced to index 1 and locked. In GetSearchType, index 1 under
                // MyPlants means OnlineDatabase, so only the online search stays reachable.
                if (this.Utility.MyPlantsLoc == Constants.PlantSearchType.MyPlants)
                {
                    if (this.Utility.LilyUrl.Length == 0
                        || this.Utility.LilyUid.Length == 0
                        || this.Utility.LilyPwd.Length == 0)
                    { 
                        this.cboSearchType.SelectedIndex = 1;
                        this.cboSearchType.Enabled = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                EndStatus();
                ErrorHandler.HandleError(ex);
            }
        }
        /// <summary>
        /// Maps each online-service result onto PlantSearchResult through the 17-argument
        /// constructor, in response order. The key code is derived from the botanical name. Unlike
        /// the Lily and legacy converters, the service Id goes in the second slot and the third
        /// slot is left empty. An empty array gives an empty list. A null array, or any failure
        /// inside the loop, is reported through ErrorHandler and returns null, which UpdateUI
        /// treats as "leave the grid unchanged".
        /// </summary>
        public List<PlantSearchResult> ConvertOPDResponse(LabelingSearchResponse[] response)
        {
            try
            {
                List<PlantSearchResult> p = new List<PlantSearchResult> { };
                foreach (var r in response)
                {
                    p.Add(new PlantSearchResult(
                        r.HorticopiaId,
                        r.Id.ToString(),
                        "",
                        r.BotanicalName,
                        r.CommonName,
                        r.PlantTypes,
                        r.Exposure,
                        r.Moisture,
                        r.BloomColors,
                        r.FoliageColors,
                        r.SunsetZones,
                        r.USDAZones,
                        "",
                        KeyCodeHelper.GenerateKeyCode(r.BotanicalName),
                        r.SunsetZonesVerbose,
                        "",
                        0));
                }

                return p;
            }
            catch (System.Exception ex)
            {
                ErrorHandler.HandleError(ex);
                return null;
            }
        }
        /// <summary>
        /// Maps a legacy integer zone from 1 to 20 onto the half-step scale: 1 gives 1.0 and 2
        /// gives 2.0, and after that each step adds 0.5, so 3 gives 2.5 and 20 gives 11.0. Any
        /// value outside 1 to 20, including 0, leaves zone at 0. The value is written twice,
        /// separated by a comma, as a range whose low and high ends match. For example, 4 gives
        /// 3.0, which formats as "3,3".
        /// </summary>
        private string LegacyZoneToOPD(int LegacyZone)
        {
            double zone = 0;
            switch (LegacyZone)
            {
                case 1:
                    zone = 1.0;
                    break;
                case 2:
                    zone = 2.0;
                    break;
                case 3:
                    zone = 2.5;
                    break;
                case 4:
                    zone = 3.0;
                    break;
                case 5:
                    zone = 3.5;
                    break;
                case 6:
                    zone = 4.0;
                    break;
                case 7:
                    zone = 4.5;
                    break;
                case 8:
                    zone = 5.0;
                    break;
                case 9:
                    zone = 5.5;
                    break;
                case 10:
                    zone = 6.0;
                    break;
                case 11:
                    zone = 6.5;
                    break;
                case 12:
                    zone = 7.0;
                    break;
                case 13:
                    zone = 7.5;
                    break;
                case 14:
                    zone = 8.0;
                    break;
                case 15:
                    zone = 8.5;
                    break;
                case 16:
                    zone = 9.0;
                    break;
                case 17:
                    zone = 9.5;
                    break;
                case 18:
                    zone = 10.0;
                    break;
                case 19:
                    zone = 10.5;
                    break;
                case 20:
                    zone = 11.0;
                    break;
            }
            return string.Format("{0},{0}", zone, zone);
        }
        /// <summary>
        /// The reverse of LegacyZoneToOPD, built from exact double comparisons. Only the listed
        /// whole and half steps match, and anything else, such as 3.25, returns 0. The mapping is
        /// not one-to-one: 1.5 collapses to 1, and 11.0 through 12.5 all give 20. So 1.0 survives a
        /// round trip (1 to 1.0 to 1), but 12.0 comes back as 20 and then as 11.0.
        /// </summary>
        private int OPDZoneToLegacy(double OPDZone)
        {
            if (OPDZone == 0.0)
                return 0;
            if (OPDZone == 1.0)
                return 1;
            if (OPDZone == 1.5)
                return 1;
            if (OPDZone == 2.0)
                return 2;
            if (OPDZone == 2.5)
                return 3;
            if (OPDZone == 3.0)
                return 4;
            if (OPDZone == 3.5)
                return 5;
            if (OPDZone == 4.0)
                return 6;
            if (OPDZone == 4.5)
                return 7;
            if (OPDZone == 5.0)
                return 8;
            if (OPDZone == 5.5)
                return 9;
            if (OPDZone == 6.0)
                return 10;
            if (OPDZone == 6.5)
                return 11;
            if (OPDZone == 7.0)
                return 12;
            if (OPDZone == 7.5)
                return 13;
            if (OPDZone == 8.0)
                return 14;
            if (OPDZone == 8.5)
                return 15;
            if (OPDZone == 9.0)
                return 16;
            if (OPDZone == 9.5)
                return 17;
            if (OPDZone == 10.0)
                return 18;
            if (OPDZone == 10.5)
                return 19;
            if (OPDZone == 11.0)
                return 20;
            if (OPDZone == 11.5)
                return 20;
            if (OPDZone == 12.0)
                return 20;
            if (OPDZone == 12.5)
                return 20;
            return 0;
        }
        /// <summary>
        /// Converts every row of an open SqlDataReader by ordinal position, so the query's column
        /// order must match the indexes used here. Only columns 10, 11 and 13 are checked for
        /// DBNull. Every other column is read with a typed getter that throws on DBNull or on a
        /// type mismatch, and one bad row makes the whole method return null. The reader is read to
        /// its end but is not closed or disposed here, so the caller keeps that duty.
        /// </summary>
        public List<PlantSearchResult> ConvertLegacyResponse(SqlDataReader dr)
        {
            try
            {
                List<PlantSearchResult> p = new List<PlantSearchResult> { };
                while (dr.Read())
                {
                    var supplier = "n/a";
                    // A DBNull supplier becomes "n/a", while a DBNull type or category in columns
                    // 10 and 11 becomes an empty string.
                    if (dr[13].GetType() != typeof(System.DBNull))
                        supplier = dr.GetString(13);

                    var pType = "";
                    if (dr[10].GetType() != typeof(System.DBNull))
                        pType = dr.GetString(10);

                    var category = "";
                    if (dr[11].GetType() != typeof(System.DBNull))
                        category = dr.GetString(11);


                    // Uses the 20-argument constructor. Compared slot by slot with
                    // ConvertLilyResponse, the database id from column 0 takes the third slot, and
                    // columns 8,9 and 6,7 are joined as "a,b" pairs for the exposure and moisture
                    // slots, so 1 and 3 give "1,3". The USDA-zone slot gets column 5 passed
                    // through LegacyZoneToOPD, the price slot gets the decimal in column 14, and
                    // the Sunset-zone slot is left empty.
                    p.Add(new PlantSearchResult(
                        dr.GetString(1),
                        "",
                        dr.GetInt32(0).ToString(),
                        dr.GetString(2),
                        dr.GetString(3),
                        dr.GetString(18),
                        string.Format("{0},{1}", dr.GetInt16(8), dr.GetInt16(9)),
                        string.Format("{0},{1}", dr.GetInt16(6), dr.GetInt16(7)),
                        pType,
                        category,
                        "",
                        LegacyZoneToOPD(dr.GetInt32(5)),
                        supplier,
                        KeyCodeHelper.GenerateKeyCode(dr.GetString(2)),
                        "",
                        dr.GetInt32(12).ToString(),
                        dr.GetDecimal(14),
                        dr.GetInt16(4).ToString(),
                        dr.GetInt32(15).ToString(),
                        dr.GetString(16)
                        ));
                }
                return p;
            }
            catch (System.Exception ex)
            {
                ErrorHandler.HandleError(ex);
                return null;
            }
        }
        /// <summary>
        /// Maps website-service results through the same 20-argument constructor as the legacy
        /// path, with the Id in the third slot. It fills the plant size, supplier, price and
        /// category slots that the online converter leaves empty, and passes empty strings for the
        /// last two. Empty input gives an empty list. A null array or any failure is reported and
        /// returns null.
        /// </summary>
        public List<PlantSearchResult> ConvertLilyResponse(LilySearchResponse[] response)
        {
            try
            {
                List<PlantSearchResult> p = new List<PlantSearchResult> { };
                foreach (var r in response)
                {
                    p.Add(new PlantSearchResult(
                        r.HorticopiaId,
                        "",
                        r.Id.ToString(),
                        r.BotanicalName,
                        r.CommonName,
                        r.PlantTypes,
                         r.Exposure,
                        r.Moisture,
                        r.BloomColors,
                        r.FoliageColors,
                        r.SunsetZones,
                        r.USDAZones,
                        r.PlantSize,
                        KeyCodeHelper.GenerateKeyCode(r.BotanicalName),
                        r.SunsetZonesVerbose,
                        r.Supplier,
                        r.Price,
                        r.PlantCategory.ToString(),
                        "",
                        ""));
                }

                return p;
            }
            catch (System.Exception ex)
            {
                ErrorHandler.HandleError(ex);
                return null;
            }
        }
        /// <summary>
        /// Builds a fresh grid table style from Utility.ResultColumns. It adds one column style for
        /// each entry whose ColumnState is true, in list order, and ColumnType chooses the
        /// renderer: 2 is exposure, 3 moisture, 4 bloom color, 5 foliage color, 6 plant type, 7
        /// USDA zone, 8 supplier and 9 price. Any other number gives a filtered text column. Case 6
        /// reads the current legacy state and category combo, so the style reflects those controls
        /// at the time of the call.
        /// </summary>
        public void LoadResultColumns()
        {
            try
            {
                DataGridTableStyle ts;
                CDataGridFilteredTextColumn TextCol = null;
                CDataGridExposureColumn ExpCol = null;
                CDataGridBloomColorColumn bloomColorCol = null;
                CDataGridFoliageColorColumn foliageColorCol = null;
                CDataGridMoistureColumn moisCol = null;
                CDataGridPlantTypeColumn plantTypeCol = null;
                CDataGridUSDAZoneColumn UZCol = null;
                CDataGridSupplierColumn supplierCol = null;
                CDataGridPriceColumn priceCol = null;
                CDataGridCustomTypeColumn customTypeCol = null;
                ts = new DataGridTableStyle();
                // "List`1" is the type name of the List<PlantSearchResult> that UpdateUI binds,
                // which is what makes the grid choose this style.
                ts.MappingName = "List`1";
                ts.GridLineStyle = DataGridLineStyle.None;
                ts.ReadOnly = true;
                ts.RowHeadersVisible = false;

                // For example, an entry with ColumnType 3 and ColumnState true becomes a moisture
                // column. It is bound to that entry's ColumnName, sized to its ColumnWidth and
                // drawn with MoistureImages. An entry with ColumnState false adds nothing.
                for (int i = 0; i < Utility.ResultColumns.Count; i++)
                {
                    var settings = Utility.ResultColumns[i];
                    if (settings.ColumnState == true)
                    {
                        switch (settings.ColumnType)
                        {
                            case 2:
                                ExpCol = new CDataGridExposureColumn();
                                ExpCol.HeaderText = settings.ColumnTitle;
                                ExpCol.MappingName = settings.ColumnName;
                                ExpCol.Width = settings.ColumnWidth;
                                // Each column's hosted text box is disabled and left out of the
                                // tab order, together with the read-only style, so no cell can
                                // take focus for editing.
                                ExpCol.TextBox.TabStop = false;
                                ExpCol.TextBox.Enabled = false;
                                ExpCol.Images = ExposureImages;
                                ExpCol.Font = this.Font;
                                ts.GridColumnStyles.Add(ExpCol);
                                break;
                            case 3:
                                moisCol = new CDataGridMoistureColumn();
                                moisCol.HeaderText = settings.ColumnTitle;
                                moisCol.MappingName = settings.ColumnName;
                                moisCol.Width = settings.ColumnWidth;
                                moisCol.TextBox.TabStop = false;
                                moisCol.TextBox.Enabled = false;
                                moisCol.Images = MoistureImages;
                                moisCol.Font = this.Font;
                                ts.GridColumnStyles.Add(moisCol);
                                break;
                            case 4:
                                bloomColorCol = new CDataGridBloomColorColumn();
                                bloomColorCol.HeaderText = settings.ColumnTitle;
                                bloomColorCol.MappingName = settings.ColumnName;
                                bloomColorCol.Width = settings.ColumnWidth;
                                bloomColorCol.TextBox.TabStop = false;
                                bloomColorCol.TextBox.Enabled = false;
                                bloomColorCol.Images = BloomImages;
                                bloomColorCol.Font = this.Font;
                                ts.GridColumnStyles.Add(bloomColorCol);
                                break;

                            case 5:
                                foliageColorCol = new CDataGridFoliageColorColumn();
                                foliageColorCol.HeaderText = settings.ColumnTitle;
                                foliageColorCol.MappingName = settings.ColumnName;
                                foliageColorCol.Width = settings.ColumnWidth;
                                foliageColorCol.TextBox.TabStop = false;
                                foliageColorCol.TextBox.Enabled = false;
                                foliageColorCol.Images = FoliageImages;
                                foliageColorCol.Font = this.Font;
                                ts.GridColumnStyles.Add(foliageColorCol);
                                break;
                            case 6:
                                // In a legacy search with the first category type selected, the
                                // column binds to the fixed CustomCategory property instead of the
                                // configured ColumnName. It takes the plant-type combo's
                                // dictionary as its lookup table. Otherwise a standard plant-type
                                // column is used.
                                if (IsLegacySearch() && cboCategoryType.SelectedIndex == 0)
                                {
                                    customTypeCol = new CDataGridCustomTypeColumn();
                                    customTypeCol.HeaderText = settings.ColumnTitle;
                                    customTypeCol.MappingName = "CustomCategory";
                                    customTypeCol.Width = settings.ColumnWidth;
                                    customTypeCol.TextBox.TabStop = false;
                                    customTypeCol.TextBox.Enabled = false;
                                    customTypeCol.Font = this.Font;
                                    // LoadSettings binds cboPlantType only under some conditions,
                                    // so DataSource may be null here, and then itemdata stays
                                    // unset. When it is set, it must be a BindingSource over a
                                    // Dictionary<int, string>. Any other shape throws
                                    // InvalidCastException, which aborts the whole build.
                                    if (cboPlantType.DataSource != null)
                                        customTypeCol.itemdata = (Dictionary<int, string>)((BindingSource)cboPlantType.DataSource).DataSource;
                                    ts.GridColumnStyles.Add(customTypeCol);
                                }
                                else
                                {
                                    plantTypeCol = new CDataGridPlantTypeColumn();
                                    plantTypeCol.HeaderText = settings.ColumnTitle;
                                    plantTypeCol.MappingName = settings.ColumnName;
                                    plantTypeCol.Width = settings.ColumnWidth;
                                    plantTypeCol.TextBox.TabStop = false;
                                    plantTypeCol.TextBox.Enabled = false;
                                    plantTypeCol.Font = this.Font;
                                    ts.GridColumnStyles.Add(plantTypeCol);
                                }
                                break;
                            case 7:
                                UZCol = new CDataGridUSDAZoneColumn();
                                UZCol.HeaderText = settings.ColumnTitle;
                                UZCol.MappingName = settings.ColumnName;
                                UZCol.Width = settings.ColumnWidth;
                                UZCol.TextBox.TabStop = false;
                                UZCol.TextBox.Enabled = false;
                                UZCol.Font = this.Font;
                                ts.GridColumnStyles.Add(UZCol);
                                break;
                            case 8:
                                supplierCol = new CDataGridSupplierColumn();
                                supplierCol.HeaderText = settings.ColumnTitle;
                                supplierCol.MappingName = settings.ColumnName;
                                supplierCol.Width = settings.ColumnWidth;
                                supplierCol.TextBox.TabStop = false;
                                supplierCol.TextBox.Enabled = false;
                                supplierCol.Font = this.Font;
                                // Same rule as the plant-type lookup: the supplier combo must hold
                                // a BindingSource over a Dictionary<int, string>, or have no data
                                // source at all.
                                if (cboSupplier.DataSource != null)
                                    supplierCol.itemdata = (Dictionary<int, string>)((BindingSource)cboSupplier.DataSource).DataSource;
                                ts.GridColumnStyles.Add(supplierCol);
                                break;
                            case 9:
                                priceCol = new CDataGridPriceColumn();
                                priceCol.HeaderText = settings.ColumnTitle;
                                priceCol.MappingName = settings.ColumnName;
                                priceCol.Width = settings.ColumnWidth;
                                priceCol.TextBox.TabStop = false;
                                priceCol.TextBox.Enabled = false;
                                priceCol.Font = this.Font;
                                ts.GridColumnStyles.Add(priceCol);
                                break;
                            default:
                                TextCol = new CDataGridFilteredTextColumn();
                                TextCol.HeaderText = settings.ColumnTitle;
                                TextCol.MappingName = settings.ColumnName;
                                TextCol.Width = settings.ColumnWidth;
                                TextCol.TextBox.TabStop = false;
                                TextCol.TextBox.Enabled = false;
                                TextCol.Font = this.Font;
                                ts.GridColumnStyles.Add(TextCol);
                                break;
                        }
                    }
                }

                // The old styles are replaced only after the new style is fully built. If an
                // exception occurs part way, the catch is reached first and the grid keeps its
                // previous style.
                this.ResultsGrid.TableStyles.Clear();
                this.ResultsGrid.TableStyles.Add(ts);
            }
            catch (System.Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        /// <summary>
        /// Keeps the rightmost STRINGLEN characters and puts "..." in front, so the end of a long
        /// path or URL stays visible. With a limit of 10, "abcdefghijklmn" (14 characters) starts
        /// at index 4 and gives "...efghijklmn". A string no longer than STRINGLEN is returned
        /// unchanged. A null value throws, is reported, and gives "".
        /// </summary>
        private string EllipsisLeft(string value)
        {
            try
            {
                if (value.Length > STRINGLEN)
                {
                    return "..." + value.Substring(value.Length - STRINGLEN, STRINGLEN);
                }
                else
                {
                    return value;
                }
            }
            catch (System.Exception ex)
            {
                ErrorHandler.HandleError(ex);
                return "";
            }
        }
        /// <summary>
        /// Sets the form title for the current search type. List and website entries show a trimmed
        /// file path or URL, and legacy entries show the database and server names. A search type
        /// with no matching case, including the -1 that GetSearchType returns on error, leaves the
        /// title unchanged.
        /// </summary>
        public void UpdateCaptionText()
        {
            try
            {
                switch (GetSearchType())
                {
                    case (int)Constants.PlantSearchTypeIndex.PlantList:
                        Text = string.Format("Softscape Labeling [Plant List: {0}]", EllipsisLeft(Utility.PlantListEditorFile));
                        break;
                    case (int)Constants.PlantSearchTypeIndex.OnlineDatabase:
                        Text = "Softscape Labeling [Online Plant Database: www.plantdb.example]";
                        break;
                    case (int)Constants.PlantSearchTypeIndex.HotList:
                        Text = string.Format("Softscape Labeling [Hot List: {0}]", EllipsisLeft(Utility.PlantListEditorFile));
                        break;
                    case (int)Constants.PlantSearchTypeIndex.ManageWebsiteQM:
                        Text = string.Format("Softscape Labeling [Manage Website: {0}]", EllipsisLeft(Utility.LilyUrl));
                        break;
                    case (int)Constants.PlantSearchTypeIndex.ManageWebsiteFavorites:
                        Text = string.Format("Softscape Labeling [Manage Website Favorites: {0}]", EllipsisLeft(Utility.LilyUrl));
                        break;
                    case (int)Constants.PlantSearchTypeIndex.LegacyQM:
                        Text = string.Format("Softscape Labeling [Legacy Q/M: {0} on {1}]", Utility.LegacyDatabaseName, Utility.LegacyServerName);
                        break;
                    case (int)Constants.PlantSearchTypeIndex.LegacyHotList:
                        Text = string.Format("Softscape Labeling [Legacy Hot List: {0} on {1}]", Utility.LegacyDatabaseName, Utility.LegacyServerName);
                        break;
                    case (int)Constants.PlantSearchTypeIndex.LegacySoftscapeKits:
                        Text = string.Format("Softscape Labeling [Legacy Softscape Kits: {0} on {1}]", Utility.LegacyDatabaseName, Utility.LegacyServerName);
                        break;
                }
            }
            catch (System.Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        /// <summary>
        /// Fills every filter combo with its choices and applies the saved label style, details
        /// state and category type. It then builds the result columns and may start a first search.
        /// bLoading stays true for all of this setup and is reset only on the success path, just
        /// before that first search.
        /// </summary>
        public void LoadSettings()
        {
            try
            {
                bLoading = true;
                // The first search type is selected before anything below calls GetSearchType,
                // including the IsLegacySearch call inside LoadResultColumns.
                this.cboSearchType.SelectedItem = this.cboSearchType.Items[0];
                this.tscboLabelStyle.SelectedIndex = this.Utility.LabelStyle;

                this.cboSearchType.SetImageList(SearchTypeImages);
                this.cboSearchType.FirstRowHasIcon = true;
                // Keys are the half-step zone values used by LegacyZoneToOPD and OPDZoneToLegacy.
                // Whole zone n is labeled "a" and n + 0.5 is labeled "b", so 7.5 is "Zone 7b". Key
                // 0 means "Any". With ValueMember set to Key, the selected value is that double.
                Dictionary<double, string> u4zone = new Dictionary<double, string>();
                u4zone.Add(0, "Any");
                u4zone.Add(1, "Zone 1a");
                u4zone.Add(1.5, "Zone 1b");
                u4zone.Add(2, "Zone 2a");
                u4zone.Add(2.5, "Zone 2b");
                u4zone.Add(3, "Zone 3a");
                u4zone.Add(3.5, "Zone 3b");
                u4zone.Add(4, "Zone 4a");
                u4zone.Add(4.5, "Zone 4b");
                u4zone.Add(5, "Zone 5a");
                u4zone.Add(5.5, "Zone 5b");
                u4zone.Add(6, "Zone 6a");
                u4zone.Add(6.5, "Zone 6b");
                u4zone.Add(7, "Zone 7a");
                u4zone.Add(7.5, "Zone 7b");
                u4zone.Add(8, "Zone 8a");
                u4zone.Add(8.5, "Zone 8b");
                u4zone.Add(9, "Zone 9a");
                u4zone.Add(9.5, "Zone 9b");
                u4zone.Add(10, "Zone 10a");
                u4zone.Add(10.5, "Zone 10b");
                u4zone.Add(11, "Zone 11a");
                u4zone.Add(11.5, "Zone 11b");
                u4zone.Add(12, "Zone 12a");
                u4zone.Add(12.5, "Zone 12b");

                cboZone.DataSource = new BindingSource(u4zone, null);
                cboZone.DisplayMember = "Value";
                cboZone.ValueMember = "Key";
                // Sunset zones are plain integers: 0 means "Any", followed by zones 1 through 24.
                Dictionary<int, string> sunZone = new Dictionary<int, string>();

                sunZone.Add(0, "Any");
                sunZone.Add(1, "Zone 1");
                sunZone.Add(2, "Zone 2");
                sunZone.Add(3, "Zone 3");
                sunZone.Add(4, "Zone 4");
                sunZone.Add(5, "Zone 5");
                sunZone.Add(6, "Zone 6");
                sunZone.Add(7, "Zone 7");
                sunZone.Add(8, "Zone 8");
                sunZone.Add(9, "Zone 9");
                sunZone.Add(10, "Zone 10");
                sunZone.Add(11, "Zone 11");
                sunZone.Add(12, "Zone 12");
                sunZone.Add(13, "Zone 13");
                sunZone.Add(14, "Zone 14");
                sunZone.Add(15, "Zone 15");
                sunZone.Add(16, "Zone 16");
                sunZone.Add(17, "Zone 17");
                sunZone.Add(18, "Zone 18");
                sunZone.Add(19, "Zone 19");
                sunZone.Add(20, "Zone 20");
                sunZone.Add(21, "Zone 21");
                sunZone.Add(22, "Zone 22");
                sunZone.Add(23, "Zone 23");
                sunZone.Add(24, "Zone 24");

                cboSunsetZone.DataSource = new BindingSource(sunZone, null);
                cboSunsetZone.DisplayMember = "Value";
                cboSunsetZone.ValueMember = "Key";

                // Palm (key 14) is added between keys 8 and 9 so the names read alphabetically in
                // the order they were inserted. The filter value is the key, not the position in
                // the list.
                Dictionary<int, string> plantType = new Dictionary<int, string>();
                plantType.Add(0, "Any");
                plantType.Add(1, "Annual");
                plantType.Add(2, "Biennial");
                plantType.Add(3, "Conifer");
                plantType.Add(4, "Fern");
                plantType.Add(5, "Grass");
                plantType.Add(6, "Groundcover");
                plantType.Add(7, "Herb");
                plantType.Add(8, "Interior Plant");
                plantType.Add(14, "Palm");
                plantType.Add(9, "Perennial");
                plantType.Add(10, "Shrub");
                plantType.Add(11, "Succulent");
                plantType.Add(12, "Tree");
                plantType.Add(13, "Vine");

                // The plant-type list is bound only when the location comes before MyPlants or the
                // category type is not 0. Otherwise cboPlantType keeps whatever source it already
                // had, which LoadResultColumns allows for.
                if (this.Utility.MyPlantsLoc < Constants.PlantSearchType.MyPlants
                    || Utility.CategoryType != 0)
                {

                    cboPlantType.DataSource = new BindingSource(plantType, null);
                    cboPlantType.DisplayMember = "Value";
                    cboPlantType.ValueMember = "Key";
                }


                // Keys come from the AttributeFilter values. If two of them had the same number,
                // Add would throw ArgumentException and skip the rest of LoadSettings.
                Dictionary<int, string> attr = new Dictionary<int, string>();
                attr.Add(0, "Any");
                attr.Add((int)(Constants.AttributeFilter.AttractiveFoliage), "Attractive Foliage");
                attr.Add((int)(Constants.AttributeFilter.BirdAttract), "Attracts Birds");
                attr.Add((int)(Constants.AttributeFilter.Edible), "Edible");
                attr.Add((int)(Constants.AttributeFilter.FragrantFoliage), "Fragrant Foliage");
                attr.Add((int)(Constants.AttributeFilter.GrowsSubmerged), "Grows Submerged");
                attr.Add((int)(Constants.AttributeFilter.Invasive), "Invasive");
                attr.Add((int)(Constants.AttributeFilter.Naturalizing), "Naturalizing");
                attr.Add((int)(Constants.AttributeFilter.NorthAmericanNative), "North American Native");
                attr.Add((int)(Constants.AttributeFilter.NotNorthAmericanNative), "Not North American Native");
                attr.Add((int)(Constants.AttributeFilter.Poisonous), "Poisonous");
                attr.Add((int)(Constants.AttributeFilter.WetlandsPlant), "Wetlands Plant");

                cboAttribute.DataSource = new BindingSource(attr, null);
                cboAttribute.DisplayMember = "Value";
                cboAttribute.ValueMember = "Key";

                Dictionary<int, string> showing = new Dictionary<int, string>();
                showing.Add(0, "Any");
                showing.Add((int)(Constants.ExposureFilter.FullShade), "Full Shade");
                showing.Add((int)(Constants.ExposureFilter.PartialShadeOrSun), "Partial Shade or Partial Sun");
                showing.Add((int)(Constants.ExposureFilter.FullSun), "Full Sun");
                cboExposure.DataSource = new BindingSource(showing, null);
                cboExposure.DisplayMember = "Value";
                cboExposure.ValueMember = "Key";
                // cboExposure_DrawItem draws image e.Index - 1 for each entry after "Any".
                // ExposureImages must therefore be ordered full shade, partial shade or sun, then
                // full sun, matching these entries.
                cboExposure.SetImageList(ExposureImages);

                Dictionary<int, string> sun = new Dictionary<int, string>();
                sun.Add(0, "Any");
                sun.Add((int)(Constants.MoistureFilter.Dry), "Dry");
                sun.Add((int)(Constants.MoistureFilter.Moist), "Moist");
                sun.Add((int)(Constants.MoistureFilter.Wet), "Wet");

                cboMoisture.DataSource = new BindingSource(sun, null);
                cboMoisture.DisplayMember = "Value";
                cboMoisture.ValueMember = "Key";
                cboMoisture.SetImageList(MoistureImages);

                // Every filter starts on index 0, which is "Any" for the zone, exposure and other
                // dictionary-backed combos.
                this.cboZone.SelectedIndex = 0;
                this.cboSunsetZone.SelectedIndex = 0;
                int i = Utility.ShowDetails;

                if (i == (int)Constants.CheckBoxState.Checked)
                {
                    this.splitMain.Panel2Collapsed = true;
                    this.chkDetails.Checked = true;
                }
                else
                {
                    this.splitMain.Panel2Collapsed = true;
                    this.chkDetails.Checked = false;
                }

                this.cboExposure.SelectedIndex = 0;
                this.cboUnits.SelectedIndex = 0;
                this.cboTools.SelectedIndex = 0; 
                // An out-of-range saved CategoryType throws ArgumentOutOfRangeException here,
                // which is reported through ErrorHandler.
                this.cboCategoryType.SelectedIndex = Utility.CategoryType;

                // The columns are built only after cboSearchType and cboCategoryType have their
                // selections, because the plant-type column choice reads both.
                LoadResultColumns();

                // The menu icons reuse the search-type images at positions 2 and 0.
                mnuAddToHotList.Image = SearchTypeImages.Images[2];
                mnuAddToPlantList.Image = SearchTypeImages.Images[0];

                // The category combo appears only for MyPlants and later locations, and its index
                // is set again from CategoryType.
                if (Utility.MyPlantsLoc >= Constants.PlantSearchType.MyPlants)
                {
                    this.cboCategoryType.Visible = true;
                    this.cboCategoryType.SelectedIndex = Utility.CategoryType;
                }
                else
                    this.cboCategoryType.Visible = false;

                // For the legacy location, USDA zones are forced on and the Sunset option is
                // disabled. Every other location re-enables the Sunset option.
                if (_clsUtil.MyPlantsLoc == Constants.PlantSearchType.Legacy)
                {
                    radUSDA.Checked = true;
                    radSunset.Checked = false;
                    radSunset.Enabled = false;
                }
                else
                    radSunset.Enabled = true;

                bLoading = false;

                // The first search depends on the location. The online location runs a local
                // search only if plantData is already loaded, and the legacy location runs only
                // with a non-empty connection string. MyPlants starts no search.
                if (Utility.MyPlantsLoc == Constants.PlantSearchType.OnlineDatabase)
                {
                    if (Utility.plantData != null)
                        ExecuteLocalSearch();
                }
                else if (Utility.MyPlantsLoc == Constants.PlantSearchType.Legacy)
                    if (!String.IsNullOrEmpty(Utility.LegacyConnection.ConnectionString))
                        ExecuteLegacySearch();
            }
            catch (System.Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        /// <summary>
        /// Copies the label-style index and the details checkbox into Utility, then persists them.
        /// The checkbox becomes a CheckBoxState value, the same form that LoadSettings compares
        /// against when it reads it back.
        /// </summary>
        public void SaveSettings()
        {
            try
            {
                this.Utility.LabelStyle = this.tscboLabelStyle.SelectedIndex;
                this.Utility.ShowDetails = this.chkDetails.Checked ? (int)Constants.CheckBoxState.Checked : (int)Constants.CheckBoxState.Unchecked;

                this.Utility.SaveSettings();
            }
            catch (System.Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        /// <summary>
        /// Minimizes the form and, only when asked, tries to bring the window behind ParentHWND to
        /// the foreground.
        /// </summary>
        public void Minimize(bool SetDSFocus)
        {
            try
            {
                this.WindowState = FormWindowState.Minimized;

                if (SetDSFocus)
                {
                    TrySetForegroundWindow(ParentHWND);
                }
            }
            catch (System.Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        /// <summary>
        /// Unlike the overload above, this always minimizes and then tries to put DSWindow in the
        /// foreground.
        /// </summary>
        public void Minimize()
        {
            try
            {
                this.WindowState = FormWindowState.Minimized;
                TrySetForegroundWindow(DSWindow);
            }
            catch (System.Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        public void Restore()
        {
            try
            {
                this.WindowState = FormWindowState.Normal;
            }
            catch (System.Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        /// <summary>
        /// Restores the fixed default size of 625 by 450 pixels. It does not change the window
        /// position or state.
        /// </summary>
        public void ResetSize()
        {
            try
            {
                this.Height = 450;
                this.Width = 625;
            }
            catch (System.Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        /// <summary>
        /// Owner-draw handler for the exposure combo. Entry 0 ("Any") is drawn as text at the left
        /// edge. Every other entry draws a 16x16 icon from ExposureImages at e.Index - 1, then its
        /// text 20 pixels to the right, so entry 2 uses image 1. The focused item's text is drawn
        /// white so it stays readable on the highlight.
        /// </summary>
        private void cboExposure_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            try
            {
                if (e.Index == 0)
                {
                    e.DrawBackground();
                    SolidBrush brsh = new SolidBrush(Color.Black);
                    if ((e.State & System.Windows.Forms.DrawItemState.Focus) == System.Windows.Forms.DrawItemState.Focus)
                        brsh.Color = Color.White;
                    // Items hold KeyValuePair<int, string> entries from the BindingSource that
                    // LoadSettings set up, so the cast depends on that binding.
                    e.Graphics.DrawString(((KeyValuePair<int, string>)this.cboExposure.Items[e.Index]).Value.ToString(), this.Font, brsh, e.Bounds.Left, e.Bounds.Top);
                }
                else
                {
                    e.DrawBackground();
                    e.Graphics.DrawImage(ExposureImages.Images[e.Index - 1], e.Bounds.Left, e.Bounds.Top, 16, 16);
                    SolidBrush brsh = new SolidBrush(Color.Black);
                    if ((e.State & System.Windows.Forms.DrawItemState.Focus) == System.Windows.Forms.DrawItemState.Focus)
                        brsh.Color = Color.White;

                    e.Graphics.DrawString(((KeyValuePair<int, string>)this.cboExposure.Items[e.Index]).Value.ToString(), this.Font, brsh, e.Bounds.Left + 20, e.Bounds.Top);
                }
            }
            catch (System.Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        /// <summary>
        /// True when the local plant list or hot list is showing.
        /// </summary>
        private bool IsRealTimeSearch()
        {
            try
            {
                // On a GetSearchType failure this receives -1, which matches neither type, so the
                // result is false.
                int t = GetSearchType();
                if (t == (int)Constants.PlantSearchTypeIndex.PlantList || t == (int)Constants.PlantSearchTypeIndex.HotList)
                    return true;

                return false;
            }
            catch (System.Exception ex)
            {
                ErrorHandler.HandleError(ex);
                return false;
            }
        }
        /// <summary>
        /// True only for the legacy location when the combo is not on the online choice, which is
        /// index 1 in every layout. The non-short-circuit &amp; means GetSearchType is always
        /// called.
        /// </summary>
        private bool IsLegacySearch()
        {
            return Utility.MyPlantsLoc == Constants.PlantSearchType.Legacy & GetSearchType() != (int)(Constants.PlantSearchTypeIndex.OnlineDatabase);
        }
        /// <summary>
        /// Maps the selected combo index to a search type according to the configured location.
        /// Index 1 always means the online database. For the online location, index 0 is the plant
        /// list and any other index is the hot list. For MyPlants, index 0 is the website's Q/M
        /// list and any other index is the favorites. Every other location uses the legacy layout.
        /// </summary>
        private int GetSearchType()
        {
            try
            {
                if (Utility.MyPlantsLoc == Constants.PlantSearchType.OnlineDatabase)  //0
                {
                    if (this.cboSearchType.SelectedIndex == 1)
                        return (int)Constants.PlantSearchTypeIndex.OnlineDatabase;
                    else if (this.cboSearchType.SelectedIndex == 0)
                        return (int)Constants.PlantSearchTypeIndex.PlantList;
                    else
                        return (int)Constants.PlantSearchTypeIndex.HotList;
                }
                else if (Utility.MyPlantsLoc == Constants.PlantSearchType.MyPlants) //1
                {
                    if (this.cboSearchType.SelectedIndex == 1)
                        return (int)Constants.PlantSearchTypeIndex.OnlineDatabase;
                    else if (this.cboSearchType.SelectedIndex == 0)
                        return (int)Constants.PlantSearchTypeIndex.ManageWebsiteQM;
                    else
                        return (int)Constants.PlantSearchTypeIndex.ManageWebsiteFavorites;
                }
                else
                {
                    // Legacy layout: 0 is Q/M, 2 is the hot list, and any other index, such as 3
                    // or -1, gives Softscape kits.
                    if (this.cboSearchType.SelectedIndex == 1)
                        return (int)Constants.PlantSearchTypeIndex.OnlineDatabase;
                    else if (this.cboSearchType.SelectedIndex == 0)
                        return (int)Constants.PlantSearchTypeIndex.LegacyQM;
                    else if (this.cboSearchType.SelectedIndex == 2)
                        return (int)Constants.PlantSearchTypeIndex.LegacyHotList;
                    else
                        return (int)Constants.PlantSearchTypeIndex.LegacySoftscapeKits;
                }
            }
            catch (System.Exception ex)
            {
                ErrorHandler.HandleError(ex);
                // -1 matches no PlantSearchTypeIndex case used in this file, so callers fall
                // through to their default behavior.
                return -1;
            }

        }
    }
}
