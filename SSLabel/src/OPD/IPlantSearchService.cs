/*
 * Declares the WCF contract that the plant search client calls through. It has one operation,
 * offered both as a blocking call and as a Begin/End asynchronous pair.
 */
namespace SSLabel.OPD
{
    /// <summary>
    /// The Online Plant Database operations the panel calls (client side of the service contract).
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="OPD.IPlantSearchService")]
    public interface IPlantSearchService
    {
        /// <summary>
        /// The asynchronous form below uses the same Action and ReplyAction, so both forms send the
        /// same message.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPlantSearchService/SearchLabeling", ReplyAction="http://tempuri.org/IPlantSearchService/SearchLabelingResponse")]
        LabelingSearchResponse[] SearchLabeling(SSLabel.OPD.LabelingSearchRequest request);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlantSearchService/SearchLabeling", ReplyAction="http://tempuri.org/IPlantSearchService/SearchLabelingResponse")]
        System.IAsyncResult BeginSearchLabeling(SSLabel.OPD.LabelingSearchRequest request, System.AsyncCallback callback, object asyncState);

        /// <summary>
        /// Each BeginSearchLabeling call must be finished by passing its IAsyncResult here, which
        /// returns the results or throws the call's fault.
        /// </summary>
        LabelingSearchResponse[] EndSearchLabeling(System.IAsyncResult result);
    }
}
