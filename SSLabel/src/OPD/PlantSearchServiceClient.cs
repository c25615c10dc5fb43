namespace SSLabel.OPD
{
    /// <summary>
    /// Client of the Online Plant Database; the endpoint comes from the host program's configuration.
    /// </summary>
    public class PlantSearchServiceClient : System.ServiceModel.ClientBase<IPlantSearchService>
    {
        public PlantSearchServiceClient()
        {
        }

        public System.IAsyncResult BeginSearchLabeling(LabelingSearchRequest request, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginSearchLabeling(request, callback, asyncState);
        }

        public LabelingSearchResponse[] EndSearchLabeling(System.IAsyncResult result)
        {
            return Channel.EndSearchLabeling(result);
        }
    }
}
