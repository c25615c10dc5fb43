namespace PlantPictureFactory.OPD {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="OPD.IPlantSearchService")]
    public interface IPlantSearchService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/Search", ReplyAction="http://tempuri.org/IPlantSearchService/SearchResponse")]
        PlantPictureFactory.OPD.SearchResponse[] Search(PlantPictureFactory.OPD.SearchRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/SearchLabeling", ReplyAction="http://tempuri.org/IPlantSearchService/SearchLabelingResponse")]
        PlantPictureFactory.OPD.LabelingSearchResponse[] SearchLabeling(PlantPictureFactory.OPD.LabelingSearchRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/DownloadPlants", ReplyAction="http://tempuri.org/IPlantSearchService/DownloadPlantsResponse")]
        PlantPictureFactory.OPD.LabelingSearchResponse[] DownloadPlants(string USDAZones, string SunsetZones, string PlantTypes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/MatchPlant", ReplyAction="http://tempuri.org/IPlantSearchService/MatchPlantResponse")]
        PlantPictureFactory.OPD.MatchPlantResult[] MatchPlant(string BotanicalName, string Genus, string Species, string Cultivar);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/MatchPlantSearch", ReplyAction="http://tempuri.org/IPlantSearchService/MatchPlantSearchResponse")]
        PlantPictureFactory.OPD.MatchPlantResult[] MatchPlantSearch(string SearchString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/GetDetails", ReplyAction="http://tempuri.org/IPlantSearchService/GetDetailsResponse")]
        PlantPictureFactory.OPD.PlantDetail GetDetails(int plantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/GetDetailsByHorticopiaId", ReplyAction="http://tempuri.org/IPlantSearchService/GetDetailsByHorticopiaIdResponse")]
        PlantPictureFactory.OPD.PlantDetail GetDetailsByHorticopiaId(string HorticopiaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/GetPlantThumbnail", ReplyAction="http://tempuri.org/IPlantSearchService/GetPlantThumbnailResponse")]
        byte[] GetPlantThumbnail(string HorticopiaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/GetFirstPlantImage", ReplyAction="http://tempuri.org/IPlantSearchService/GetFirstPlantImageResponse")]
        byte[] GetFirstPlantImage(string HorticopiaId);
    }
}
