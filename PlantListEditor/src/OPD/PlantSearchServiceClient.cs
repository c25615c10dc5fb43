namespace GarvoLio.OPD {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PlantSearchServiceClient : System.ServiceModel.ClientBase<IPlantSearchService>, IPlantSearchService {
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate onBeginSearchDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate onEndSearchDelegate;
        
        private System.Threading.SendOrPostCallback onSearchCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate onBeginSearchLabelingDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate onEndSearchLabelingDelegate;
        
        private System.Threading.SendOrPostCallback onSearchLabelingCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate onBeginDownloadPlantsDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate onEndDownloadPlantsDelegate;
        
        private System.Threading.SendOrPostCallback onDownloadPlantsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate onBeginDownloadPlantsByIdsDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate onEndDownloadPlantsByIdsDelegate;
        
        private System.Threading.SendOrPostCallback onDownloadPlantsByIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate onBeginDownloadPlantsByHortIdsDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate onEndDownloadPlantsByHortIdsDelegate;
        
        private System.Threading.SendOrPostCallback onDownloadPlantsByHortIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate onBeginDownloadPlantByHorticopiaIdDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate onEndDownloadPlantByHorticopiaIdDelegate;
        
        private System.Threading.SendOrPostCallback onDownloadPlantByHorticopiaIdCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate onBeginDownloadQualifyingPlantsDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate onEndDownloadQualifyingPlantsDelegate;
        
        private System.Threading.SendOrPostCallback onDownloadQualifyingPlantsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate onBeginMatchPlantDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate onEndMatchPlantDelegate;
        
        private System.Threading.SendOrPostCallback onMatchPlantCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate onBeginMatchPlantSearchDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate onEndMatchPlantSearchDelegate;
        
        private System.Threading.SendOrPostCallback onMatchPlantSearchCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate onBeginGetDetailsDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate onEndGetDetailsDelegate;
        
        private System.Threading.SendOrPostCallback onGetDetailsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate onBeginGetDetailsByHorticopiaIdDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate onEndGetDetailsByHorticopiaIdDelegate;
        
        private System.Threading.SendOrPostCallback onGetDetailsByHorticopiaIdCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate onBeginGetPlantThumbnailDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate onEndGetPlantThumbnailDelegate;
        
        private System.Threading.SendOrPostCallback onGetPlantThumbnailCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate onBeginGetFirstPlantImageDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate onEndGetFirstPlantImageDelegate;
        
        private System.Threading.SendOrPostCallback onGetFirstPlantImageCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate onBeginGetPlantImageByIdDelegate;
        
        private System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate onEndGetPlantImageByIdDelegate;
        
        private System.Threading.SendOrPostCallback onGetPlantImageByIdCompletedDelegate;
        
        public PlantSearchServiceClient() {
        }
        
        public PlantSearchServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PlantSearchServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PlantSearchServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PlantSearchServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<SearchCompletedEventArgs> SearchCompleted;
        
        public event System.EventHandler<SearchLabelingCompletedEventArgs> SearchLabelingCompleted;
        
        public event System.EventHandler<DownloadPlantsCompletedEventArgs> DownloadPlantsCompleted;
        
        public event System.EventHandler<DownloadPlantsByIdsCompletedEventArgs> DownloadPlantsByIdsCompleted;
        
        public event System.EventHandler<DownloadPlantsByHortIdsCompletedEventArgs> DownloadPlantsByHortIdsCompleted;
        
        public event System.EventHandler<DownloadPlantByHorticopiaIdCompletedEventArgs> DownloadPlantByHorticopiaIdCompleted;
        
        public event System.EventHandler<DownloadQualifyingPlantsCompletedEventArgs> DownloadQualifyingPlantsCompleted;
        
        public event System.EventHandler<MatchPlantCompletedEventArgs> MatchPlantCompleted;
        
        public event System.EventHandler<MatchPlantSearchCompletedEventArgs> MatchPlantSearchCompleted;
        
        public event System.EventHandler<GetDetailsCompletedEventArgs> GetDetailsCompleted;
        
        public event System.EventHandler<GetDetailsByHorticopiaIdCompletedEventArgs> GetDetailsByHorticopiaIdCompleted;
        
        public event System.EventHandler<GetPlantThumbnailCompletedEventArgs> GetPlantThumbnailCompleted;
        
        public event System.EventHandler<GetFirstPlantImageCompletedEventArgs> GetFirstPlantImageCompleted;
        
        public event System.EventHandler<GetPlantImageByIdCompletedEventArgs> GetPlantImageByIdCompleted;
        
        public SearchResponse[] Search(SearchRequest request) {
            return base.Channel.Search(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSearch(SearchRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSearch(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SearchResponse[] EndSearch(System.IAsyncResult result) {
            return base.Channel.EndSearch(result);
        }
        
        private System.IAsyncResult OnBeginSearch(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SearchRequest request = ((SearchRequest)(inValues[0]));
            return this.BeginSearch(request, callback, asyncState);
        }
        
        private object[] OnEndSearch(System.IAsyncResult result) {
            SearchResponse[] retVal = this.EndSearch(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSearchCompleted(object state) {
            if ((this.SearchCompleted != null)) {
                System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs)(state));
                this.SearchCompleted(this, new SearchCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SearchAsync(SearchRequest request) {
            this.SearchAsync(request, null);
        }
        
        public void SearchAsync(SearchRequest request, object userState) {
            if ((this.onBeginSearchDelegate == null)) {
                this.onBeginSearchDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate(this.OnBeginSearch);
            }
            if ((this.onEndSearchDelegate == null)) {
                this.onEndSearchDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate(this.OnEndSearch);
            }
            if ((this.onSearchCompletedDelegate == null)) {
                this.onSearchCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSearchCompleted);
            }
            base.InvokeAsync(this.onBeginSearchDelegate, new object[] {
                        request}, this.onEndSearchDelegate, this.onSearchCompletedDelegate, userState);
        }
        
        public LabelingSearchResponse[] SearchLabeling(LabelingSearchRequest request) {
            return base.Channel.SearchLabeling(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSearchLabeling(LabelingSearchRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSearchLabeling(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LabelingSearchResponse[] EndSearchLabeling(System.IAsyncResult result) {
            return base.Channel.EndSearchLabeling(result);
        }
        
        private System.IAsyncResult OnBeginSearchLabeling(object[] inValues, System.AsyncCallback callback, object asyncState) {
            LabelingSearchRequest request = ((LabelingSearchRequest)(inValues[0]));
            return this.BeginSearchLabeling(request, callback, asyncState);
        }
        
        private object[] OnEndSearchLabeling(System.IAsyncResult result) {
            LabelingSearchResponse[] retVal = this.EndSearchLabeling(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSearchLabelingCompleted(object state) {
            if ((this.SearchLabelingCompleted != null)) {
                System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs)(state));
                this.SearchLabelingCompleted(this, new SearchLabelingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SearchLabelingAsync(LabelingSearchRequest request) {
            this.SearchLabelingAsync(request, null);
        }
        
        public void SearchLabelingAsync(LabelingSearchRequest request, object userState) {
            if ((this.onBeginSearchLabelingDelegate == null)) {
                this.onBeginSearchLabelingDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate(this.OnBeginSearchLabeling);
            }
            if ((this.onEndSearchLabelingDelegate == null)) {
                this.onEndSearchLabelingDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate(this.OnEndSearchLabeling);
            }
            if ((this.onSearchLabelingCompletedDelegate == null)) {
                this.onSearchLabelingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSearchLabelingCompleted);
            }
            base.InvokeAsync(this.onBeginSearchLabelingDelegate, new object[] {
                        request}, this.onEndSearchLabelingDelegate, this.onSearchLabelingCompletedDelegate, userState);
        }
        
        public LabelingSearchResponse[] DownloadPlants(string USDAZones, string SunsetZones, string PlantTypes) {
            return base.Channel.DownloadPlants(USDAZones, SunsetZones, PlantTypes);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDownloadPlants(string USDAZones, string SunsetZones, string PlantTypes, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDownloadPlants(USDAZones, SunsetZones, PlantTypes, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LabelingSearchResponse[] EndDownloadPlants(System.IAsyncResult result) {
            return base.Channel.EndDownloadPlants(result);
        }
        
        private System.IAsyncResult OnBeginDownloadPlants(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string USDAZones = ((string)(inValues[0]));
            string SunsetZones = ((string)(inValues[1]));
            string PlantTypes = ((string)(inValues[2]));
            return this.BeginDownloadPlants(USDAZones, SunsetZones, PlantTypes, callback, asyncState);
        }
        
        private object[] OnEndDownloadPlants(System.IAsyncResult result) {
            LabelingSearchResponse[] retVal = this.EndDownloadPlants(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDownloadPlantsCompleted(object state) {
            if ((this.DownloadPlantsCompleted != null)) {
                System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs)(state));
                this.DownloadPlantsCompleted(this, new DownloadPlantsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DownloadPlantsAsync(string USDAZones, string SunsetZones, string PlantTypes) {
            this.DownloadPlantsAsync(USDAZones, SunsetZones, PlantTypes, null);
        }
        
        public void DownloadPlantsAsync(string USDAZones, string SunsetZones, string PlantTypes, object userState) {
            if ((this.onBeginDownloadPlantsDelegate == null)) {
                this.onBeginDownloadPlantsDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate(this.OnBeginDownloadPlants);
            }
            if ((this.onEndDownloadPlantsDelegate == null)) {
                this.onEndDownloadPlantsDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate(this.OnEndDownloadPlants);
            }
            if ((this.onDownloadPlantsCompletedDelegate == null)) {
                this.onDownloadPlantsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDownloadPlantsCompleted);
            }
            base.InvokeAsync(this.onBeginDownloadPlantsDelegate, new object[] {
                        USDAZones,
                        SunsetZones,
                        PlantTypes}, this.onEndDownloadPlantsDelegate, this.onDownloadPlantsCompletedDelegate, userState);
        }
        
        public LabelingSearchResponse[] DownloadPlantsByIds(string Ids) {
            return base.Channel.DownloadPlantsByIds(Ids);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDownloadPlantsByIds(string Ids, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDownloadPlantsByIds(Ids, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LabelingSearchResponse[] EndDownloadPlantsByIds(System.IAsyncResult result) {
            return base.Channel.EndDownloadPlantsByIds(result);
        }
        
        private System.IAsyncResult OnBeginDownloadPlantsByIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Ids = ((string)(inValues[0]));
            return this.BeginDownloadPlantsByIds(Ids, callback, asyncState);
        }
        
        private object[] OnEndDownloadPlantsByIds(System.IAsyncResult result) {
            LabelingSearchResponse[] retVal = this.EndDownloadPlantsByIds(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDownloadPlantsByIdsCompleted(object state) {
            if ((this.DownloadPlantsByIdsCompleted != null)) {
                System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs)(state));
                this.DownloadPlantsByIdsCompleted(this, new DownloadPlantsByIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DownloadPlantsByIdsAsync(string Ids) {
            this.DownloadPlantsByIdsAsync(Ids, null);
        }
        
        public void DownloadPlantsByIdsAsync(string Ids, object userState) {
            if ((this.onBeginDownloadPlantsByIdsDelegate == null)) {
                this.onBeginDownloadPlantsByIdsDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate(this.OnBeginDownloadPlantsByIds);
            }
            if ((this.onEndDownloadPlantsByIdsDelegate == null)) {
                this.onEndDownloadPlantsByIdsDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate(this.OnEndDownloadPlantsByIds);
            }
            if ((this.onDownloadPlantsByIdsCompletedDelegate == null)) {
                this.onDownloadPlantsByIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDownloadPlantsByIdsCompleted);
            }
            base.InvokeAsync(this.onBeginDownloadPlantsByIdsDelegate, new object[] {
                        Ids}, this.onEndDownloadPlantsByIdsDelegate, this.onDownloadPlantsByIdsCompletedDelegate, userState);
        }
        
        public LabelingSearchResponse[] DownloadPlantsByHortIds(string Ids) {
            return base.Channel.DownloadPlantsByHortIds(Ids);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDownloadPlantsByHortIds(string Ids, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDownloadPlantsByHortIds(Ids, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LabelingSearchResponse[] EndDownloadPlantsByHortIds(System.IAsyncResult result) {
            return base.Channel.EndDownloadPlantsByHortIds(result);
        }
        
        private System.IAsyncResult OnBeginDownloadPlantsByHortIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Ids = ((string)(inValues[0]));
            return this.BeginDownloadPlantsByHortIds(Ids, callback, asyncState);
        }
        
        private object[] OnEndDownloadPlantsByHortIds(System.IAsyncResult result) {
            LabelingSearchResponse[] retVal = this.EndDownloadPlantsByHortIds(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDownloadPlantsByHortIdsCompleted(object state) {
            if ((this.DownloadPlantsByHortIdsCompleted != null)) {
                System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs)(state));
                this.DownloadPlantsByHortIdsCompleted(this, new DownloadPlantsByHortIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DownloadPlantsByHortIdsAsync(string Ids) {
            this.DownloadPlantsByHortIdsAsync(Ids, null);
        }
        
        public void DownloadPlantsByHortIdsAsync(string Ids, object userState) {
            if ((this.onBeginDownloadPlantsByHortIdsDelegate == null)) {
                this.onBeginDownloadPlantsByHortIdsDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate(this.OnBeginDownloadPlantsByHortIds);
            }
            if ((this.onEndDownloadPlantsByHortIdsDelegate == null)) {
                this.onEndDownloadPlantsByHortIdsDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate(this.OnEndDownloadPlantsByHortIds);
            }
            if ((this.onDownloadPlantsByHortIdsCompletedDelegate == null)) {
                this.onDownloadPlantsByHortIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDownloadPlantsByHortIdsCompleted);
            }
            base.InvokeAsync(this.onBeginDownloadPlantsByHortIdsDelegate, new object[] {
                        Ids}, this.onEndDownloadPlantsByHortIdsDelegate, this.onDownloadPlantsByHortIdsCompletedDelegate, userState);
        }
        
        public LabelingSearchResponse DownloadPlantByHorticopiaId(string Id) {
            return base.Channel.DownloadPlantByHorticopiaId(Id);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDownloadPlantByHorticopiaId(string Id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDownloadPlantByHorticopiaId(Id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LabelingSearchResponse EndDownloadPlantByHorticopiaId(System.IAsyncResult result) {
            return base.Channel.EndDownloadPlantByHorticopiaId(result);
        }
        
        private System.IAsyncResult OnBeginDownloadPlantByHorticopiaId(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Id = ((string)(inValues[0]));
            return this.BeginDownloadPlantByHorticopiaId(Id, callback, asyncState);
        }
        
        private object[] OnEndDownloadPlantByHorticopiaId(System.IAsyncResult result) {
            LabelingSearchResponse retVal = this.EndDownloadPlantByHorticopiaId(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDownloadPlantByHorticopiaIdCompleted(object state) {
            if ((this.DownloadPlantByHorticopiaIdCompleted != null)) {
                System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs)(state));
                this.DownloadPlantByHorticopiaIdCompleted(this, new DownloadPlantByHorticopiaIdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DownloadPlantByHorticopiaIdAsync(string Id) {
            this.DownloadPlantByHorticopiaIdAsync(Id, null);
        }
        
        public void DownloadPlantByHorticopiaIdAsync(string Id, object userState) {
            if ((this.onBeginDownloadPlantByHorticopiaIdDelegate == null)) {
                this.onBeginDownloadPlantByHorticopiaIdDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate(this.OnBeginDownloadPlantByHorticopiaId);
            }
            if ((this.onEndDownloadPlantByHorticopiaIdDelegate == null)) {
                this.onEndDownloadPlantByHorticopiaIdDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate(this.OnEndDownloadPlantByHorticopiaId);
            }
            if ((this.onDownloadPlantByHorticopiaIdCompletedDelegate == null)) {
                this.onDownloadPlantByHorticopiaIdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDownloadPlantByHorticopiaIdCompleted);
            }
            base.InvokeAsync(this.onBeginDownloadPlantByHorticopiaIdDelegate, new object[] {
                        Id}, this.onEndDownloadPlantByHorticopiaIdDelegate, this.onDownloadPlantByHorticopiaIdCompletedDelegate, userState);
        }
        
        public DownloadQualifyingPlantsResult[] DownloadQualifyingPlants(string USDAZones, string SunsetZones, string PlantTypes) {
            return base.Channel.DownloadQualifyingPlants(USDAZones, SunsetZones, PlantTypes);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDownloadQualifyingPlants(string USDAZones, string SunsetZones, string PlantTypes, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDownloadQualifyingPlants(USDAZones, SunsetZones, PlantTypes, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DownloadQualifyingPlantsResult[] EndDownloadQualifyingPlants(System.IAsyncResult result) {
            return base.Channel.EndDownloadQualifyingPlants(result);
        }
        
        private System.IAsyncResult OnBeginDownloadQualifyingPlants(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string USDAZones = ((string)(inValues[0]));
            string SunsetZones = ((string)(inValues[1]));
            string PlantTypes = ((string)(inValues[2]));
            return this.BeginDownloadQualifyingPlants(USDAZones, SunsetZones, PlantTypes, callback, asyncState);
        }
        
        private object[] OnEndDownloadQualifyingPlants(System.IAsyncResult result) {
            DownloadQualifyingPlantsResult[] retVal = this.EndDownloadQualifyingPlants(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDownloadQualifyingPlantsCompleted(object state) {
            if ((this.DownloadQualifyingPlantsCompleted != null)) {
                System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs)(state));
                this.DownloadQualifyingPlantsCompleted(this, new DownloadQualifyingPlantsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DownloadQualifyingPlantsAsync(string USDAZones, string SunsetZones, string PlantTypes) {
            this.DownloadQualifyingPlantsAsync(USDAZones, SunsetZones, PlantTypes, null);
        }
        
        public void DownloadQualifyingPlantsAsync(string USDAZones, string SunsetZones, string PlantTypes, object userState) {
            if ((this.onBeginDownloadQualifyingPlantsDelegate == null)) {
                this.onBeginDownloadQualifyingPlantsDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate(this.OnBeginDownloadQualifyingPlants);
            }
            if ((this.onEndDownloadQualifyingPlantsDelegate == null)) {
                this.onEndDownloadQualifyingPlantsDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate(this.OnEndDownloadQualifyingPlants);
            }
            if ((this.onDownloadQualifyingPlantsCompletedDelegate == null)) {
                this.onDownloadQualifyingPlantsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDownloadQualifyingPlantsCompleted);
            }
            base.InvokeAsync(this.onBeginDownloadQualifyingPlantsDelegate, new object[] {
                        USDAZones,
                        SunsetZones,
                        PlantTypes}, this.onEndDownloadQualifyingPlantsDelegate, this.onDownloadQualifyingPlantsCompletedDelegate, userState);
        }
        
        public MatchPlantResult[] MatchPlant(string BotanicalName, string Genus, string Species, string Cultivar) {
            return base.Channel.MatchPlant(BotanicalName, Genus, Species, Cultivar);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginMatchPlant(string BotanicalName, string Genus, string Species, string Cultivar, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginMatchPlant(BotanicalName, Genus, Species, Cultivar, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MatchPlantResult[] EndMatchPlant(System.IAsyncResult result) {
            return base.Channel.EndMatchPlant(result);
        }
        
        private System.IAsyncResult OnBeginMatchPlant(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string BotanicalName = ((string)(inValues[0]));
            string Genus = ((string)(inValues[1]));
            string Species = ((string)(inValues[2]));
            string Cultivar = ((string)(inValues[3]));
            return this.BeginMatchPlant(BotanicalName, Genus, Species, Cultivar, callback, asyncState);
        }
        
        private object[] OnEndMatchPlant(System.IAsyncResult result) {
            MatchPlantResult[] retVal = this.EndMatchPlant(result);
            return new object[] {
                    retVal};
        }
        
        private void OnMatchPlantCompleted(object state) {
            if ((this.MatchPlantCompleted != null)) {
                System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs)(state));
                this.MatchPlantCompleted(this, new MatchPlantCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void MatchPlantAsync(string BotanicalName, string Genus, string Species, string Cultivar) {
            this.MatchPlantAsync(BotanicalName, Genus, Species, Cultivar, null);
        }
        
        public void MatchPlantAsync(string BotanicalName, string Genus, string Species, string Cultivar, object userState) {
            if ((this.onBeginMatchPlantDelegate == null)) {
                this.onBeginMatchPlantDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate(this.OnBeginMatchPlant);
            }
            if ((this.onEndMatchPlantDelegate == null)) {
                this.onEndMatchPlantDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate(this.OnEndMatchPlant);
            }
            if ((this.onMatchPlantCompletedDelegate == null)) {
                this.onMatchPlantCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMatchPlantCompleted);
            }
            base.InvokeAsync(this.onBeginMatchPlantDelegate, new object[] {
                        BotanicalName,
                        Genus,
                        Species,
                        Cultivar}, this.onEndMatchPlantDelegate, this.onMatchPlantCompletedDelegate, userState);
        }
        
        public MatchPlantResult[] MatchPlantSearch(string SearchString) {
            return base.Channel.MatchPlantSearch(SearchString);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginMatchPlantSearch(string SearchString, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginMatchPlantSearch(SearchString, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MatchPlantResult[] EndMatchPlantSearch(System.IAsyncResult result) {
            return base.Channel.EndMatchPlantSearch(result);
        }
        
        private System.IAsyncResult OnBeginMatchPlantSearch(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string SearchString = ((string)(inValues[0]));
            return this.BeginMatchPlantSearch(SearchString, callback, asyncState);
        }
        
        private object[] OnEndMatchPlantSearch(System.IAsyncResult result) {
            MatchPlantResult[] retVal = this.EndMatchPlantSearch(result);
            return new object[] {
                    retVal};
        }
        
        private void OnMatchPlantSearchCompleted(object state) {
            if ((this.MatchPlantSearchCompleted != null)) {
                System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs)(state));
                this.MatchPlantSearchCompleted(this, new MatchPlantSearchCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void MatchPlantSearchAsync(string SearchString) {
            this.MatchPlantSearchAsync(SearchString, null);
        }
        
        public void MatchPlantSearchAsync(string SearchString, object userState) {
            if ((this.onBeginMatchPlantSearchDelegate == null)) {
                this.onBeginMatchPlantSearchDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate(this.OnBeginMatchPlantSearch);
            }
            if ((this.onEndMatchPlantSearchDelegate == null)) {
                this.onEndMatchPlantSearchDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate(this.OnEndMatchPlantSearch);
            }
            if ((this.onMatchPlantSearchCompletedDelegate == null)) {
                this.onMatchPlantSearchCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMatchPlantSearchCompleted);
            }
            base.InvokeAsync(this.onBeginMatchPlantSearchDelegate, new object[] {
                        SearchString}, this.onEndMatchPlantSearchDelegate, this.onMatchPlantSearchCompletedDelegate, userState);
        }
        
        public PlantDetail GetDetails(int plantId) {
            return base.Channel.GetDetails(plantId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDetails(int plantId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDetails(plantId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PlantDetail EndGetDetails(System.IAsyncResult result) {
            return base.Channel.EndGetDetails(result);
        }
        
        private System.IAsyncResult OnBeginGetDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int plantId = ((int)(inValues[0]));
            return this.BeginGetDetails(plantId, callback, asyncState);
        }
        
        private object[] OnEndGetDetails(System.IAsyncResult result) {
            PlantDetail retVal = this.EndGetDetails(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDetailsCompleted(object state) {
            if ((this.GetDetailsCompleted != null)) {
                System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDetailsCompleted(this, new GetDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDetailsAsync(int plantId) {
            this.GetDetailsAsync(plantId, null);
        }
        
        public void GetDetailsAsync(int plantId, object userState) {
            if ((this.onBeginGetDetailsDelegate == null)) {
                this.onBeginGetDetailsDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate(this.OnBeginGetDetails);
            }
            if ((this.onEndGetDetailsDelegate == null)) {
                this.onEndGetDetailsDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate(this.OnEndGetDetails);
            }
            if ((this.onGetDetailsCompletedDelegate == null)) {
                this.onGetDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDetailsCompleted);
            }
            base.InvokeAsync(this.onBeginGetDetailsDelegate, new object[] {
                        plantId}, this.onEndGetDetailsDelegate, this.onGetDetailsCompletedDelegate, userState);
        }
        
        public PlantDetail GetDetailsByHorticopiaId(string HorticopiaId) {
            return base.Channel.GetDetailsByHorticopiaId(HorticopiaId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDetailsByHorticopiaId(string HorticopiaId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDetailsByHorticopiaId(HorticopiaId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PlantDetail EndGetDetailsByHorticopiaId(System.IAsyncResult result) {
            return base.Channel.EndGetDetailsByHorticopiaId(result);
        }
        
        private System.IAsyncResult OnBeginGetDetailsByHorticopiaId(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string HorticopiaId = ((string)(inValues[0]));
            return this.BeginGetDetailsByHorticopiaId(HorticopiaId, callback, asyncState);
        }
        
        private object[] OnEndGetDetailsByHorticopiaId(System.IAsyncResult result) {
            PlantDetail retVal = this.EndGetDetailsByHorticopiaId(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDetailsByHorticopiaIdCompleted(object state) {
            if ((this.GetDetailsByHorticopiaIdCompleted != null)) {
                System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDetailsByHorticopiaIdCompleted(this, new GetDetailsByHorticopiaIdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDetailsByHorticopiaIdAsync(string HorticopiaId) {
            this.GetDetailsByHorticopiaIdAsync(HorticopiaId, null);
        }
        
        public void GetDetailsByHorticopiaIdAsync(string HorticopiaId, object userState) {
            if ((this.onBeginGetDetailsByHorticopiaIdDelegate == null)) {
                this.onBeginGetDetailsByHorticopiaIdDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate(this.OnBeginGetDetailsByHorticopiaId);
            }
            if ((this.onEndGetDetailsByHorticopiaIdDelegate == null)) {
                this.onEndGetDetailsByHorticopiaIdDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate(this.OnEndGetDetailsByHorticopiaId);
            }
            if ((this.onGetDetailsByHorticopiaIdCompletedDelegate == null)) {
                this.onGetDetailsByHorticopiaIdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDetailsByHorticopiaIdCompleted);
            }
            base.InvokeAsync(this.onBeginGetDetailsByHorticopiaIdDelegate, new object[] {
                        HorticopiaId}, this.onEndGetDetailsByHorticopiaIdDelegate, this.onGetDetailsByHorticopiaIdCompletedDelegate, userState);
        }
        
        public byte[] GetPlantThumbnail(string HorticopiaId) {
            return base.Channel.GetPlantThumbnail(HorticopiaId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPlantThumbnail(string HorticopiaId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPlantThumbnail(HorticopiaId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public byte[] EndGetPlantThumbnail(System.IAsyncResult result) {
            return base.Channel.EndGetPlantThumbnail(result);
        }
        
        private System.IAsyncResult OnBeginGetPlantThumbnail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string HorticopiaId = ((string)(inValues[0]));
            return this.BeginGetPlantThumbnail(HorticopiaId, callback, asyncState);
        }
        
        private object[] OnEndGetPlantThumbnail(System.IAsyncResult result) {
            byte[] retVal = this.EndGetPlantThumbnail(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetPlantThumbnailCompleted(object state) {
            if ((this.GetPlantThumbnailCompleted != null)) {
                System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPlantThumbnailCompleted(this, new GetPlantThumbnailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPlantThumbnailAsync(string HorticopiaId) {
            this.GetPlantThumbnailAsync(HorticopiaId, null);
        }
        
        public void GetPlantThumbnailAsync(string HorticopiaId, object userState) {
            if ((this.onBeginGetPlantThumbnailDelegate == null)) {
                this.onBeginGetPlantThumbnailDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate(this.OnBeginGetPlantThumbnail);
            }
            if ((this.onEndGetPlantThumbnailDelegate == null)) {
                this.onEndGetPlantThumbnailDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate(this.OnEndGetPlantThumbnail);
            }
            if ((this.onGetPlantThumbnailCompletedDelegate == null)) {
                this.onGetPlantThumbnailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPlantThumbnailCompleted);
            }
            base.InvokeAsync(this.onBeginGetPlantThumbnailDelegate, new object[] {
                        HorticopiaId}, this.onEndGetPlantThumbnailDelegate, this.onGetPlantThumbnailCompletedDelegate, userState);
        }
        
        public byte[] GetFirstPlantImage(string HorticopiaId) {
            return base.Channel.GetFirstPlantImage(HorticopiaId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFirstPlantImage(string HorticopiaId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFirstPlantImage(HorticopiaId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public byte[] EndGetFirstPlantImage(System.IAsyncResult result) {
            return base.Channel.EndGetFirstPlantImage(result);
        }
        
        private System.IAsyncResult OnBeginGetFirstPlantImage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string HorticopiaId = ((string)(inValues[0]));
            return this.BeginGetFirstPlantImage(HorticopiaId, callback, asyncState);
        }
        
        private object[] OnEndGetFirstPlantImage(System.IAsyncResult result) {
            byte[] retVal = this.EndGetFirstPlantImage(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetFirstPlantImageCompleted(object state) {
            if ((this.GetFirstPlantImageCompleted != null)) {
                System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFirstPlantImageCompleted(this, new GetFirstPlantImageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetFirstPlantImageAsync(string HorticopiaId) {
            this.GetFirstPlantImageAsync(HorticopiaId, null);
        }
        
        public void GetFirstPlantImageAsync(string HorticopiaId, object userState) {
            if ((this.onBeginGetFirstPlantImageDelegate == null)) {
                this.onBeginGetFirstPlantImageDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate(this.OnBeginGetFirstPlantImage);
            }
            if ((this.onEndGetFirstPlantImageDelegate == null)) {
                this.onEndGetFirstPlantImageDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate(this.OnEndGetFirstPlantImage);
            }
            if ((this.onGetFirstPlantImageCompletedDelegate == null)) {
                this.onGetFirstPlantImageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFirstPlantImageCompleted);
            }
            base.InvokeAsync(this.onBeginGetFirstPlantImageDelegate, new object[] {
                        HorticopiaId}, this.onEndGetFirstPlantImageDelegate, this.onGetFirstPlantImageCompletedDelegate, userState);
        }
        
        public byte[] GetPlantImageById(int id) {
            return base.Channel.GetPlantImageById(id);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPlantImageById(int id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPlantImageById(id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public byte[] EndGetPlantImageById(System.IAsyncResult result) {
            return base.Channel.EndGetPlantImageById(result);
        }
        
        private System.IAsyncResult OnBeginGetPlantImageById(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int id = ((int)(inValues[0]));
            return this.BeginGetPlantImageById(id, callback, asyncState);
        }
        
        private object[] OnEndGetPlantImageById(System.IAsyncResult result) {
            byte[] retVal = this.EndGetPlantImageById(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetPlantImageByIdCompleted(object state) {
            if ((this.GetPlantImageByIdCompleted != null)) {
                System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPlantSearchService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPlantImageByIdCompleted(this, new GetPlantImageByIdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPlantImageByIdAsync(int id) {
            this.GetPlantImageByIdAsync(id, null);
        }
        
        public void GetPlantImageByIdAsync(int id, object userState) {
            if ((this.onBeginGetPlantImageByIdDelegate == null)) {
                this.onBeginGetPlantImageByIdDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.BeginOperationDelegate(this.OnBeginGetPlantImageById);
            }
            if ((this.onEndGetPlantImageByIdDelegate == null)) {
                this.onEndGetPlantImageByIdDelegate = new System.ServiceModel.ClientBase<IPlantSearchService>.EndOperationDelegate(this.OnEndGetPlantImageById);
            }
            if ((this.onGetPlantImageByIdCompletedDelegate == null)) {
                this.onGetPlantImageByIdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPlantImageByIdCompleted);
            }
            base.InvokeAsync(this.onBeginGetPlantImageByIdDelegate, new object[] {
                        id}, this.onEndGetPlantImageByIdDelegate, this.onGetPlantImageByIdCompletedDelegate, userState);
        }
    }
}
