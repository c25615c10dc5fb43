namespace DesignLabeling.LilyData {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="GarvoLio.Services", ConfigurationName="LilyData.LilyData")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface LilyData {
        
        [System.ServiceModel.OperationContractAttribute(Action="GarvoLio.Services/LilyData/SearchPlantsForLabeling", ReplyAction="GarvoLio.Services/LilyData/SearchPlantsForLabelingResponse")]
        LilySearchResponse[] SearchPlantsForLabeling(string searchFor, double UsdaZone, string SunsetZones, int Type, int Supplier, int Exposure, int Moisture, string BloomColor, string LeafColor, string userId, string 
                    password, bool favorites, int PlantCategory);
        
        [System.ServiceModel.OperationContractAttribute(Action="GarvoLio.Services/LilyData/SearchPlantsForLabeling54", ReplyAction="GarvoLio.Services/LilyData/SearchPlantsForLabeling54Response")]
        LilySearchResponse[] SearchPlantsForLabeling54(string searchFor, double UsdaZone, string SunsetZones, int Type, int Supplier, int Exposure, int Moisture, string BloomColor, string LeafColor, string userId, string 
                    password, bool favorites, int PlantCategory, [System.ServiceModel.MessageParameterAttribute(Name="type")] LilyPlantCategoryType type1);
        
        [System.ServiceModel.OperationContractAttribute(Action="GarvoLio.Services/LilyData/GetSuppliers", ReplyAction="GarvoLio.Services/LilyData/GetSuppliersResponse")]
        Supplier[] GetSuppliers();
        
        [System.ServiceModel.OperationContractAttribute(Action="GarvoLio.Services/LilyData/GetMaterialCategories", ReplyAction="GarvoLio.Services/LilyData/GetMaterialCategoriesResponse")]
        MaterialCategory[] GetMaterialCategories();
        
        [System.ServiceModel.OperationContractAttribute(Action="GarvoLio.Services/LilyData/GetPlantCategories", ReplyAction="GarvoLio.Services/LilyData/GetPlantCategoriesResponse")]
        PlantCategory[] GetPlantCategories();
        
        [System.ServiceModel.OperationContractAttribute(Action="GarvoLio.Services/LilyData/GetKitCategories", ReplyAction="GarvoLio.Services/LilyData/GetKitCategoriesResponse")]
        KitCategory[] GetKitCategories();
        
        [System.ServiceModel.OperationContractAttribute(Action="GarvoLio.Services/LilyData/GetUnitTypes", ReplyAction="GarvoLio.Services/LilyData/GetUnitTypesResponse")]
        UnitType[] GetUnitTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="GarvoLio.Services/LilyData/GetMaterials", ReplyAction="GarvoLio.Services/LilyData/GetMaterialsResponse")]
        MaterialSupplier[] GetMaterials(string userId, string password, string searchString, int categoryId, int supplierId);
        
        [System.ServiceModel.OperationContractAttribute(Action="GarvoLio.Services/LilyData/GetMaterials54", ReplyAction="GarvoLio.Services/LilyData/GetMaterials54Response")]
        MaterialSupplier[] GetMaterials54(string userId, string password, string searchString, int categoryId, int supplierId, bool favoritesOnly);
        
        [System.ServiceModel.OperationContractAttribute(Action="GarvoLio.Services/LilyData/GetKits", ReplyAction="GarvoLio.Services/LilyData/GetKitsResponse")]
        Kit[] GetKits(string userId, string password, string searchString, int categoryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="GarvoLio.Services/LilyData/GetKits54", ReplyAction="GarvoLio.Services/LilyData/GetKits54Response")]
        Kit[] GetKits54(string userId, string password, string searchString, int categoryId, int divisionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="GarvoLio.Services/LilyData/GetKitsForMaterial", ReplyAction="GarvoLio.Services/LilyData/GetKitsForMaterialResponse")]
        Kit[] GetKitsForMaterial(string userId, string password, System.Guid materialId);

        [System.ServiceModel.OperationContractAttribute(Action="GarvoLio.Services/LilyData/GetMaterialsForKit", ReplyAction="GarvoLio.Services/LilyData/GetMaterialsForKitResponse")]
        KitItem[] GetMaterialsForKit(string userId, string password, System.Guid kitId);
        
        [System.ServiceModel.OperationContractAttribute(Action="GarvoLio.Services/LilyData/GetMaterialsForKit54", ReplyAction="GarvoLio.Services/LilyData/GetMaterialsForKit54Response")]
        KitItem[] GetMaterialsForKit54(string userId, string password, System.Guid kitId);
        
        [System.ServiceModel.OperationContractAttribute(Action="GarvoLio.Services/LilyData/GetDivisions", ReplyAction="GarvoLio.Services/LilyData/GetDivisionsResponse")]
        Division[] GetDivisions(string userId, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="GarvoLio.Services/LilyData/SearchLabor", ReplyAction="GarvoLio.Services/LilyData/SearchLaborResponse")]
        LaborType[] SearchLabor(string userId, string password, string filter, int divisionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="GarvoLio.Services/LilyData/SearchEquipment", ReplyAction="GarvoLio.Services/LilyData/SearchEquipmentResponse")]
        Equipment[] SearchEquipment(string userId, string password, string filter, int divisionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="GarvoLio.Services/LilyData/SearchSubcontractors", ReplyAction="GarvoLio.Services/LilyData/SearchSubcontractorsResponse")]
        Subcontractor[] SearchSubcontractors(string userId, string password, string filter, int divisionId, int supplierId);
        
        [System.ServiceModel.OperationContractAttribute(Action="GarvoLio.Services/LilyData/SearchMiscItems", ReplyAction="GarvoLio.Services/LilyData/SearchMiscItemsResponse")]
        MiscItem[] SearchMiscItems(string userId, string password, string filter, int divisionId);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LilyPlantCategoryType", Namespace="http://schemas.datacontract.org/2004/07/GarvoLio")]
    public enum LilyPlantCategoryType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PlantCategory = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Horticopia = 1,
    }
}
