/*
 * Each method forwards its arguments to ClientBase's Channel proxy and returns its result
 * unchanged. Search uses the asynchronous Begin/End pattern: the IAsyncResult that BeginSearch
 * returns must later be passed to EndSearch, which gives back the results or rethrows any failure.
 */
namespace ImageInserter.OPD
{
    using System;
    using System.ServiceModel;

    /// <summary>
    /// Client of the Online Plant Database; the endpoint comes from the host program's config.
    /// </summary>
    public class PlantSearchServiceClient : ClientBase<IPlantSearchService>
    {
        public PlantSearchServiceClient() { }

        public IAsyncResult BeginSearch(SearchRequest request, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginSearch(request, callback, asyncState);
        }

        public SearchResponse[] EndSearch(IAsyncResult result)
        {
            return Channel.EndSearch(result);
        }

        public PlantDetail GetDetails(int plantId)
        {
            return Channel.GetDetails(plantId);
        }

        public PlantDetail GetDetailsByHorticopiaId(string HorticopiaId)
        {
            return Channel.GetDetailsByHorticopiaId(HorticopiaId);
        }

        public byte[] GetPlantImageById(int id)
        {
            return Channel.GetPlantImageById(id);
        }
    }
}
