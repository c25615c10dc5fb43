/*
 * Reads estimate-labeling lookup lists and search results from SQL Server through stored
 * procedures, and turns the rows into ReferenceCode, MaterialListItem and LEItem objects. Lookup
 * lists come from one multi-result DataSet that is filled on first use and then read by table
 * position. Each search runs its own procedure call through GetDataRows. Both paths share one
 * lazily created SqlConnection. Rows are mapped by column name, so each procedure's result set
 * must carry the columns that the matching From method reads.
 */
using Panels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;


namespace DesignLabeling
{
    class LegacyQuoteManageEstimateLabelDA : IEstimateLabelDA
    {
        #region IEstimateLabelDA
        /// <summary>
        /// Categories come from table 0 of the cached support DataSet and are sorted by Value. The
        /// Code -1 "All Categories" entry is inserted after sorting, so it stays at the top. The
        /// supplier, attribute and division lists follow the same pattern with their own table
        /// index.
        /// </summary>
        public List<ReferenceCode> GetMaterialCategories()
        {
            DataTable tbl = ReferenceCodeDataset.Tables[0];
            List<ReferenceCode> categories = ReferenceCodesFromTable(tbl);

            categories.Insert(0, new ReferenceCode { Code = -1, Value = "All Categories" });

            return categories;
        }

        /// <summary>
        /// Kits reuse the material category list, so both pickers show the same entries, including
        /// the -1 "All Categories" row.
        /// </summary>
        public List<ReferenceCode> GetKitCategories()
        {
            return GetMaterialCategories();
        }

        public List<ReferenceCode> GetMaterialSuppliers()
        {
            DataTable tbl = ReferenceCodeDataset.Tables[1];
            List<ReferenceCode> suppliers = ReferenceCodesFromTable(tbl);

            suppliers.Insert(0, new ReferenceCode { Code = -1, Value = "All Suppliers" });

            return suppliers;
        }

        public List<ReferenceCode> GetMaterialAttributes()
        {
            DataTable tbl = ReferenceCodeDataset.Tables[2];
            // The second column of table 2 is renamed to Value because ReferenceCodesFromTable
            // reads the column by that name. The rename changes the cached DataTable itself, so
            // later calls find it already named Value.
            tbl.Columns[1].ColumnName = "Value";
            List<ReferenceCode> attributes = ReferenceCodesFromTable(tbl);

            attributes.Insert(0, new ReferenceCode { Code = -1, Value = "Any Attribute" });

            return attributes;
        }

        public List<ReferenceCode> GetDivisions()
        {
            DataTable tbl = ReferenceCodeDataset.Tables[3];
            List<ReferenceCode> divisions = ReferenceCodesFromTable(tbl);

            // The -1 entry uses the "Profit Centers" wording, matching Language.Division for this
            // source.
            divisions.Insert(0, new ReferenceCode { Code = -1, Value = "All Profit Centers" });
            return divisions;
        }

        /// <summary>
        /// The -1 "All ..." or "Any Attribute" codes from the lookup lists are passed to
        /// ds5SearchHardscapes unchanged, so the procedure decides what -1 means.
        /// </summary>
        public List<MaterialListItem> SearchMaterials(string filter, int categoryId, int supplierId, bool favoritesOnly, int attributeId)
        {
             SqlParameter[] parms = new SqlParameter[] { 
                new SqlParameter("@Text", SqlDbType.NVarChar, 100) {Value = filter},
                new SqlParameter("@Category", SqlDbType.Int) {Value = categoryId},
                new SqlParameter("@Supplier", SqlDbType.Int) {Value = supplierId},
                new SqlParameter("@HotListOnly", SqlDbType.Bit) {Value = favoritesOnly},
                new SqlParameter("@Attribute", SqlDbType.Int) {Value = attributeId}
               };

            var rows = GetDataRows("ds5SearchHardscapes", parms);

            var result = from row in rows 
                         select FromMaterial(row);


            return result.ToList();
        }

        public List<MaterialListItem> SearchKits(string filter, int divisionId, int categoryId)
        {
            // The division id is sent to ds5SearchHardscapeKits under the name @ActivityID.
            SqlParameter[] parms = new SqlParameter[] { 
                new SqlParameter("@Text", SqlDbType.NVarChar, 100) {Value = filter},
                new SqlParameter("@ActivityID", SqlDbType.Int) {Value = divisionId},
               };

            var rows = GetDataRows("ds5SearchHardscapeKits", parms);

            var result = from row in rows
                         select FromKit(row);


            return result.ToList();
            
        }

