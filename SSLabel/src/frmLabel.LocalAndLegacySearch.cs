/*
 * Runs plant searches for the label form and shows the matches in ResultsGrid, either by calling a
 * stored procedure over Utility.LegacyConnection or by filtering the locally loaded plant list in
 * memory. Both paths build a List<PlantSearchResult>, bind it to the grid with the first table
 * style, set the caption, and reset SelItemIndex, bLocal and _currentPlant. The local path filters
 * with the predicate from WhereFunction, which reads the form's combo boxes and colour check
 * boxes. It then sorts by botanical or common name, depending on IsBotNameVisible, and expands
 * each plant into one row per size. The Create*Field helpers flatten a plant's flag collections
 * into comma-separated id strings, and AppendSunsetZone packs consecutive sunset zones into
 * ranges. Exceptions go to DSErrorHandler, and each helper then returns a fallback value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DSErrorHandler;
using GarvoLio;
using System.Linq;
using System.Globalization;
using System.Threading;

namespace SSLabel
{
    public partial class frmLabel : Form
    {
        /// <summary>
        /// Search the plants database on the server and apply the results.
        /// </summary>
        private void ExecuteLegacySearch()
        {
            // Every filter below starts at 0 and stays 0 when its control has no selection or its
            // value does not parse, because TryParse also writes 0 on failure.
            try
            {
                string name = txtName.Text.Trim();

                double zone = 0;
                // The zone is read only while the USDA radio button is checked, so a sunset-zone
                // search sends 0 here.
                if (radUSDA.Checked && cboZone.SelectedValue != null)
                    double.TryParse(cboZone.SelectedValue.ToString(), out zone);

                int plantType = 0;
                int horticopiaType = 0;
                // The same combo box feeds two parameters. Category index 0 fills plantType and
                // any other category fills horticopiaType, so at most one of the two is non-zero.
                if (cboCategoryType.SelectedIndex == 0 && cboPlantType.SelectedValue != null)		// plant
                    int.TryParse(cboPlantType.SelectedValue.ToString(), out plantType);		// not cboPlantType.SelectedIndex because value may not be correct since not all items in list exist in the database
                else if (cboPlantType.SelectedValue != null)
                    int.TryParse(cboPlantType.SelectedValue.ToString(), out horticopiaType);

                int supplierValue = 0;
                // The Items.Count check lets an empty supplier list send 0 instead of reading a
                // selection.
                if (cboSupplier.Items.Count > 0 && cboSupplier.SelectedValue != null)
                    int.TryParse(cboSupplier.SelectedValue.ToString(), out supplierValue);

                int attributes = 0;
                if (cboAttribute.Items.Count > 0 && cboAttribute.SelectedValue != null)
                    int.TryParse(cboAttribute.SelectedValue.ToString(), out attributes);

                int exposure = 0;
                if (cboExposure.SelectedItem != null)
                    int.TryParse(cboExposure.SelectedValue.ToString(), out exposure);		// not cboExposure.SelectedIndex because value may not be correct since not all items in list exist in the database

                int moisture = 0;
                if (cboMoisture.SelectedValue != null)
                    int.TryParse(cboMoisture.SelectedValue.ToString(), out moisture);		// not cboMoisture.SelectedIndex because value may not be correct since not all items in list exist in the database

                string bloomColor = GetBloomColorSearch();

                string leafColor = GetLeafColorSearch();

                // disable search button, etc so multiple clicks do not happen
                btnSearch.Enabled = false;
                txtName.Enabled = false;
                cboSearchType.Enabled = false;
                // The current plant is cleared before the query so that no earlier selection
                // outlives the new result set.
                _currentPlant = null;

                bool hotList = false;
                // Search type index 2 is the hot-list mode. It uses the same plants procedure as
                // index 0 and differs only by this flag.
                if (cboSearchType.SelectedIndex == 2)
                    hotList = true;

                SetStatus("Searching your Q/M Plant List, please wait...");

                // Create a new SqlCommand object
                SqlCommand selectCommand = new SqlCommand();

                // Assign a connection
                selectCommand.Connection = Utility.LegacyConnection;

                // Be sure to set the CommandType property to StoredProcedure
                selectCommand.CommandType = CommandType.StoredProcedure;


                // Indexes 0 and 2 call ds5SearchPlants and any other index calls
                // ds5SearchSoftscapeKits. Both receive the same eleven parameters.
                if (cboSearchType.SelectedIndex == 0 || cboSearchType.SelectedIndex == 2)
                    selectCommand.CommandText = "ds5SearchPlants";
                else
                    selectCommand.CommandText = "ds5SearchSoftscapeKits";

                // Add the input parameter and set its properties
                SqlParameter nameParameter = new SqlParameter();
                nameParameter.ParameterName = "@Text";
                nameParameter.SqlDbType = SqlDbType.NVarChar;
                nameParameter.Size = 100;

                // Each of these constructors sets the SQL type, byte size, input direction,
                // non-nullable, precision, scale, no source column, current row version and a null
                // value. The real values are assigned further down.
                SqlParameter plantTypeParameter = new SqlParameter("@PlantType", SqlDbType.SmallInt, 2, ParameterDirection.Input, false, 5, 0, "", DataRowVersion.Current, null);
                SqlParameter supplierParameter = new SqlParameter("@Supplier", SqlDbType.Int, 4, ParameterDirection.Input, false, 10, 0, "", DataRowVersion.Current, null);
                SqlParameter zoneParameter = new SqlParameter("@PlantZone", SqlDbType.SmallInt, 2, ParameterDirection.Input, false, 5, 0, "", DataRowVersion.Current, null);
                SqlParameter exposureParameter = new SqlParameter("@SunExposure", SqlDbType.SmallInt, 2, ParameterDirection.Input, false, 5, 0, "", DataRowVersion.Current, null);
                SqlParameter moistureParameter = new SqlParameter("@Moisture", SqlDbType.SmallInt, 2, ParameterDirection.Input, false, 5, 0, "", DataRowVersion.Current, null);

                SqlParameter bloomParameter = new SqlParameter();
                bloomParameter.ParameterName = "@BloomColor";
                bloomParameter.SqlDbType = SqlDbType.NVarChar;
                bloomParameter.Size = 20;

                SqlParameter leafParameter = new SqlParameter();
                leafParameter.ParameterName = "@FoliageColor";
                leafParameter.SqlDbType = SqlDbType.NVarChar;
                leafParameter.Size = 20;

                SqlParameter attributesParameter = new SqlParameter("@Attribute", SqlDbType.Int, 4, ParameterDirection.Input, false, 10, 0, "", DataRowVersion.Current, null);
                SqlParameter hotListParameter = new SqlParameter("@Hotlist", SqlDbType.SmallInt, 2, ParameterDirection.Input, false, 5, 0, "", DataRowVersion.Current, null);
                SqlParameter horticopiaTypeParameter = new SqlParameter("@HorticopiaType", SqlDbType.Int, 4, ParameterDirection.Input, false, 10, 0, "", DataRowVersion.Current, null);

                // Add the parameter to the Parameters collection
                selectCommand.Parameters.Add(nameParameter);
                selectCommand.Parameters.Add(plantTypeParameter);
                selectCommand.Parameters.Add(supplierParameter);
                selectCommand.Parameters.Add(zoneParameter);
                selectCommand.Parameters.Add(exposureParameter);
                selectCommand.Parameters.Add(moistureParameter);
                selectCommand.Parameters.Add(bloomParameter);
                selectCommand.Parameters.Add(leafParameter);
                selectCommand.Parameters.Add(attributesParameter);
                selectCommand.Parameters.Add(hotListParameter);
                selectCommand.Parameters.Add(horticopiaTypeParameter);

                // With CommandType.StoredProcedure, SqlClient binds parameters to the procedure by
                // name, so these assignments by name match the declarations above.
                selectCommand.Parameters["@Text"].Value = name;
                selectCommand.Parameters["@PlantType"].Value = plantType;
                selectCommand.Parameters["@Supplier"].Value = supplierValue;
                // The double zone from the combo box is passed through OPDZoneToLegacy before it
                // goes to the SmallInt @PlantZone parameter.
                selectCommand.Parameters["@PlantZone"].Value = OPDZoneToLegacy(zone);
                selectCommand.Parameters["@SunExposure"].Value = exposure;
                selectCommand.Parameters["@Moisture"].Value = moisture;
                selectCommand.Parameters["@BloomColor"].Value = bloomColor;
                selectCommand.Parameters["@FoliageColor"].Value = leafColor;
                selectCommand.Parameters["@Attribute"].Value = attributes;
                selectCommand.Parameters["@Hotlist"].Value = hotList;
                selectCommand.Parameters["@HorticopiaType"].Value = horticopiaType;

                // Execute the command
                if (Utility.LegacyConnection.State == ConnectionState.Open)
                    Utility.LegacyConnection.Close();

                // The shared connection is closed first if it is already open, because
                // SqlConnection.Open throws on a connection that is already open.
                Utility.LegacyConnection.Open();
                SqlDataReader dr = selectCommand.ExecuteReader();
                // ConvertLegacyResponse turns the reader's rows into the same PlantSearchResult
                // type that the local search produces, so the grid setup below is shared in form.
                List<PlantSearchResult> searchResults = ConvertLegacyResponse(dr);

                // A null or empty list takes the else branch: the grid is unbound and shows the
                // no-match caption.
                if (searchResults != null && searchResults.Count > 0)
                {
                    ResultsGrid.CaptionText = searchResults.Count.ToString() + " Plants Found in your Q/M Plant List";

                    // SelItemIndex is set to -1 so that no row counts as selected in the new data.
                    SelItemIndex = -1;
                    bLocal = false;

                    // For a bound list, DataGrid matches a table style by the list type's name.
                    // Setting MappingName to List`1 makes the first table style apply to these
                    // rows.
                    ResultsGrid.TableStyles[0].MappingName = searchResults.GetType().Name;
                    ResultsGrid.DataSource = searchResults;
                    // Sorting is turned off. Row order is whatever ConvertLegacyResponse produced.
                    ResultsGrid.AllowSorting = false;
                    _currentPlant = null;
                }
                else
                {
                    ResultsGrid.DataSource = null;
                    ResultsGrid.CaptionText = "No plants were found that match the current criteria.";
                    _currentPlant = null;
                }
                // The controls disabled before the query are enabled again once the grid has been
                // updated.
                btnSearch.Enabled = true;
                txtName.Enabled = true;
                cboSearchType.Enabled = true;
                EndStatus();
            }
            catch (Exception err)
            {
                // The error is reported and the status line is ended so that the wait message does
                // not stay on screen.
                DSErrorHandler.ErrorHandler.HandleError(err);
                EndStatus();
            }
        }

        /// <summary>
        /// Determine if the BotanicalName column is visible or not.
        /// </summary>
        /// <returns></returns>
        private bool IsBotNameVisible()
        {
            // Scans the column settings in order and returns the ColumnState of the first
            // BotanicalName entry. When no such entry exists the method returns false, and the
            // local search then sorts by common name.
            for (int i = 0; i < Utility.ResultColumns.Count; i++)
            {
                ColumnSetting c = Utility.ResultColumns[i];
                if (c.ColumnName == "BotanicalName")
                {
                    return c.ColumnState;
                }
            }
            return false;
        }

        /// <summary>
        /// Search the local plant list and apply the results.
        /// </summary>
        private void ExecuteLocalSearch()
        {
            try
            {
                // Clears the grid tooltip so that text from an earlier result does not stay on the
                // new rows.
                tTip.SetToolTip(ResultsGrid, "");

                // Either a null plantData or a null PlantList leads to the not-connected message
                // and an early return, with the grid unbound.
                GarvoLio.PlantList r = Utility.plantData == null ? null : Utility.plantData.PlantList;
                if (r == null)
                {
                    ResultsGrid.DataSource = null;
                    ResultsGrid.CaptionText = "You are not connected to a Plant List. Please click Settings to find or create one.";
                    _currentPlant = null;
                    return;     // if a plant list is not loaded on the local machine
                }

                // Create an IEnumerable object.
                IEnumerable<Plant> query = r.Items.Where(WhereFunction());

                // Add sorting to the query. LINQ performs sorting only after the data is retrieved and read into the result enumerable.
                if (IsBotNameVisible())
                    query = query.OrderBy(p => p.BotanicalName);
                else
                    query = query.OrderBy(p => p.CommonName);

                // make a list of plants that match, and
                // add one entry for each size
                List<PlantSearchResult> showResults = new List<PlantSearchResult>();

                // The Where and OrderBy above are deferred, so the filter and the sort both run
                // when this loop enumerates the query. WhereFunction's lambda therefore reads the
                // control states at this point. An exception thrown inside it lands in this
                // method's catch.
                foreach (Plant o in query)
                {
                    // Exposure, moisture and USDA zone are stored as a low,high pair of ids. For
                    // example, Exposure1.Id 2 and Exposure2.Id 4 give "2,4".
                    string sunExposure = string.Format("{0},{1}", o.Exposure1.Id, o.Exposure2.Id);
                    string waterUsage = string.Format("{0},{1}", o.Moisture1.Id, o.Moisture2.Id);
                    string bloomColor = CreateFlowerColorField(o.FlowerColors);
                    string foliageColor = CreateLeafColorField(o.FoliageColors);
                    string sunsetZones = CreateSunsetZoneField(o.SunsetZones);
                    string plantTypes = CreatePlantTypeField(o.PlantCategories);
                    string hardinessZone = string.Format("{0},{1}", o.UsdaHardinessZone1.Id, o.UsdaHardinessZone2.Id);

                    // Each size becomes its own row, and sizes with a null Size are skipped.
                    // Example: with three sizes, one null and one flagged hot, hot-list mode
                    // yields one row and the other modes yield two.
                    if (o.Sizes.Count > 0)
                    {
                        for (int j = 0; j < o.Sizes.Count; j++)
                        {
                            if (cboSearchType.SelectedIndex == 2)
                            {
                                // In hot-list mode only sizes flagged IsHotListItem produce rows,
                                // even though WhereFunction already required at least one such
                                // size.
                                if (o.Sizes[j].IsHotListItem && o.Sizes[j].Size != null)
                                    showResults.Add(new PlantSearchResult(
                                        o.HorticopiaId,
                                        "",
                                        o.Id.ToString(),
                                        o.BotanicalName,
                                        o.CommonName,
                                        plantTypes,
                                        sunExposure,
                                        waterUsage,
                                        bloomColor,
                                        foliageColor,
                                        sunsetZones,
                                        hardinessZone,
                                        o.Sizes[j].Size.ToString(),
                                        o.KeyCode.Code,
                                        "",
                                        "",
                                        o.Sizes[j].Price));
                            }
                            else
                            {
                                if (o.Sizes[j].Size != null)
                                    showResults.Add(new PlantSearchResult(
                                        o.HorticopiaId,
                                        "",
                                        o.Id.ToString(),
                                        o.BotanicalName,
                                        o.CommonName,
                                        plantTypes,
                                        sunExposure,
                                        waterUsage,
                                        bloomColor,
                                        foliageColor,
                                        sunsetZones,
                                        hardinessZone,
                                        o.Sizes[j].Size.ToString(),
                                        o.KeyCode.Code,
                                        "",
                                        "",
                                        o.Sizes[j].Price));
                            }
                        }
                    }
                    else
                    {
                        // A plant without sizes gives a single row with size "None" and price 0M.
                        // In hot-list mode it gives no row, even though WhereFunction lets
                        // sizeless plants pass its hot-list test.
                        if (cboSearchType.SelectedIndex != 2)
                            showResults.Add(new PlantSearchResult(
                                    o.HorticopiaId,
                                    "",
                                    o.Id.ToString(),
                                    o.BotanicalName,
                                    o.CommonName,
                                    plantTypes,
                                    sunExposure,
                                    waterUsage,
                                    bloomColor,
                                    foliageColor,
                                    sunsetZones,
                                    hardinessZone,
                                    "None",
                                    o.KeyCode.Code,
                                    "",
                                    "",
                                    0M));
                    }
                }

                // The count in the caption is of rows, not distinct plants. A plant with three
                // listed sizes counts three times.
                if (showResults.Count > 0)		// Results found
                {
                    ResultsGrid.CaptionText = showResults.Count.ToString() + " Plants Found in your Plant List";

                    SelItemIndex = -1;
                    bLocal = false;

                    // As in the server search, the table style is matched to the list type's name,
                    // List`1.
                    ResultsGrid.TableStyles[0].MappingName = showResults.GetType().Name;
                    ResultsGrid.DataSource = showResults;
                    ResultsGrid.AllowSorting = false;
                    _currentPlant = null;
                }
                else			// No results were found
                {
                    ResultsGrid.DataSource = null;
                    ResultsGrid.CaptionText = "No plants were found that match the current criteria.";
                    _currentPlant = null;
                }
            }
            catch (Exception err)
            {
                // This catch also receives exceptions raised by the filter lambda or the field
                // builders while the query is enumerated.
                DSErrorHandler.ErrorHandler.HandleError(err);
            }
        }


        /// <summary>
        /// Create a string of available values for plant type.
        /// </summary>
        /// <returns></returns>
        private string CreatePlantTypeField(PlantCategoryCollection items)
        {
            // Joins the ids of categories whose Value is true, then drops the trailing comma.
            // Example: ids 1 and 4 set give "1,4," and then "1,4". No set category gives "".
            try
            {
                StringBuilder sb = new StringBuilder();
                foreach (PlantCategory i in items)
                {
                    if (i.Value)
                        sb.AppendFormat("{0},", i.Id);
                }
                if (sb.Length > 0)
                    return sb.ToString(0,sb.Length - 1);
                return "";

            }
            catch (Exception err)
            {
                DSErrorHandler.ErrorHandler.HandleError(err);
                // On an exception the error is reported and the field is left empty, so a row can
                // still be built.
                return "";
            }
        }

        /// <summary>
        /// Create a string of available values for bloom color.
        /// </summary>
        /// <returns></returns>
        private string CreateFlowerColorField(FlowerColorCollection items)
        {
            try
            {
                // Uses the same join as CreatePlantTypeField, applied to the flower colour flags.
                // Ids are written in collection order.
                StringBuilder sb = new StringBuilder();
                foreach (FlowerColor i in items)
                {
                    if (i.Value)
                        sb.AppendFormat("{0},", i.Id);
                }
                if (sb.Length > 0)
                    return sb.ToString(0, sb.Length - 1);
                return "";

            }
            catch (Exception err)
            {
                DSErrorHandler.ErrorHandler.HandleError(err);
                return "";
            }
        }

        /// <summary>
        /// Create a string of available values for leaf color.
        /// </summary>
        /// <returns></returns>
        private string CreateLeafColorField(FoliageColorCollection items)
        {
            try
            {
                // Uses the same join as CreatePlantTypeField, applied to the foliage colour flags.
                StringBuilder sb = new StringBuilder();
                foreach (FoliageColor i in items)
                {
                    if (i.Value)
                        sb.AppendFormat("{0},", i.Id);
                }
                if (sb.Length > 0)
                    return sb.ToString(0, sb.Length - 1);
                return "";

            }
            catch (Exception err)
            {
                DSErrorHandler.ErrorHandler.HandleError(err);
                return "";
            }
        }

        /// <summary>
        /// Create a string of available values for sunset climate zones.
        /// </summary>
        /// <returns></returns>
        private string CreateSunsetZoneField(SunsetZoneCollection items)
        {
            // Reads indexes 0 through 23 as sunset zones 1 through 24 and writes runs of
            // consecutive set zones as ranges. The variable first holds the first zone of the open
            // run, or -1 when no run is open.
            try
            {
                StringBuilder sb = new StringBuilder();

                // one time setup
                int first = -1;
                // Zone 1 has no previous zone, so it is handled here instead of through
                // AppendSunsetZone. If it is set, it opens a run at 1.
                if (items[0].Value == true)
                {
                    first = 1;
                    sb.Append("1");
                }

                // Each call receives the current and the previous flag and returns the updated run
                // start. Trace for zones 1, 2, 3, 5, 7 and 8 set: "1", "1-", "1-3", "1-3,5",
                // "1-3,5,7", "1-3,5,7-", and finally "1-3,5,7-8".
                first = AppendSunsetZone(sb, 2, items[1].Value, items[0].Value, first);

                first = AppendSunsetZone(sb, 3, items[2].Value, items[1].Value, first);

                first = AppendSunsetZone(sb, 4, items[3].Value, items[2].Value, first);

                first = AppendSunsetZone(sb, 5, items[4].Value, items[3].Value, first);

                first = AppendSunsetZone(sb, 6, items[5].Value, items[4].Value, first);

                first = AppendSunsetZone(sb, 7, items[6].Value, items[5].Value, first);

                first = AppendSunsetZone(sb, 8, items[7].Value, items[6].Value, first);

                first = AppendSunsetZone(sb, 9, items[8].Value, items[7].Value, first);

                first = AppendSunsetZone(sb, 10, items[9].Value, items[8].Value, first);

                first = AppendSunsetZone(sb, 11, items[10].Value, items[9].Value, first);

                first = AppendSunsetZone(sb, 12, items[11].Value, items[10].Value, first);

                first = AppendSunsetZone(sb, 13, items[12].Value, items[11].Value, first);

                first = AppendSunsetZone(sb, 14, items[13].Value, items[12].Value, first);

                first = AppendSunsetZone(sb, 15, items[14].Value, items[13].Value, first);

                first = AppendSunsetZone(sb, 16, items[15].Value, items[14].Value, first);

                first = AppendSunsetZone(sb, 17, items[16].Value, items[15].Value, first);

                first = AppendSunsetZone(sb, 18, items[17].Value, items[16].Value, first);

                first = AppendSunsetZone(sb, 19, items[18].Value, items[17].Value, first);

                first = AppendSunsetZone(sb, 20, items[19].Value, items[18].Value, first);

                first = AppendSunsetZone(sb, 21, items[20].Value, items[19].Value, first);

                first = AppendSunsetZone(sb, 22, items[21].Value, items[20].Value, first);

                first = AppendSunsetZone(sb, 23, items[22].Value, items[21].Value, first);

                first = AppendSunsetZone(sb, 24, items[23].Value, items[22].Value, first);

                // one time cleanup
                if (items[23].Value == true)
                {
                    if (first < 24)
                    {
                        sb.Append(24);		// if was true but not appended because we never got to the false part
                    }
                }
                return sb.ToString();

            }
            catch (Exception err)
            {
                DSErrorHandler.ErrorHandler.HandleError(err);
                // On an exception, such as a collection with fewer than 24 entries failing on its
                // indexer, the error is reported and the zone field is empty.
                return "";
            }
        }

        /// <summary>
        /// Append a property of a Sunset Zone to a StringBuilder.
        /// </summary>
        /// <param name="sb">Pass a reference to the StringBuilder to append to.</param>
        /// <param name="current">Pass an integer value representing the current Sunset Zone ID.</param>
        /// <param name="set">Pass the value of the current Sunset Zone.</param>
        /// <param name="prevSet">Pass the value of the previous Sunset Zone.</param>
        /// <param name="first">Pass the ID of the first set zone.</param>
        /// <returns></returns>
        private static int AppendSunsetZone(StringBuilder sb, int current, bool set, bool prevSet, int first)
        {
            // Returns the start of the run that contains current, or -1 when current is not set.
            // The caller passes this back as first for the next zone. A run writes its start
            // number when it opens, a dash at its second zone, and its end number at the first
            // unset zone after it. A one-zone run gets neither the dash nor the end number.
            try
            {
                if (set)
                {
                    if (prevSet)
                    {		// if the previous one was set
                        // The dash is written only when current directly follows the run start.
                        // For example, with first 7 and current 8 the result is "7-". Later zones
                        // in the same run add nothing.
                        if (first == current - 1)
                            sb.Append("-");
                        return first;
                    }
                    else
                    {           // if the previous one was not set
                        // A comma is written only when earlier output exists, so the first run
                        // starts the string without a separator.
                        if (!string.IsNullOrEmpty(sb.ToString()))		// if not the first character to the string
                            sb.Append(",");
                        sb.Append(current);
                    }

                    // A new run opens at current, and current becomes the value of first for the
                    // following calls.
                    return current;   // this is the first sunset zone to set, if it was not set already
                }
                else if (prevSet)
                {
                    // This closes a run. With first 1 at current 4 it appends 3, completing "1-3".
                    // With first 5 at current 6 the run covered only zone 5 and nothing is added.
                    if (first != current - 1)   // if the run of set zones spans more than one zone
                        sb.Append(current - 1);
                }

            }
            catch (Exception err)
            {
                DSErrorHandler.ErrorHandler.HandleError(err);
            }

            // Returning -1 signals that no run is open after an unset zone, or after an exception.
            return -1;
        }

        /// <summary>
        /// Returns the query function to use for the search source.
        /// </summary>
        /// <returns></returns>
        private Func<Plant, bool> WhereFunction()
        {
            // The search text and culture are captured once, when the predicate is built. The
            // combo boxes, radio buttons and check boxes are read again for every plant the
            // predicate tests. This catch covers only building the lambda; on failure it returns a
            // predicate that rejects every plant.
            try
            {
                CultureInfo cic = Thread.CurrentThread.CurrentCulture;
                string s = txtName.Text.Trim();

                return p =>
                {
                    // In hot-list mode, a plant with sizes must have at least one size flagged as
                    // hot. A plant with no sizes passes this test.
                    if (cboSearchType.SelectedIndex == 2)      // hot list only
                    {
                        bool hl = false;
                        if (p.Sizes.Count > 0)
                        {
                            foreach (PlantSize psz in p.Sizes)	// check sizes for hot list item
                            {
                                if (psz.IsHotListItem)
                                {
                                    hl = true;
                                    break;
                                }
                            }
                            if (!hl)
                                return false;   // no hot list items for this plant
                        }
                    }

                    // ==================================
                    // test for name/search text
                    if (s.Length > 0)
                    {
                        // A plant with neither name is dropped. Otherwise either name may contain
                        // the text, compared in lower case under the current culture. For example,
                        // "ros" matches common name "Rugosa Rose".
                        if (p.BotanicalName == null && p.CommonName == null)
                            return false;

                        if ((p.BotanicalName == null || !p.BotanicalName.ToLower(cic).Contains(s.ToLower(cic))) && (p.CommonName == null || !p.CommonName.ToLower(cic).Contains(s.ToLower(cic))))
                            return false;
                    }

                    // ==================================
                    // test for plant type
                    if (cboPlantType.SelectedIndex > 0 && !p.PlantCategories[(int)cboPlantType.SelectedValue - 1].Value)
                    {
                        // Reached when a plant type is chosen (index above 0) and the plant lacks
                        // that category. SelectedValue is unboxed as an int and used minus 1 as
                        // the index, so value 3 tests PlantCategories[2].
                        return false;
                    }
                    // ==================================
                    // test for sun exposure
                    if (cboExposure.SelectedIndex > 0)
                    {
                        // The chosen exposure index must fall inside the plant's range Exposure1
                        // to Exposure2. With index 3, a plant ranging 2 to 4 passes and a plant
                        // ranging 4 to 5 fails.
                        if (p.Exposure1.Id > cboExposure.SelectedIndex)
                        {
                            return false;
                        }
                        if (p.Exposure2.Id < cboExposure.SelectedIndex)
                        {
                            return false;
                        }
                    }
                    // ==================================
                    // test for moisture
                    if (cboMoisture.SelectedIndex > 0)
                    {
                        // Moisture uses the same range test, comparing the combo box's
                        // SelectedIndex with Moisture1 and Moisture2.
                        if (p.Moisture1.Id > cboMoisture.SelectedIndex)
                        {
                            return false;
                        }
                        if (p.Moisture2.Id < cboMoisture.SelectedIndex)
                        {
                            return false;
                        }
                    }
                    // ==================================
                    // test for usda zone
                    if (radUSDA.Checked && cboZone.SelectedIndex > 0)
                    {
                        // The selected value is unboxed as a double, so the combo box's values
                        // must be boxed doubles; any other boxed type throws InvalidCastException.
                        // For example, 6.5 passes a plant with range 5 to 7.
                        if (p.UsdaHardinessZone1.Id > (double)cboZone.SelectedValue)
                        {
                            return false;
                        }
                        if (p.UsdaHardinessZone2.Id < (double)cboZone.SelectedValue)
                        {
                            return false;
                        }
                    }
                    // ==================================
                    // test for sunset zone
                    if (radSunset.Checked && cboSunsetZone.SelectedIndex > 0)
                    {
                        // Sunset combo index n tests SunsetZones[n - 1], the same zero-based index
                        // that CreateSunsetZoneField reads as zone n.
                        if (p.SunsetZones[cboSunsetZone.SelectedIndex - 1].Value == false)
                        {
                            return false;
                        }
                    }
                    // ==================================
                    // test for bloom color
                    if (FlowerColorSearched())
                    {
                        // The colour test passes if any checked box matches a colour the plant
                        // has; the else-if chain stops at the first match. Boxes bc1 to bc15 map
                        // to FlowerColors[0] to [14]. The FlowerColorSearched guard matters
                        // because with no box checked fc would stay false and every plant would be
                        // rejected.
                        bool fc = false;
                        if (bc1.Checked && p.FlowerColors[0].Value == true)
                            fc = true;
                        else if (bc2.Checked && p.FlowerColors[1].Value == true)
                            fc = true;
                        else if (bc3.Checked && p.FlowerColors[2].Value == true)
                            fc = true;
                        else if (bc4.Checked && p.FlowerColors[3].Value == true)
                            fc = true;
                        else if (bc5.Checked && p.FlowerColors[4].Value == true)
                            fc = true;
                        else if (bc6.Checked && p.FlowerColors[5].Value == true)
                            fc = true;
                        else if (bc7.Checked && p.FlowerColors[6].Value == true)
                            fc = true;
                        else if (bc8.Checked && p.FlowerColors[7].Value == true)
                            fc = true;
                        else if (bc9.Checked && p.FlowerColors[8].Value == true)
                            fc = true;
                        else if (bc10.Checked && p.FlowerColors[9].Value == true)
                            fc = true;
                        else if (bc11.Checked && p.FlowerColors[10].Value == true)
                            fc = true;
                        else if (bc12.Checked && p.FlowerColors[11].Value == true)
                            fc = true;
                        else if (bc13.Checked && p.FlowerColors[12].Value == true)
                            fc = true;
                        else if (bc14.Checked && p.FlowerColors[13].Value == true)
                            fc = true;
                        else if (bc15.Checked && p.FlowerColors[14].Value == true)
                            fc = true;

                        if (!fc)
                            return false;
                    }
                    // ==================================
                    // test for leaf color
                    if (LeafColorSearched())
                    {
                        // Boxes lc1 to lc8 map to FoliageColors[0] to [7], using the same
                        // any-match rule and the same guard as the bloom colours.
                        bool lc = false;
                        if (this.lc1.Checked && p.FoliageColors[0].Value == true)
                            lc = true;
                        else if (this.lc2.Checked && p.FoliageColors[1].Value == true)
                            lc = true;
                        else if (this.lc3.Checked && p.FoliageColors[2].Value == true)
                            lc = true;
                        else if (this.lc4.Checked && p.FoliageColors[3].Value == true)
                            lc = true;
                        else if (this.lc5.Checked && p.FoliageColors[4].Value == true)
                            lc = true;
                        else if (this.lc6.Checked && p.FoliageColors[5].Value == true)
                            lc = true;
                        else if (this.lc7.Checked && p.FoliageColors[6].Value == true)
                            lc = true;
                        else if (this.lc8.Checked && p.FoliageColors[7].Value == true)
                            lc = true;

                        if (!lc)
                            return false;
                    }

                    // ==================================
                    // passed all checked
                    return true;
                };
            }
            catch (Exception err)
            {
                DSErrorHandler.ErrorHandler.HandleError(err);
                // The fallback predicate returns false for every plant, so a failure here shows
                // the no-match caption instead of leaving the grid unchanged.
                return p => false;
            }
        }

        /// <summary>
        /// Determine if any of the bloom color check boxes are checked so that we don't search if there are none.
        /// </summary>
        /// <returns></returns>
        private bool FlowerColorSearched()
        {
            try
            {
                // Returns true at the first checked box among bc1 to bc15, and false when none is
                // checked.
                if (bc1.Checked)
                    return true;
                if (bc2.Checked)
                    return true;
                if (bc3.Checked)
                    return true;
                if (bc4.Checked)
                    return true;
                if (bc5.Checked)
                    return true;
                if (bc6.Checked)
                    return true;
                if (bc7.Checked)
                    return true;
                if (bc8.Checked)
                    return true;
                if (bc9.Checked)
                    return true;
                if (bc10.Checked)
                    return true;
                if (bc11.Checked)
                    return true;
                if (bc12.Checked)
                    return true;
                if (bc13.Checked)
                    return true;
                if (bc14.Checked)
                    return true;
                if (bc15.Checked)
                    return true;
                return false;
            }
            catch (Exception err)
            {
                DSErrorHandler.ErrorHandler.HandleError(err);
                return false;
            }
        }

        /// <summary>
        /// Determine if any of the leaf color check boxes are checked so that we don't search if there are none.
        /// </summary>
        /// <returns></returns>
        private bool LeafColorSearched()
        {
            try
            {
                // Returns true at the first checked box among lc1 to lc8. WhereFunction skips the
                // leaf test entirely when this returns false.
                if (lc1.Checked)
                    return true;
                if (lc2.Checked)
                    return true;
                if (lc3.Checked)
                    return true;
                if (lc4.Checked)
                    return true;
                if (lc5.Checked)
                    return true;
                if (lc6.Checked)
                    return true;
                if (lc7.Checked)
                    return true;
                if (lc8.Checked)
                    return true;
                return false;
            }
            catch (Exception err)
            {
                DSErrorHandler.ErrorHandler.HandleError(err);
                return false;
            }
        }
    }
}
