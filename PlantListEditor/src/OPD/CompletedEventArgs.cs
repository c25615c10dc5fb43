namespace GarvoLio.OPD
{
    // The results of the client's *Async calls, one class per operation of PlantSearchServiceClient.

    public class SearchCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        /// <summary>
        /// Holds the operation's return value at index 0.
        /// </summary>
        private object[] results;

        /// <summary>
        /// results may be null when exception is set; Result checks the error before indexing.
        /// </summary>
        public SearchCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { this.results = results; }

        /// <summary>
        /// RaiseExceptionIfNecessary throws when the call failed or was cancelled, so Result is
        /// read only after checking Error and Cancelled. The cast throws if results[0] is of
        /// another type.
        /// </summary>
        public SearchResponse[] Result { get { base.RaiseExceptionIfNecessary(); return (SearchResponse[])this.results[0]; } }
    }

    public class SearchLabelingCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        public SearchLabelingCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { this.results = results; }

        /// <summary>
        /// This and the three download results below share the LabelingSearchResponse[] result
        /// type.
        /// </summary>
        public LabelingSearchResponse[] Result { get { base.RaiseExceptionIfNecessary(); return (LabelingSearchResponse[])this.results[0]; } }
    }

    public class DownloadPlantsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        public DownloadPlantsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { this.results = results; }

        public LabelingSearchResponse[] Result { get { base.RaiseExceptionIfNecessary(); return (LabelingSearchResponse[])this.results[0]; } }
    }

    public class DownloadPlantsByIdsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        public DownloadPlantsByIdsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { this.results = results; }

        public LabelingSearchResponse[] Result { get { base.RaiseExceptionIfNecessary(); return (LabelingSearchResponse[])this.results[0]; } }
    }

    public class DownloadPlantsByHortIdsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        public DownloadPlantsByHortIdsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { this.results = results; }

        public LabelingSearchResponse[] Result { get { base.RaiseExceptionIfNecessary(); return (LabelingSearchResponse[])this.results[0]; } }
    }

    public class DownloadPlantByHorticopiaIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        public DownloadPlantByHorticopiaIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { this.results = results; }

        /// <summary>
        /// A single LabelingSearchResponse, not an array, unlike the other download operations.
        /// </summary>
        public LabelingSearchResponse Result { get { base.RaiseExceptionIfNecessary(); return (LabelingSearchResponse)this.results[0]; } }
    }

    public class DownloadQualifyingPlantsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        public DownloadQualifyingPlantsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { this.results = results; }

        /// <summary>
        /// Result type is DownloadQualifyingPlantsResult[].
        /// </summary>
        public DownloadQualifyingPlantsResult[] Result { get { base.RaiseExceptionIfNecessary(); return (DownloadQualifyingPlantsResult[])this.results[0]; } }
    }

    public class MatchPlantCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        public MatchPlantCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { this.results = results; }

        /// <summary>
        /// MatchPlant and MatchPlantSearch both return MatchPlantResult[].
        /// </summary>
        public MatchPlantResult[] Result { get { base.RaiseExceptionIfNecessary(); return (MatchPlantResult[])this.results[0]; } }
    }

    public class MatchPlantSearchCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        public MatchPlantSearchCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { this.results = results; }

        public MatchPlantResult[] Result { get { base.RaiseExceptionIfNecessary(); return (MatchPlantResult[])this.results[0]; } }
    }

    public class GetDetailsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        public GetDetailsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { this.results = results; }

        /// <summary>
        /// Both detail operations return a single PlantDetail.
        /// </summary>
        public PlantDetail Result { get { base.RaiseExceptionIfNecessary(); return (PlantDetail)this.results[0]; } }
    }

    public class GetDetailsByHorticopiaIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        public GetDetailsByHorticopiaIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { this.results = results; }

        public PlantDetail Result { get { base.RaiseExceptionIfNecessary(); return (PlantDetail)this.results[0]; } }
    }

    public class GetPlantThumbnailCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        public GetPlantThumbnailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { this.results = results; }

        /// <summary>
        /// The three image operations return the image as a byte array, exactly as received.
        /// </summary>
        public byte[] Result { get { base.RaiseExceptionIfNecessary(); return (byte[])this.results[0]; } }
    }

    public class GetFirstPlantImageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        public GetFirstPlantImageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { this.results = results; }

        public byte[] Result { get { base.RaiseExceptionIfNecessary(); return (byte[])this.results[0]; } }
    }

    public class GetPlantImageByIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        public GetPlantImageByIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { this.results = results; }

        public byte[] Result { get { base.RaiseExceptionIfNecessary(); return (byte[])this.results[0]; } }
    }
}