        public List<MaterialListItem> SearchForMaterialsInKit(string kitId)
        {
            int kitIdVal = 0;
            // A kitId that does not parse leaves kitIdVal at 0. For example, "12a" or null
            // searches kit 0 rather than throwing.
            int.TryParse(kitId, out kitIdVal);
            SqlParameter[] parms = new SqlParameter[] { 
                new SqlParameter("@KitID", SqlDbType.Int) {Value = kitIdVal},
               };

            var rows = GetDataRows("ds5GetMaterialsForKit", parms);

            // This procedure returns kit-content columns (ItemID, KitItemName, KitItemBaseName),
            // which FromMaterial detects by name.
            var result = from row in rows
                         select FromMaterial(row);

            return result.ToList();
        }

        public List<MaterialListItem> SearchForKitsForMaterial(string materialId)
        {
            int materialIdVal = 0;
            // As with kits, an unparsable materialId turns into 0 instead of raising an error.
            int.TryParse(materialId, out materialIdVal);
            SqlParameter[] parms = new SqlParameter[] { 
                new SqlParameter("@ItemID", SqlDbType.Int) {Value = materialIdVal},
               };

            var rows = GetDataRows("ds5GetKitsForMaterial", parms);

            var result = from row in rows
                         select FromKit(row);

            return result.ToList();
        }

        public List<LEItem> SearchLabor(string filter, int divisionId)
        {
            SqlParameter[] parms = new SqlParameter[] { 
                new SqlParameter("@Text", SqlDbType.NVarChar, 200) {Value = filter},
                new SqlParameter("@ProfitCenterID", SqlDbType.Int) {Value = divisionId},
               };

            var rows = GetDataRows("ds5SearchLabor", parms);

            var result = from row in rows
                         select FromLE(row);

            return result.ToList();
        }

        public List<LEItem> SearchEquipment(string filter, int divisionId)
        {
            SqlParameter[] parms = new SqlParameter[] { 
                new SqlParameter("@Text", SqlDbType.NVarChar, 200) {Value = filter},
                new SqlParameter("@ProfitCenterID", SqlDbType.Int) {Value = divisionId},
               };

            var rows = GetDataRows("ds5SearchEquipment", parms);

            var result = from row in rows
                         select FromLE(row);

            return result.ToList();
        }

        public List<LEItem> SearchSubcontractors(string filter, int divisionId, int supplierId)
        {
            // Subcontractor search is the only LE search that also sends a supplier id.
            SqlParameter[] parms = new SqlParameter[] { 
                new SqlParameter("@Text", SqlDbType.NVarChar, 200) {Value = filter},
                new SqlParameter("@ProfitCenterID", SqlDbType.Int) {Value = divisionId},
                new SqlParameter("@SupplierID", SqlDbType.Int) {Value = supplierId},
               };

            var rows = GetDataRows("ds5SearchSubs", parms);

            var result = from row in rows
                         select FromLE(row);

            return result.ToList();
        }

        public List<LEItem> SearchMiscItems(string filter, int divisionId)
        {
            SqlParameter[] parms = new SqlParameter[] { 
                new SqlParameter("@Text", SqlDbType.NVarChar, 200) {Value = filter},
                new SqlParameter("@ProfitCenterID", SqlDbType.Int) {Value = divisionId},
               };

            var rows = GetDataRows("ds5SearchGC", parms);

            var result = from row in rows
                         select FromLE(row);

            return result.ToList();
        }
        #endregion

        MaterialListItem FromMaterial(DataRow row)
        {

            //Need to test for the column coming from the general search or from the SearchForMaterialInKit which returns it with different column names
            var mID = row.Table.Columns.Contains("Id") ? "Id" : "ItemID";
            var mName = row.Table.Columns.Contains("Name") ? "Name" : "KitItemName";
            var mBaseName = row.Table.Columns.Contains("KitItemBaseName") ? "KitItemBaseName" : "Name";
            // Line breaks become spaces so the label stays on one line, and a CRLF becomes two
            // spaces. A DBNull name comes back as null, and Replace then throws.
            var name = row.Field<string>(mBaseName).Replace("\n", " ").Replace("\r", " ");
            var ntext = row.Field<string>(mName).Replace("\n", " ").Replace("\r", " ");

            // When the row has only Id and Name, both LinkName and Text come from Name.
            // Kit-content rows take LinkName from KitItemBaseName and Text from KitItemName.
            var material =  new MaterialListItem()
            {
                LinkId = row.Field<int>(mID).ToString(),
                LinkName = name,
                Text =  ntext,
                Quantity = 1,
                LinkSrc = (int)DataSourceLinkType.LegacyQuoteManage
            };

            return material;
        }

