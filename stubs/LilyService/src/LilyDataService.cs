// Stand-in for the Lily "Manage website" service: answers the operations the labeling panels call
// from its data file (data/lily.xml), filtering by the arguments as the website would.
namespace LilyService
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.ServiceModel;
    using System.Xml.Linq;
    using DesignLabeling.LilyData;

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, UseSynchronizationContext = false)]
    public class LilyDataService : LilyData
    {
        private readonly XElement _data;

        public LilyDataService(string dataFile)
        {
            _data = XDocument.Load(dataFile).Root;
        }

        #region Lists
        public Supplier[] GetSuppliers()
        {
            return Rows("Supplier").Select(r => new Supplier { Id = Int(r, "Id"), Name = Str(r, "Name") }).ToArray();
        }

        public MaterialCategory[] GetMaterialCategories()
        {
            return Rows("MaterialCategory").Select(r => new MaterialCategory { Id = Int(r, "Id"), Name = Str(r, "Name") }).ToArray();
        }

        public KitCategory[] GetKitCategories()
        {
            return Rows("KitCategory").Select(r => new KitCategory { Id = Int(r, "Id"), Name = Str(r, "Name") }).ToArray();
        }

        public PlantCategory[] GetPlantCategories()
        {
            return Rows("PlantCategory").Select(r => new PlantCategory { Id = Int(r, "Id"), Name = Str(r, "Name") }).ToArray();
        }

        public UnitType[] GetUnitTypes()
        {
            return Rows("UnitType").Select(r => new UnitType { Id = Int(r, "Id"), Code = Str(r, "Code") }).ToArray();
        }

        public Division[] GetDivisions(string userId, string password)
        {
            SignIn(userId, password);
            return Rows("Division").Select(r => new Division { Id = Int(r, "Id"), Name = Str(r, "Name") }).ToArray();
        }
        #endregion

        #region Materials and kits
        public MaterialSupplier[] GetMaterials54(string userId, string password, string searchString, int categoryId, int supplierId, bool favoritesOnly)
        {
            XElement user = SignIn(userId, password);
            var favorites = new HashSet<string>(user.Elements("Favorite").Select(f => Str(f, "MaterialId")), StringComparer.OrdinalIgnoreCase);
            return Rows("Material")
                .Where(r => Has(r, searchString) && Is(r, "CategoryId", categoryId) && Is(r, "SupplierId", supplierId)
                            && (!favoritesOnly || favorites.Contains(Str(r, "UniqueId"))))
                .Select(ToMaterial).ToArray();
        }

        public Kit[] GetKits54(string userId, string password, string searchString, int categoryId, int divisionId)
        {
            SignIn(userId, password);
            return Rows("Kit")
                .Where(r => Has(r, searchString) && Is(r, "CategoryId", categoryId) && Is(r, "DivisionId", divisionId))
                .Select(ToKit).ToArray();
        }

        public KitItem[] GetMaterialsForKit54(string userId, string password, Guid kitId)
        {
            SignIn(userId, password);
            XElement kit = Rows("Kit").FirstOrDefault(r => (Guid)r.Attribute("UniqueId") == kitId);
            if (kit == null)
            {
                return new KitItem[0];
            }
            return kit.Elements("Item")
                .Select(i => Rows("Material").FirstOrDefault(m => (Guid)m.Attribute("UniqueId") == (Guid)i.Attribute("MaterialId")))
                .Where(m => m != null)
                .Select(m => new KitItem { ItemID = (Guid)m.Attribute("UniqueId"), Name = Str(m, "Name"), UnitPrice = Dec(m, "UnitPrice") })
                .ToArray();
        }

        public Kit[] GetKitsForMaterial(string userId, string password, Guid materialId)
        {
            SignIn(userId, password);
            return Rows("Kit")
                .Where(r => r.Elements("Item").Any(i => (Guid)i.Attribute("MaterialId") == materialId))
                .Select(ToKit).ToArray();
        }

        public MaterialSupplier[] GetMaterials(string userId, string password, string searchString, int categoryId, int supplierId)
        {
            throw new NotSupportedException("GetMaterials is not called by the panels; use GetMaterials54.");
        }

        public Kit[] GetKits(string userId, string password, string searchString, int categoryId)
        {
            throw new NotSupportedException("GetKits is not called by the panels; use GetKits54.");
        }

        public KitItem[] GetMaterialsForKit(string userId, string password, Guid kitId)
        {
            throw new NotSupportedException("GetMaterialsForKit is not called by the panels; use GetMaterialsForKit54.");
        }
        #endregion

        #region Labor, equipment, subcontractors, misc items
        public LaborType[] SearchLabor(string userId, string password, string filter, int divisionId)
        {
            SignIn(userId, password);
            return Rows("Labor").Where(r => Has(r, filter) && Is(r, "DivisionId", divisionId))
                .Select(r => new LaborType { UniqueId = (Guid)r.Attribute("UniqueId"), Name = Str(r, "Name") }).ToArray();
        }

        public Equipment[] SearchEquipment(string userId, string password, string filter, int divisionId)
        {
            SignIn(userId, password);
            return Rows("Equipment").Where(r => Has(r, filter) && Is(r, "DivisionId", divisionId))
                .Select(r => new Equipment { Id = (Guid)r.Attribute("Id"), Name = Str(r, "Name"), UnitTypeID = Int(r, "UnitTypeId") }).ToArray();
        }

        public Subcontractor[] SearchSubcontractors(string userId, string password, string filter, int divisionId, int supplierId)
        {
            SignIn(userId, password);
            return Rows("Subcontractor").Where(r => Has(r, filter) && Is(r, "DivisionId", divisionId) && Is(r, "SupplierId", supplierId))
                .Select(r => new Subcontractor { Id = (Guid)r.Attribute("Id"), Name = Str(r, "Name"), UnitTypeID = Int(r, "UnitTypeId"), DivisionID = Int(r, "DivisionId"), SupplierID = Int(r, "SupplierId") }).ToArray();
        }

        public MiscItem[] SearchMiscItems(string userId, string password, string filter, int divisionId)
        {
            SignIn(userId, password);
            return Rows("MiscItem").Where(r => Has(r, filter) && Is(r, "DivisionId", divisionId))
                .Select(r => new MiscItem { Id = (Guid)r.Attribute("Id"), Name = Str(r, "Name"), UnitTypeID = Int(r, "UnitTypeId") }).ToArray();
        }
        #endregion

        #region Plants
        public LilySearchResponse[] SearchPlantsForLabeling(string searchFor, double UsdaZone, string SunsetZones, int Type, int Supplier, int Exposure, int Moisture, string BloomColor, string LeafColor, string userId, string password, bool favorites, int PlantCategory)
        {
            throw new NotSupportedException("SearchPlantsForLabeling is not called by the panels; use SearchPlantsForLabeling54.");
        }

        /// <summary>
        /// The plants meeting every given condition; 0 or "" leaves a condition out.
        /// </summary>
        public LilySearchResponse[] SearchPlantsForLabeling54(string searchFor, double UsdaZone, string SunsetZones, int Type, int Supplier, int Exposure, int Moisture, string BloomColor, string LeafColor, string userId, string password, bool favorites, int PlantCategory, LilyPlantCategoryType type1)
        {
            SignIn(userId, password);
            string text = (searchFor ?? "").Trim();
            return Rows("Plant").Where(p =>
                    (text.Length == 0 || Str(p, "BotanicalName").IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0
                                      || Str(p, "CommonName").IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                    && (UsdaZone == 0 || InRange(Str(p, "USDAZones"), UsdaZone))
                    && (string.IsNullOrEmpty(SunsetZones) || List(Str(p, "SunsetZones")).Contains(SunsetZones.Trim()))
                    && (type1 != LilyPlantCategoryType.Horticopia || Type <= 0 || List(Str(p, "PlantTypes")).Contains(Type.ToString(CultureInfo.InvariantCulture)))
                    && (type1 != LilyPlantCategoryType.PlantCategory || PlantCategory <= 0 || Int(p, "PlantCategory") == PlantCategory)
                    && (Supplier == 0 || Int(p, "SupplierId") == Supplier)
                    && (Exposure == 0 || InRange(Str(p, "Exposure"), Exposure))
                    && (Moisture == 0 || InRange(Str(p, "Moisture"), Moisture))
                    && (string.IsNullOrEmpty(BloomColor) || List(Str(p, "BloomColors")).Intersect(List(BloomColor)).Any())
                    && (string.IsNullOrEmpty(LeafColor) || List(Str(p, "FoliageColors")).Intersect(List(LeafColor)).Any())
                    && (!favorites || (bool)p.Attribute("Favorite")))
                .Select(p => new LilySearchResponse
                {
                    Id = Str(p, "Id"),
                    HorticopiaId = Str(p, "HorticopiaId"),
                    BotanicalName = Str(p, "BotanicalName"),
                    CommonName = Str(p, "CommonName"),
                    PlantTypes = Str(p, "PlantTypes"),
                    Exposure = Str(p, "Exposure"),
                    Moisture = Str(p, "Moisture"),
                    BloomColors = Str(p, "BloomColors"),
                    FoliageColors = Str(p, "FoliageColors"),
                    USDAZones = Str(p, "USDAZones"),
                    SunsetZones = Str(p, "SunsetZones"),
                    SunsetZonesVerbose = Str(p, "SunsetZones"),
                    PlantSize = Str(p, "PlantSize"),
                    Supplier = Str(p, "SupplierId"),
                    Price = Dec(p, "Price"),
                    PlantCategory = Int(p, "PlantCategory")
                }).ToArray();
        }
        #endregion

        #region Helpers
        /// <summary>The user row of the sign-in; an unknown pair is refused.</summary>
        private XElement SignIn(string userId, string password)
        {
            XElement user = Rows("User").FirstOrDefault(u => Str(u, "Id") == userId && Str(u, "Password") == password);
            if (user == null)
            {
                throw new FaultException("The user name or password is not valid.");
            }
            return user;
        }

        private IEnumerable<XElement> Rows(string kind)
        {
            return _data.Elements(kind);
        }

        private static MaterialSupplier ToMaterial(XElement r)
        {
            return new MaterialSupplier { UniqueId = (Guid)r.Attribute("UniqueId"), Name = Str(r, "Name"), UnitPrice = Dec(r, "UnitPrice") };
        }

        private static Kit ToKit(XElement r)
        {
            return new Kit { UniqueId = (Guid)r.Attribute("UniqueId"), Name = Str(r, "Name") };
        }

        /// <summary>Case-insensitive "contains" on the row's Name; "" matches all.</summary>
        private static bool Has(XElement r, string text)
        {
            return string.IsNullOrEmpty(text) || Str(r, "Name").IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>An id filter of -1 ("All") matches every row.</summary>
        private static bool Is(XElement r, string attribute, int id)
        {
            return id == -1 || Int(r, attribute) == id;
        }

        private static bool InRange(string loHi, double value)
        {
            string[] parts = loHi.Split(',');
            return parts.Length == 2
                && double.Parse(parts[0], CultureInfo.InvariantCulture) <= value
                && value <= double.Parse(parts[1], CultureInfo.InvariantCulture);
        }

        private static string[] List(string values)
        {
            return values.Split(',').Select(v => v.Trim()).Where(v => v.Length > 0).ToArray();
        }

        private static string Str(XElement r, string attribute)
        {
            return (string)r.Attribute(attribute) ?? "";
        }

        private static int Int(XElement r, string attribute)
        {
            return int.Parse(Str(r, attribute), CultureInfo.InvariantCulture);
        }

        private static decimal Dec(XElement r, string attribute)
        {
            return decimal.Parse(Str(r, attribute), CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
