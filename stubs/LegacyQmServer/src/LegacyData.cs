// Stand-in for the legacy Q/M SQL Server: its databases, the two listing queries and the ds5 stored procedures,
// computed from the rows of its data file (data/legacyqm.xml) by the parameters sent.
namespace LegacyQmServer
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Xml.Linq;

    public sealed class LegacyData
    {
        readonly XElement _root;
        readonly Dictionary<string, Procedure> _procedures = new Dictionary<string, Procedure>(StringComparer.OrdinalIgnoreCase);

        sealed class Procedure
        {
            public string[] Parameters;
            public Func<Args, List<ResultSet>> Run;
        }

        public LegacyData(string file)
        {
            _root = XElement.Load(file);
            string[] plantParams = { "@Text", "@PlantType", "@Supplier", "@PlantZone", "@SunExposure", "@Moisture", "@BloomColor", "@FoliageColor", "@Attribute", "@Hotlist", "@HorticopiaType" };
            Add("ds5GetHSSupportTables", new string[0], a => List(
                CodeList("MaterialCategory", "Value"), CodeList("Supplier", "Value"), CodeList("Attribute", "Description"), CodeList("ProfitCenter", "Value")));
            Add("ds5GetSSSupportTables", new string[0], a => List(CodeList("PlantCategory", "Value"), CodeList("Supplier", "Value")));
            Add("ds5SearchHardscapes", new[] { "@Text", "@Category", "@Supplier", "@HotListOnly", "@Attribute" }, SearchHardscapes);
            Add("ds5SearchHardscapeKits", new[] { "@Text", "@ActivityID" }, a => Kits(Rows("Kit").Where(k =>
                Str(k, "Kind") == "Hardscape" && Like(a.Text("@Text"), Str(k, "KitName")) && Match(a.Int("@ActivityID"), Int(k, "ProfitCenter")))));
            Add("ds5GetMaterialsForKit", new[] { "@KitID" }, MaterialsForKit);
            Add("ds5GetKitsForMaterial", new[] { "@ItemID" }, a => Kits(Rows("Kit").Where(k => Str(k, "Kind") == "Hardscape" &&
                Rows("KitItem").Any(i => Int(i, "KitID") == Int(k, "KitID") && Int(i, "ItemID") == a.Int("@ItemID")))));
            Add("ds5SearchLabor", new[] { "@Text", "@ProfitCenterID" }, a => SearchLE("Labor", a));
            Add("ds5SearchEquipment", new[] { "@Text", "@ProfitCenterID" }, a => SearchLE("Equipment", a));
            Add("ds5SearchSubs", new[] { "@Text", "@ProfitCenterID", "@SupplierID" }, a => SearchLE("Sub", a));
            Add("ds5SearchGC", new[] { "@Text", "@ProfitCenterID" }, a => SearchLE("GC", a));
            Add("ds5SearchPlants", plantParams, a => SearchPlants(a, false));
            Add("ds5SearchSoftscapeKits", plantParams, a => SearchPlants(a, true));
        }

        void Add(string name, string[] parameters, Func<Args, List<ResultSet>> run)
        {
            _procedures[name] = new Procedure { Parameters = parameters, Run = run };
        }

        /// <summary>The database's name as the data file spells it, or null when there is none of that name.</summary>
        public string FindDatabase(string name)
        {
            XElement db = Database(name);
            return db == null ? null : (string)db.Attribute("Name");
        }

        XElement Database(string name)
        {
            return _root.Elements("Database").FirstOrDefault(d => string.Equals((string)d.Attribute("Name"), name, StringComparison.OrdinalIgnoreCase));
        }

        static readonly Regex ListDatabases = new Regex(@"^\s*SELECT\s+name\s+FROM\s+sysdatabases\s+ORDER\s+BY\s+name\s*;?\s*$", RegexOptions.IgnoreCase);
        static readonly Regex CountTables = new Regex(@"^\s*SELECT\s+COUNT\(\*\)\s+FROM\s+\[((?:[^\]]|\]\])*)\]\.sys\.tables\s+WHERE\s+name\s*=\s*'((?:[^']|'')*)'\s*;?\s*$", RegexOptions.IgnoreCase);

        /// <summary>The text queries: the database list and the count of a named table in one database.</summary>
        public List<ResultSet> Query(string database, string sql)
        {
            if (ListDatabases.IsMatch(sql))
            {
                ResultSet set = new ResultSet().Col("name", SqlType.NVarChar);
                foreach (string name in _root.Elements("Database").Select(d => (string)d.Attribute("Name")).OrderBy(n => n, StringComparer.OrdinalIgnoreCase))
                    set.Add(name);
                return List(set);
            }
            Match m = CountTables.Match(sql);
            if (m.Success)
            {
                string dbName = m.Groups[1].Value.Replace("]]", "]"), table = m.Groups[2].Value.Replace("''", "'");
                XElement db = Database(dbName);
                if (db == null)
                    throw new SqlError(911, 16, "Database '" + dbName + "' does not exist. Make sure that the name is entered correctly.");
                ResultSet set = new ResultSet().Col("", SqlType.Int);
                set.Add(Tables(db).Count(t => string.Equals(t, table, StringComparison.OrdinalIgnoreCase)));
                return List(set);
            }
            // This stub answers only the two statements the regexes match and fails anything else
            // with error 102, even valid SQL, whereas SQL Server runs any statement that parses.
            throw new SqlError(102, 15, "Incorrect syntax near '" + sql.Trim().Split(' ')[0] + "'. The legacy Q/M stand-in answers only the database listing queries.");
        }

        static IEnumerable<string> Tables(XElement db)
        {
            return ((string)db.Attribute("Tables") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim());
        }

        /// <summary>Runs a stored procedure of an IRIS database (one holding the IrisVersion table) with named parameters.</summary>
        public List<ResultSet> Call(string database, string name, IDictionary<string, object> parameters)
        {
            Procedure proc;
            if (!Tables(Database(database)).Contains("IrisVersion", StringComparer.OrdinalIgnoreCase) || !_procedures.TryGetValue(name, out proc))
                throw new SqlError(2812, 16, "Could not find stored procedure '" + name + "'.");
            foreach (string p in parameters.Keys)
                if (!proc.Parameters.Contains(p, StringComparer.OrdinalIgnoreCase))
                    throw new SqlError(8145, 16, p + " is not a parameter for procedure " + name + ".");
            foreach (string p in proc.Parameters)
                if (!parameters.ContainsKey(p))
                    throw new SqlError(201, 16, "Procedure or function '" + name + "' expects parameter '" + p + "', which was not supplied.");
            return proc.Run(new Args(parameters));
        }

        #region Procedures

        List<ResultSet> SearchHardscapes(Args a)
        {
            ResultSet set = new ResultSet().Col("Id", SqlType.Int).Col("Name", SqlType.NVarChar);
            foreach (XElement m in Rows("Material").Where(m => Like(a.Text("@Text"), Str(m, "Name"))
                && Match(a.Int("@Category"), Int(m, "Category")) && Match(a.Int("@Supplier"), Int(m, "Supplier"))
                && (!a.Bool("@HotListOnly") || Int(m, "HotList") == 1) && Match(a.Int("@Attribute"), Ids(m, "Attributes"))))
                set.Add(Int(m, "Id"), Str(m, "Name"));
            return List(set);
        }

        List<ResultSet> MaterialsForKit(Args a)
        {
            ResultSet set = new ResultSet().Col("ItemID", SqlType.Int).Col("KitItemName", SqlType.NVarChar).Col("KitItemBaseName", SqlType.NVarChar);
            foreach (XElement i in Rows("KitItem").Where(i => Int(i, "KitID") == a.Int("@KitID")))
                foreach (XElement m in Rows("Material").Where(x => Int(x, "Id") == Int(i, "ItemID")))
                    set.Add(Int(m, "Id"), Str(i, "KitItemName"), Str(m, "Name"));
            return List(set);
        }

        List<ResultSet> Kits(IEnumerable<XElement> kits)
        {
            ResultSet set = new ResultSet().Col("KitID", SqlType.Int).Col("KitName", SqlType.NVarChar);
            foreach (XElement k in kits.OrderBy(k => Str(k, "KitName")))
                set.Add(Int(k, "KitID"), Str(k, "KitName"));
            return List(set);
        }

        /// <summary>Labor, equipment, subcontractors and general conditions: text, profit center and (subs) supplier.</summary>
        List<ResultSet> SearchLE(string kind, Args a)
        {
            ResultSet set = new ResultSet().Col("ID", SqlType.NVarChar).Col("Name", SqlType.NVarChar).Col("Type", SqlType.NVarChar)
                .Col("MeasureUnits", SqlType.NVarChar).Col("Category", SqlType.Int);
            int supplier = a.Has("@SupplierID") ? a.Int("@SupplierID") : 0;
            foreach (XElement e in Rows("LEItem").Where(e => Str(e, "Kind") == kind && Like(a.Text("@Text"), Str(e, "Name"))
                && Match(a.Int("@ProfitCenterID"), Int(e, "Category")) && Match(supplier, Int(e, "Supplier"))).OrderBy(e => Str(e, "Name")))
                set.Add(Str(e, "ID"), Str(e, "Name"), Str(e, "Type"), Str(e, "MeasureUnits"), Int(e, "Category"));
            return List(set);
        }

        /// <summary>
        /// Plants (or the plants of softscape kits, whose kit name also matches the text) by name, custom category, supplier,
        /// zone (the plant's coldest zone at or below the one asked), exposure and moisture (inside the plant's range),
        /// bloom and foliage colours (any of the ids listed), attribute, hot list and Horticopia type.
        /// </summary>
        List<ResultSet> SearchPlants(Args a, bool kits)
        {
            ResultSet set = new ResultSet().Col("PlantID", SqlType.Int).Col("HorticopiaID", SqlType.NVarChar).Col("BotanicalName", SqlType.NVarChar)
                .Col("CommonName", SqlType.NVarChar).Col("CustomCategory", SqlType.SmallInt).Col("Zone", SqlType.Int)
                .Col("MoistureMin", SqlType.SmallInt).Col("MoistureMax", SqlType.SmallInt).Col("ExposureMin", SqlType.SmallInt).Col("ExposureMax", SqlType.SmallInt)
                .Col("BloomColors", SqlType.NVarChar, true).Col("FoliageColors", SqlType.NVarChar, true).Col("Supplier", SqlType.Int)
                .Col("Size", SqlType.NVarChar, true).Col("Price", SqlType.Money).Col("KitID", SqlType.Int).Col("KitName", SqlType.NVarChar)
                .Col("HotList", SqlType.Bit).Col("PlantTypes", SqlType.NVarChar);
            // The text is matched as a literal substring, so % or _ typed into @Text match only
            // themselves here, whereas in a SQL Server LIKE pattern they stand for any run of
            // characters or any single character.
            string text = a.Text("@Text");
            IEnumerable<Tuple<XElement, XElement>> rows = kits
                ? from k in Rows("Kit") where Str(k, "Kind") == "Softscape"
                  from i in Rows("KitItem") where Int(i, "KitID") == Int(k, "KitID")
                  from p in Rows("Plant") where Int(p, "Id") == Int(i, "ItemID")
                  select Tuple.Create(p, k)
                : Rows("Plant").Select(p => Tuple.Create(p, (XElement)null));
            foreach (var r in rows)
            {
                XElement p = r.Item1, k = r.Item2;
                bool named = Like(text, Str(p, "BotanicalName")) || Like(text, Str(p, "CommonName")) || (k != null && Like(text, Str(k, "KitName")));
                if (!named || !Match(a.Int("@PlantType"), Int(p, "Category")) || !Match(a.Int("@Supplier"), Int(p, "Supplier"))
                    || (a.Int("@PlantZone") > 0 && Int(p, "Zone") > a.Int("@PlantZone"))
                    || !InRange(a.Int("@SunExposure"), p, "Exposure") || !InRange(a.Int("@Moisture"), p, "Moisture")
                    || !AnyOf(a.Text("@BloomColor"), p, "BloomColors") || !AnyOf(a.Text("@FoliageColor"), p, "FoliageColors")
                    || !Match(a.Int("@Attribute"), Ids(p, "Attributes")) || (a.Int("@Hotlist") != 0 && Int(p, "HotList") != 1)
                    || !Match(a.Int("@HorticopiaType"), Ids(p, "PlantTypes")))
                    continue;
                set.Add(Int(p, "Id"), Str(p, "HorticopiaId"), Str(p, "BotanicalName"), Str(p, "CommonName"), Int(p, "Category"), Int(p, "Zone"),
                    Int(p, "MoistureMin"), Int(p, "MoistureMax"), Int(p, "ExposureMin"), Int(p, "ExposureMax"),
                    Nullable(p, "BloomColors"), Nullable(p, "FoliageColors"), Int(p, "Supplier"), Nullable(p, "Size"),
                    decimal.Parse(Str(p, "Price"), CultureInfo.InvariantCulture), k == null ? 0 : Int(k, "KitID"), k == null ? "" : Str(k, "KitName"),
                    Int(p, "HotList") == 1, Str(p, "PlantTypes"));
            }
            return List(set);
        }

        #endregion

        #region Row helpers

        ResultSet CodeList(string element, string valueName)
        {
            ResultSet set = new ResultSet().Col("Code", SqlType.Int).Col(valueName, SqlType.NVarChar);
            foreach (XElement e in Rows(element))
                set.Add(Int(e, "Code"), Str(e, valueName));
            return set;
        }

        IEnumerable<XElement> Rows(string element) { return _root.Elements(element); }

        static List<ResultSet> List(params ResultSet[] sets) { return sets.ToList(); }

        static string Str(XElement e, string name) { return (string)e.Attribute(name) ?? ""; }

        static object Nullable(XElement e, string name) { return (object)(string)e.Attribute(name) ?? DBNull.Value; }

        static int Int(XElement e, string name)
        {
            string s = (string)e.Attribute(name);
            return string.IsNullOrEmpty(s) ? 0 : int.Parse(s, CultureInfo.InvariantCulture);
        }

        static int[] Ids(XElement e, string name) { return IdList(Str(e, name)); }

        static int[] IdList(string s)
        {
            return s.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => int.Parse(x.Trim(), CultureInfo.InvariantCulture)).ToArray();
        }

        /// <summary>LIKE '%text%' under a case-insensitive collation; "" matches everything.</summary>
        static bool Like(string text, string value) { return value.IndexOf(text ?? "", StringComparison.OrdinalIgnoreCase) >= 0; }

        /// <summary>A filter of 0 or less (none chosen, or the -1 "All" entry) matches every row.</summary>
        static bool Match(int filter, params int[] values) { return filter <= 0 || values.Contains(filter); }

        static bool InRange(int filter, XElement p, string name)
        {
            return filter <= 0 || (Int(p, name + "Min") <= filter && filter <= Int(p, name + "Max"));
        }

        static bool AnyOf(string filter, XElement p, string name)
        {
            int[] wanted = IdList(filter ?? "");
            return wanted.Length == 0 || wanted.Intersect(Ids(p, name)).Any();
        }

        #endregion

        sealed class Args
        {
            readonly IDictionary<string, object> _values;

            public Args(IDictionary<string, object> values) { _values = values; }

            public bool Has(string name) { return _values.ContainsKey(name); }

            public string Text(string name) { object v = _values[name]; return v is DBNull ? "" : (string)v; }

            public int Int(string name) { object v = _values[name]; return v is DBNull ? 0 : Convert.ToInt32(v); }

            public bool Bool(string name) { object v = _values[name]; return !(v is DBNull) && Convert.ToBoolean(v); }
        }
    }
}