        /// <summary>
        /// Kit rows need an int KitID and a string KitName. Text repeats KitName so the label shows
        /// the kit's name, and Field&lt;int&gt; throws on a DBNull KitID.
        /// </summary>
        MaterialListItem FromKit(DataRow row)
        {

            // Kit rows fill only KitId and KitName; LinkId and LinkName stay unset, while LinkSrc
            // still says Legacy Q/M.
            var kit = new MaterialListItem()
            {
                KitId = row.Field<int>("KitID").ToString(),
                KitName = row.Field<string>("KitName"),
                Text = row.Field<string>("KitName"),
                Quantity = 1,
                LinkSrc = (int)DataSourceLinkType.LegacyQuoteManage
            };

            return kit;
        }


        /// <summary>
        /// ID stays a string and Quantity is the text "1", unlike the int Quantity on materials.
        /// Category must be a non-null int column, or Field&lt;int&gt; throws.
        /// </summary>
        LEItem FromLE(DataRow row)
        {

            var le = new LEItem()
            {
                UniqueId = row.Field<string>("ID"),
                Description = row.Field<string>("Name"),
                Type = row.Field<string>("Type"),
                Units = row.Field<string>("MeasureUnits"),
                Quantity = "1",
                Category = row.Field<int>("Category")

            };

            return le;
        }


        /// <summary>
        /// Each table must have an int Code and a string Value column. Rows are sorted by Value
        /// with the default string comparer, so the order follows the current culture.
        /// </summary>
        List<ReferenceCode> ReferenceCodesFromTable(DataTable table)
        {
            List<ReferenceCode> rcs = new List<ReferenceCode>();
            rcs = table.Select().Select(row => new ReferenceCode
                {
                    Code = row.Field<int>("Code"),
                    Value = row.Field<string>("Value")
                }).OrderBy(c => c.Value).ToList();


            return rcs;

        }

        /// <summary>
        /// Holds every result set of ds5GetHSSupportTables for the life of this instance. Database
        /// changes to the lookups are not seen until a new instance is created.
        /// </summary>
        DataSet _referenceCodeDS;
        /// <summary>
        /// Tables 0 through 3 are read by the category, supplier, attribute and division getters,
        /// so the procedure's result-set order must stay the same.
        /// </summary>
        DataSet ReferenceCodeDataset
        {
            get
            {
                if (_referenceCodeDS == null)
                {
                    FillReferenceCodeDataSet("ds5GetHSSupportTables");
                }

                return _referenceCodeDS;
            }
        }

        #region ADO.Net

        SqlConnection _conn;

        /// <summary>
        /// Each call replaces _referenceCodeDS with a new DataSet. Fill adds one DataTable per
        /// result set in the order they arrive, which the Tables[n] indexes depend on.
        /// </summary>
        void FillReferenceCodeDataSet(string commandText)
        {

            SqlCommand cmd = GetCommand(commandText);

            SqlDataAdapter da = new SqlDataAdapter(cmd);
            _referenceCodeDS = new DataSet();
            da.Fill(_referenceCodeDS);
        }

        /// <summary>
        /// Each call builds a fresh command, adapter and table. Fill opens the shared connection if
        /// it is closed and closes it again afterwards, so no explicit Open is needed. Select()
        /// with no filter returns every row.
        /// </summary>
        DataRow[] GetDataRows(string commandText, params SqlParameter[] parms)
        {
            SqlCommand cmd = GetCommand(commandText);
            cmd.Parameters.AddRange(parms);
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            DataTable outTable = new DataTable();
            da.Fill(outTable);

            return outTable.Select();
        }

        SqlCommand GetCommand(string commandText, params SqlParameter[] parms)
        {
            // Every command is a stored-procedure call on the shared Connection, so commandText
            // must be a procedure name.
            SqlCommand cmd = new SqlCommand
            {
                CommandType = CommandType.StoredProcedure,
                CommandText = commandText,
                Connection = Connection

            };

            cmd.Parameters.AddRange(parms);
            return cmd;
        }

        /// <summary>
        /// The connection is created once per instance and reused by every command. It is passed by
        /// ref to Panels.Utility.InitializeDatabaseConnection, which sets it up.
        /// </summary>
        SqlConnection Connection
        {
            get
            {
                if (_conn == null)
                {
                    _conn = new SqlConnection();
                    var u = new Panels.Utility();
                    u.InitializeDatabaseConnection(ref _conn);
                }

                return _conn;
            }
        }




        #endregion

    }
}
