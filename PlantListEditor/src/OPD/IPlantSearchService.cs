namespace GarvoLio.OPD
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="OPD.IPlantSearchService")]
    public interface IPlantSearchService
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/Search", ReplyAction="http://tempuri.org/IPlantSearchService/SearchResponse")]
        GarvoLio.OPD.SearchResponse[] Search(GarvoLio.OPD.SearchRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/Search", ReplyAction="http://tempuri.org/IPlantSearchService/SearchResponse")]
        System.IAsyncResult BeginSearch(GarvoLio.OPD.SearchRequest request, System.AsyncCallback callback, object asyncState);
        
        GarvoLio.OPD.SearchResponse[] EndSearch(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/SearchLabeling", ReplyAction="http://tempuri.org/IPlantSearchService/SearchLabelingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GarvoLio.OPD.DetailedFault), Action="http://tempuri.org/IPlantSearchService/SearchLabelingDetailedFaultFault", Name="DetailedFault", Namespace="http://schemas.datacontract.org/2004/07/GarvoLio.Services")]
        GarvoLio.OPD.LabelingSearchResponse[] SearchLabeling(GarvoLio.OPD.LabelingSearchRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/SearchLabeling", ReplyAction="http://tempuri.org/IPlantSearchService/SearchLabelingResponse")]
        System.IAsyncResult BeginSearchLabeling(GarvoLio.OPD.LabelingSearchRequest request, System.AsyncCallback callback, object asyncState);
        
        GarvoLio.OPD.LabelingSearchResponse[] EndSearchLabeling(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/DownloadPlants", ReplyAction="http://tempuri.org/IPlantSearchService/DownloadPlantsResponse")]
        GarvoLio.OPD.LabelingSearchResponse[] DownloadPlants(string USDAZones, string SunsetZones, string PlantTypes);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/DownloadPlants", ReplyAction="http://tempuri.org/IPlantSearchService/DownloadPlantsResponse")]
        System.IAsyncResult BeginDownloadPlants(string USDAZones, string SunsetZones, string PlantTypes, System.AsyncCallback callback, object asyncState);

        GarvoLio.OPD.LabelingSearchResponse[] EndDownloadPlants(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/DownloadPlantsByIds", ReplyAction="http://tempuri.org/IPlantSearchService/DownloadPlantsByIdsResponse")]
        GarvoLio.OPD.LabelingSearchResponse[] DownloadPlantsByIds(string Ids);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/DownloadPlantsByIds", ReplyAction="http://tempuri.org/IPlantSearchService/DownloadPlantsByIdsResponse")]
        System.IAsyncResult BeginDownloadPlantsByIds(string Ids, System.AsyncCallback callback, object asyncState);
        
        GarvoLio.OPD.LabelingSearchResponse[] EndDownloadPlantsByIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/DownloadPlantsByHortIds", ReplyAction="http://tempuri.org/IPlantSearchService/DownloadPlantsByHortIdsResponse")]
        GarvoLio.OPD.LabelingSearchResponse[] DownloadPlantsByHortIds(string Ids);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/DownloadPlantsByHortIds", ReplyAction="http://tempuri.org/IPlantSearchService/DownloadPlantsByHortIdsResponse")]
        System.IAsyncResult BeginDownloadPlantsByHortIds(string Ids, System.AsyncCallback callback, object asyncState);
        
        GarvoLio.OPD.LabelingSearchResponse[] EndDownloadPlantsByHortIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/DownloadPlantByHorticopiaId", ReplyAction="http://tempuri.org/IPlantSearchService/DownloadPlantByHorticopiaIdResponse")]
        GarvoLio.OPD.LabelingSearchResponse DownloadPlantByHorticopiaId(string Id);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/DownloadPlantByHorticopiaId", ReplyAction="http://tempuri.org/IPlantSearchService/DownloadPlantByHorticopiaIdResponse")]
        System.IAsyncResult BeginDownloadPlantByHorticopiaId(string Id, System.AsyncCallback callback, object asyncState);
        
        GarvoLio.OPD.LabelingSearchResponse EndDownloadPlantByHorticopiaId(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/DownloadQualifyingPlants", ReplyAction="http://tempuri.org/IPlantSearchService/DownloadQualifyingPlantsResponse")]
        GarvoLio.OPD.DownloadQualifyingPlantsResult[] DownloadQualifyingPlants(string USDAZones, string SunsetZones, string PlantTypes);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/DownloadQualifyingPlants", ReplyAction="http://tempuri.org/IPlantSearchService/DownloadQualifyingPlantsResponse")]
        System.IAsyncResult BeginDownloadQualifyingPlants(string USDAZones, string SunsetZones, string PlantTypes, System.AsyncCallback callback, object asyncState);
        
        GarvoLio.OPD.DownloadQualifyingPlantsResult[] EndDownloadQualifyingPlants(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/MatchPlant", ReplyAction="http://tempuri.org/IPlantSearchService/MatchPlantResponse")]
        GarvoLio.OPD.MatchPlantResult[] MatchPlant(string BotanicalName, string Genus, string Species, string Cultivar);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/MatchPlant", ReplyAction="http://tempuri.org/IPlantSearchService/MatchPlantResponse")]
        System.IAsyncResult BeginMatchPlant(string BotanicalName, string Genus, string Species, string Cultivar, System.AsyncCallback callback, object asyncState);
        
        GarvoLio.OPD.MatchPlantResult[] EndMatchPlant(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/MatchPlantSearch", ReplyAction="http://tempuri.org/IPlantSearchService/MatchPlantSearchResponse")]
        GarvoLio.OPD.MatchPlantResult[] MatchPlantSearch(string SearchString);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/MatchPlantSearch", ReplyAction="http://tempuri.org/IPlantSearchService/MatchPlantSearchResponse")]
        System.IAsyncResult BeginMatchPlantSearch(string SearchString, System.AsyncCallback callback, object asyncState);
        
        GarvoLio.OPD.MatchPlantResult[] EndMatchPlantSearch(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/GetDetails", ReplyAction="http://tempuri.org/IPlantSearchService/GetDetailsResponse")]
        GarvoLio.OPD.PlantDetail GetDetails(int plantId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/GetDetails", ReplyAction="http://tempuri.org/IPlantSearchService/GetDetailsResponse")]
        System.IAsyncResult BeginGetDetails(int plantId, System.AsyncCallback callback, object asyncState);
        
        GarvoLio.OPD.PlantDetail EndGetDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/GetDetailsByHorticopiaId", ReplyAction="http://tempuri.org/IPlantSearchService/GetDetailsByHorticopiaIdResponse")]
        GarvoLio.OPD.PlantDetail GetDetailsByHorticopiaId(string HorticopiaId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/GetDetailsByHorticopiaId", ReplyAction="http://tempuri.org/IPlantSearchService/GetDetailsByHorticopiaIdResponse")]
        System.IAsyncResult BeginGetDetailsByHorticopiaId(string HorticopiaId, System.AsyncCallback callback, object asyncState);
        
        GarvoLio.OPD.PlantDetail EndGetDetailsByHorticopiaId(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/GetPlantThumbnail", ReplyAction="http://tempuri.org/IPlantSearchService/GetPlantThumbnailResponse")]
        byte[] GetPlantThumbnail(string HorticopiaId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/GetPlantThumbnail", ReplyAction="http://tempuri.org/IPlantSearchService/GetPlantThumbnailResponse")]
        System.IAsyncResult BeginGetPlantThumbnail(string HorticopiaId, System.AsyncCallback callback, object asyncState);
        
        byte[] EndGetPlantThumbnail(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/GetFirstPlantImage", ReplyAction="http://tempuri.org/IPlantSearchService/GetFirstPlantImageResponse")]
        byte[] GetFirstPlantImage(string HorticopiaId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/GetFirstPlantImage", ReplyAction="http://tempuri.org/IPlantSearchService/GetFirstPlantImageResponse")]
        System.IAsyncResult BeginGetFirstPlantImage(string HorticopiaId, System.AsyncCallback callback, object asyncState);
        
        byte[] EndGetFirstPlantImage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/GetPlantImageById", ReplyAction="http://tempuri.org/IPlantSearchService/GetPlantImageByIdResponse")]
        byte[] GetPlantImageById(int id);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/GetPlantImageById", ReplyAction="http://tempuri.org/IPlantSearchService/GetPlantImageByIdResponse")]
        System.IAsyncResult BeginGetPlantImageById(int id, System.AsyncCallback callback, object asyncState);
        
        byte[] EndGetPlantImageById(System.IAsyncResult result);
    }
}
