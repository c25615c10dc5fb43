#pragma warning disable 1591

namespace ImageInserter.OPD {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="OPD.IPlantSearchService")]
    public interface IPlantSearchService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/Search", ReplyAction="http://tempuri.org/IPlantSearchService/SearchResponse")]
        SearchResponse[] Search(ImageInserter.OPD.SearchRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/Search", ReplyAction="http://tempuri.org/IPlantSearchService/SearchResponse")]
        System.IAsyncResult BeginSearch(ImageInserter.OPD.SearchRequest request, System.AsyncCallback callback, object asyncState);
        
        SearchResponse[] EndSearch(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/SearchLabeling", ReplyAction="http://tempuri.org/IPlantSearchService/SearchLabelingResponse")]
        LabelingSearchResponse[] SearchLabeling(ImageInserter.OPD.LabelingSearchRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/SearchLabeling", ReplyAction="http://tempuri.org/IPlantSearchService/SearchLabelingResponse")]
        System.IAsyncResult BeginSearchLabeling(ImageInserter.OPD.LabelingSearchRequest request, System.AsyncCallback callback, object asyncState);
        
        LabelingSearchResponse[] EndSearchLabeling(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/DownloadPlants", ReplyAction="http://tempuri.org/IPlantSearchService/DownloadPlantsResponse")]
        LabelingSearchResponse[] DownloadPlants(string USDAZones, string SunsetZones, string PlantTypes);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/DownloadPlants", ReplyAction="http://tempuri.org/IPlantSearchService/DownloadPlantsResponse")]
        System.IAsyncResult BeginDownloadPlants(string USDAZones, string SunsetZones, string PlantTypes, System.AsyncCallback callback, object asyncState);
        
        LabelingSearchResponse[] EndDownloadPlants(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/DownloadPlantsByIds", ReplyAction="http://tempuri.org/IPlantSearchService/DownloadPlantsByIdsResponse")]
        LabelingSearchResponse[] DownloadPlantsByIds(string Ids);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/DownloadPlantsByIds", ReplyAction="http://tempuri.org/IPlantSearchService/DownloadPlantsByIdsResponse")]
        System.IAsyncResult BeginDownloadPlantsByIds(string Ids, System.AsyncCallback callback, object asyncState);
        
        LabelingSearchResponse[] EndDownloadPlantsByIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/DownloadQualifyingPlants", ReplyAction="http://tempuri.org/IPlantSearchService/DownloadQualifyingPlantsResponse")]
        DownloadQualifyingPlantsResult[] DownloadQualifyingPlants(string USDAZones, string SunsetZones, string PlantTypes);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/DownloadQualifyingPlants", ReplyAction="http://tempuri.org/IPlantSearchService/DownloadQualifyingPlantsResponse")]
        System.IAsyncResult BeginDownloadQualifyingPlants(string USDAZones, string SunsetZones, string PlantTypes, System.AsyncCallback callback, object asyncState);
        
        DownloadQualifyingPlantsResult[] EndDownloadQualifyingPlants(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/MatchPlant", ReplyAction="http://tempuri.org/IPlantSearchService/MatchPlantResponse")]
        MatchPlantResult[] MatchPlant(string BotanicalName, string Genus, string Species, string Cultivar);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/MatchPlant", ReplyAction="http://tempuri.org/IPlantSearchService/MatchPlantResponse")]
        System.IAsyncResult BeginMatchPlant(string BotanicalName, string Genus, string Species, string Cultivar, System.AsyncCallback callback, object asyncState);
        
        MatchPlantResult[] EndMatchPlant(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/MatchPlantSearch", ReplyAction="http://tempuri.org/IPlantSearchService/MatchPlantSearchResponse")]
        MatchPlantResult[] MatchPlantSearch(string SearchString);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/MatchPlantSearch", ReplyAction="http://tempuri.org/IPlantSearchService/MatchPlantSearchResponse")]
        System.IAsyncResult BeginMatchPlantSearch(string SearchString, System.AsyncCallback callback, object asyncState);
        
        MatchPlantResult[] EndMatchPlantSearch(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/GetDetails", ReplyAction="http://tempuri.org/IPlantSearchService/GetDetailsResponse")]
        PlantDetail GetDetails(int plantId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/GetDetails", ReplyAction="http://tempuri.org/IPlantSearchService/GetDetailsResponse")]
        System.IAsyncResult BeginGetDetails(int plantId, System.AsyncCallback callback, object asyncState);
        
        PlantDetail EndGetDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/GetDetailsByHorticopiaId", ReplyAction="http://tempuri.org/IPlantSearchService/GetDetailsByHorticopiaIdResponse")]
        PlantDetail GetDetailsByHorticopiaId(string HorticopiaId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/GetDetailsByHorticopiaId", ReplyAction="http://tempuri.org/IPlantSearchService/GetDetailsByHorticopiaIdResponse")]
        System.IAsyncResult BeginGetDetailsByHorticopiaId(string HorticopiaId, System.AsyncCallback callback, object asyncState);
        
        PlantDetail EndGetDetailsByHorticopiaId(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/GetPlantThumbnail", ReplyAction="http://tempuri.org/IPlantSearchService/GetPlantThumbnailResponse")]
        byte[] GetPlantThumbnail(string DalviriaId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/GetPlantThumbnail", ReplyAction="http://tempuri.org/IPlantSearchService/GetPlantThumbnailResponse")]
        System.IAsyncResult BeginGetPlantThumbnail(string DalviriaId, System.AsyncCallback callback, object asyncState);
        
        byte[] EndGetPlantThumbnail(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/GetFirstPlantImage", ReplyAction="http://tempuri.org/IPlantSearchService/GetFirstPlantImageResponse")]
        byte[] GetFirstPlantImage(string DalviriaId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/GetFirstPlantImage", ReplyAction="http://tempuri.org/IPlantSearchService/GetFirstPlantImageResponse")]
        System.IAsyncResult BeginGetFirstPlantImage(string DalviriaId, System.AsyncCallback callback, object asyncState);
        
        byte[] EndGetFirstPlantImage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/GetPlantImageById", ReplyAction="http://tempuri.org/IPlantSearchService/GetPlantImageByIdResponse")]
        byte[] GetPlantImageById(int id);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/GetPlantImageById", ReplyAction="http://tempuri.org/IPlantSearchService/GetPlantImageByIdResponse")]
        System.IAsyncResult BeginGetPlantImageById(int id, System.AsyncCallback callback, object asyncState);
        
        byte[] EndGetPlantImageById(System.IAsyncResult result);
    }
}
