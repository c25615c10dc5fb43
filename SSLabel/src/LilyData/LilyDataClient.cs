namespace SSLabel.LilyData {
    [System.ServiceModel.ServiceContractAttribute(Namespace="GarvoLio.Services", ConfigurationName="LilyData.LilyData")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface LilyData {
        
        [System.ServiceModel.OperationContractAttribute(Action="GarvoLio.Services/LilyData/SearchPlantsForLabeling", ReplyAction="GarvoLio.Services/LilyData/SearchPlantsForLabelingResponse")]
        LilySearchResponse[] SearchPlantsForLabeling(string searchFor, double UsdaZone, string SunsetZones, int Type, int Supplier, int Exposure, int Moisture, string BloomColor, string LeafColor, string userId, string password, bool favorites, int PlantCategory);
        
        [System.ServiceModel.OperationContractAttribute(Action="GarvoLio.Services/LilyData/SearchPlantsForLabeling54", ReplyAction="GarvoLio.Services/LilyData/SearchPlantsForLabeling54Response")]
        LilySearchResponse[] SearchPlantsForLabeling54(string searchFor, double UsdaZone, string SunsetZones, int Type, int Supplier, int Exposure, int Moisture, string BloomColor, string LeafColor, string userId, string password, bool favorites, int PlantCategory, [System.ServiceModel.MessageParameterAttribute(Name="type")] LilyPlantCategoryType type1);
        
        [System.ServiceModel.OperationContractAttribute(Action="GarvoLio.Services/LilyData/GetSuppliers", ReplyAction="GarvoLio.Services/LilyData/GetSuppliersResponse")]
        Supplier[] GetSuppliers();
        
        [System.ServiceModel.OperationContractAttribute(Action="GarvoLio.Services/LilyData/GetPlantCategories", ReplyAction="GarvoLio.Services/LilyData/GetPlantCategoriesResponse")]
        PlantCategory[] GetPlantCategories();
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LilyDataClient : System.ServiceModel.ClientBase<SSLabel.LilyData.LilyData>, SSLabel.LilyData.LilyData {
        
        public LilyDataClient() {
        }
        
        public LilyDataClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LilyDataClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LilyDataClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LilyDataClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public SSLabel.LilyData.LilySearchResponse[] SearchPlantsForLabeling(string searchFor, double UsdaZone, string SunsetZones, int Type, int Supplier, int Exposure, int Moisture, string BloomColor, string LeafColor, string userId, string password, bool favorites, int PlantCategory) {
            return base.Channel.SearchPlantsForLabeling(searchFor, UsdaZone, SunsetZones, Type, Supplier, Exposure, Moisture, BloomColor, LeafColor, userId, password, favorites, PlantCategory);
        }
        
        public SSLabel.LilyData.LilySearchResponse[] SearchPlantsForLabeling54(string searchFor, double UsdaZone, string SunsetZones, int Type, int Supplier, int Exposure, int Moisture, string BloomColor, string LeafColor, string userId, string password, bool favorites, int PlantCategory, SSLabel.LilyData.LilyPlantCategoryType type) {
            return base.Channel.SearchPlantsForLabeling54(searchFor, UsdaZone, SunsetZones, Type, Supplier, Exposure, Moisture, BloomColor, LeafColor, userId, password, favorites, PlantCategory, type);
        }
        
        public SSLabel.LilyData.Supplier[] GetSuppliers() {
            return base.Channel.GetSuppliers();
        }
        
        public SSLabel.LilyData.PlantCategory[] GetPlantCategories() {
            return base.Channel.GetPlantCategories();
        }
    }
}