namespace PlantPictureFactory.OPD {
    
    
    /// <summary>
    /// Client of the Online Plant Database; the endpoint is read from the host process's config (OPD.IPlantSearchService).
    /// </summary>
    public class PlantSearchServiceClient : System.ServiceModel.ClientBase<IPlantSearchService> {
        
        public PlantSearchServiceClient() {
        }
        
        public LabelingSearchResponse[] SearchLabeling(LabelingSearchRequest request) {
            return base.Channel.SearchLabeling(request);
        }
        
        public byte[] GetFirstPlantImage(string HorticopiaId) {
            return base.Channel.GetFirstPlantImage(HorticopiaId);
        }
    }
}
