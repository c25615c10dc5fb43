// Stand-in for the Online Plant Database (OPD) service: the server side of the contract the product's clients call.
namespace OpdService
{
    using System.ServiceModel;

    [ServiceContract(Name = "IPlantSearchService", Namespace = "http://tempuri.org/")]
    public interface IPlantSearchService
    {
        [OperationContract] SearchResponse[] Search(SearchRequest request);
        [OperationContract] PlantDetail GetDetails(int plantId);
        [OperationContract] PlantDetail GetDetailsByHorticopiaId(string HorticopiaId);
        [OperationContract] byte[] GetPlantImageById(int id);
        [OperationContract] MatchPlantResult[] MatchPlant(string BotanicalName, string Genus, string Species, string Cultivar);
        [OperationContract] MatchPlantResult[] MatchPlantSearch(string SearchString);
        [OperationContract] LabelingSearchResponse[] DownloadPlants(string USDAZones, string SunsetZones, string PlantTypes);
        [OperationContract] LabelingSearchResponse[] DownloadPlantsByHortIds(string Ids);
        [OperationContract] LabelingSearchResponse[] SearchLabeling(LabelingSearchRequest request);
    }
}
