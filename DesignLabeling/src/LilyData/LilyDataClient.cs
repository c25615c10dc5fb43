namespace DesignLabeling.LilyData {
    [System.Runtime.Serialization.DataContractAttribute(Name="Subcontractor", Namespace="http://schemas.datacontract.org/2004/07/GarvoLio")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class Subcontractor : ObjectBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DateInsertedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DateUpdatedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DivisionIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FixedPriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HideOnProposalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsActiveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSystemCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool OverrideProfitMarginField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double ProfitMarginField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DesignLabeling.LilyData.Tax PurchasingTaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PurchasingTaxIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DesignLabeling.LilyData.Tax SalesTaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SalesTaxIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SupplierIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal UnitCostField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal UnitPriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UnitPricingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UnitTypeIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WhoInsertedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WhoUpdatedField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DateInserted {
            get {
                return this.DateInsertedField;
            }
            set {
                if ((this.DateInsertedField.Equals(value) != true)) {
                    this.DateInsertedField = value;
                    this.RaisePropertyChanged("DateInserted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DateUpdated {
            get {
                return this.DateUpdatedField;
            }
            set {
                if ((this.DateUpdatedField.Equals(value) != true)) {
                    this.DateUpdatedField = value;
                    this.RaisePropertyChanged("DateUpdated");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DivisionID {
            get {
                return this.DivisionIDField;
            }
            set {
                if ((this.DivisionIDField.Equals(value) != true)) {
                    this.DivisionIDField = value;
                    this.RaisePropertyChanged("DivisionID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FixedPrice {
            get {
                return this.FixedPriceField;
            }
            set {
                if ((this.FixedPriceField.Equals(value) != true)) {
                    this.FixedPriceField = value;
                    this.RaisePropertyChanged("FixedPrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HideOnProposal {
            get {
                return this.HideOnProposalField;
            }
            set {
                if ((this.HideOnProposalField.Equals(value) != true)) {
                    this.HideOnProposalField = value;
                    this.RaisePropertyChanged("HideOnProposal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsActive {
            get {
                return this.IsActiveField;
            }
            set {
                if ((this.IsActiveField.Equals(value) != true)) {
                    this.IsActiveField = value;
                    this.RaisePropertyChanged("IsActive");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSystemCode {
            get {
                return this.IsSystemCodeField;
            }
            set {
                if ((this.IsSystemCodeField.Equals(value) != true)) {
                    this.IsSystemCodeField = value;
                    this.RaisePropertyChanged("IsSystemCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool OverrideProfitMargin {
            get {
                return this.OverrideProfitMarginField;
            }
            set {
                if ((this.OverrideProfitMarginField.Equals(value) != true)) {
                    this.OverrideProfitMarginField = value;
                    this.RaisePropertyChanged("OverrideProfitMargin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ProfitMargin {
            get {
                return this.ProfitMarginField;
            }
            set {
                if ((this.ProfitMarginField.Equals(value) != true)) {
                    this.ProfitMarginField = value;
                    this.RaisePropertyChanged("ProfitMargin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DesignLabeling.LilyData.Tax PurchasingTax {
            get {
                return this.PurchasingTaxField;
            }
            set {
                if ((object.ReferenceEquals(this.PurchasingTaxField, value) != true)) {
                    this.PurchasingTaxField = value;
                    this.RaisePropertyChanged("PurchasingTax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PurchasingTaxID {
            get {
                return this.PurchasingTaxIDField;
            }
            set {
                if ((this.PurchasingTaxIDField.Equals(value) != true)) {
                    this.PurchasingTaxIDField = value;
                    this.RaisePropertyChanged("PurchasingTaxID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DesignLabeling.LilyData.Tax SalesTax {
            get {
                return this.SalesTaxField;
            }
            set {
                if ((object.ReferenceEquals(this.SalesTaxField, value) != true)) {
                    this.SalesTaxField = value;
                    this.RaisePropertyChanged("SalesTax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SalesTaxID {
            get {
                return this.SalesTaxIDField;
            }
            set {
                if ((this.SalesTaxIDField.Equals(value) != true)) {
                    this.SalesTaxIDField = value;
                    this.RaisePropertyChanged("SalesTaxID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SupplierID {
            get {
                return this.SupplierIDField;
            }
            set {
                if ((this.SupplierIDField.Equals(value) != true)) {
                    this.SupplierIDField = value;
                    this.RaisePropertyChanged("SupplierID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal UnitCost {
            get {
                return this.UnitCostField;
            }
            set {
                if ((this.UnitCostField.Equals(value) != true)) {
                    this.UnitCostField = value;
                    this.RaisePropertyChanged("UnitCost");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal UnitPrice {
            get {
                return this.UnitPriceField;
            }
            set {
                if ((this.UnitPriceField.Equals(value) != true)) {
                    this.UnitPriceField = value;
                    this.RaisePropertyChanged("UnitPrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UnitPricing {
            get {
                return this.UnitPricingField;
            }
            set {
                if ((this.UnitPricingField.Equals(value) != true)) {
                    this.UnitPricingField = value;
                    this.RaisePropertyChanged("UnitPricing");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UnitTypeID {
            get {
                return this.UnitTypeIDField;
            }
            set {
                if ((this.UnitTypeIDField.Equals(value) != true)) {
                    this.UnitTypeIDField = value;
                    this.RaisePropertyChanged("UnitTypeID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WhoInserted {
            get {
                return this.WhoInsertedField;
            }
            set {
                if ((object.ReferenceEquals(this.WhoInsertedField, value) != true)) {
                    this.WhoInsertedField = value;
                    this.RaisePropertyChanged("WhoInserted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WhoUpdated {
            get {
                return this.WhoUpdatedField;
            }
            set {
                if ((object.ReferenceEquals(this.WhoUpdatedField, value) != true)) {
                    this.WhoUpdatedField = value;
                    this.RaisePropertyChanged("WhoUpdated");
                }
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="MiscItem", Namespace="http://schemas.datacontract.org/2004/07/GarvoLio")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class MiscItem : ObjectBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DateInsertedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DateUpdatedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal DefaultAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double DefaultQuantityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DefaultQuantityTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DivisionIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FixedPriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HideOnProposalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsActiveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsGeneralConditionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSystemCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool OverrideProfitMarginField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double ProfitMarginField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PurchasingTaxIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SalesTaxIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal UnitCostField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal UnitPriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UnitPricingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UnitTypeIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WhoInsertedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WhoUpdatedField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DateInserted {
            get {
                return this.DateInsertedField;
            }
            set {
                if ((this.DateInsertedField.Equals(value) != true)) {
                    this.DateInsertedField = value;
                    this.RaisePropertyChanged("DateInserted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DateUpdated {
            get {
                return this.DateUpdatedField;
            }
            set {
                if ((this.DateUpdatedField.Equals(value) != true)) {
                    this.DateUpdatedField = value;
                    this.RaisePropertyChanged("DateUpdated");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal DefaultAmount {
            get {
                return this.DefaultAmountField;
            }
            set {
                if ((this.DefaultAmountField.Equals(value) != true)) {
                    this.DefaultAmountField = value;
                    this.RaisePropertyChanged("DefaultAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DefaultQuantity {
            get {
                return this.DefaultQuantityField;
            }
            set {
                if ((this.DefaultQuantityField.Equals(value) != true)) {
                    this.DefaultQuantityField = value;
                    this.RaisePropertyChanged("DefaultQuantity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DefaultQuantityType {
            get {
                return this.DefaultQuantityTypeField;
            }
            set {
                if ((this.DefaultQuantityTypeField.Equals(value) != true)) {
                    this.DefaultQuantityTypeField = value;
                    this.RaisePropertyChanged("DefaultQuantityType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DivisionID {
            get {
                return this.DivisionIDField;
            }
            set {
                if ((this.DivisionIDField.Equals(value) != true)) {
                    this.DivisionIDField = value;
                    this.RaisePropertyChanged("DivisionID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FixedPrice {
            get {
                return this.FixedPriceField;
            }
            set {
                if ((this.FixedPriceField.Equals(value) != true)) {
                    this.FixedPriceField = value;
                    this.RaisePropertyChanged("FixedPrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HideOnProposal {
            get {
                return this.HideOnProposalField;
            }
            set {
                if ((this.HideOnProposalField.Equals(value) != true)) {
                    this.HideOnProposalField = value;
                    this.RaisePropertyChanged("HideOnProposal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsActive {
            get {
                return this.IsActiveField;
            }
            set {
                if ((this.IsActiveField.Equals(value) != true)) {
                    this.IsActiveField = value;
                    this.RaisePropertyChanged("IsActive");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsGeneralCondition {
            get {
                return this.IsGeneralConditionField;
            }
            set {
                if ((this.IsGeneralConditionField.Equals(value) != true)) {
                    this.IsGeneralConditionField = value;
                    this.RaisePropertyChanged("IsGeneralCondition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSystemCode {
            get {
                return this.IsSystemCodeField;
            }
            set {
                if ((this.IsSystemCodeField.Equals(value) != true)) {
                    this.IsSystemCodeField = value;
                    this.RaisePropertyChanged("IsSystemCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool OverrideProfitMargin {
            get {
                return this.OverrideProfitMarginField;
            }
            set {
                if ((this.OverrideProfitMarginField.Equals(value) != true)) {
                    this.OverrideProfitMarginField = value;
                    this.RaisePropertyChanged("OverrideProfitMargin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ProfitMargin {
            get {
                return this.ProfitMarginField;
            }
            set {
                if ((this.ProfitMarginField.Equals(value) != true)) {
                    this.ProfitMarginField = value;
                    this.RaisePropertyChanged("ProfitMargin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PurchasingTaxID {
            get {
                return this.PurchasingTaxIDField;
            }
            set {
                if ((this.PurchasingTaxIDField.Equals(value) != true)) {
                    this.PurchasingTaxIDField = value;
                    this.RaisePropertyChanged("PurchasingTaxID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SalesTaxID {
            get {
                return this.SalesTaxIDField;
            }
            set {
                if ((this.SalesTaxIDField.Equals(value) != true)) {
                    this.SalesTaxIDField = value;
                    this.RaisePropertyChanged("SalesTaxID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal UnitCost {
            get {
                return this.UnitCostField;
            }
            set {
                if ((this.UnitCostField.Equals(value) != true)) {
                    this.UnitCostField = value;
                    this.RaisePropertyChanged("UnitCost");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal UnitPrice {
            get {
                return this.UnitPriceField;
            }
            set {
                if ((this.UnitPriceField.Equals(value) != true)) {
                    this.UnitPriceField = value;
                    this.RaisePropertyChanged("UnitPrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UnitPricing {
            get {
                return this.UnitPricingField;
            }
            set {
                if ((this.UnitPricingField.Equals(value) != true)) {
                    this.UnitPricingField = value;
                    this.RaisePropertyChanged("UnitPricing");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UnitTypeID {
            get {
                return this.UnitTypeIDField;
            }
            set {
                if ((this.UnitTypeIDField.Equals(value) != true)) {
                    this.UnitTypeIDField = value;
                    this.RaisePropertyChanged("UnitTypeID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WhoInserted {
            get {
                return this.WhoInsertedField;
            }
            set {
                if ((object.ReferenceEquals(this.WhoInsertedField, value) != true)) {
                    this.WhoInsertedField = value;
                    this.RaisePropertyChanged("WhoInserted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WhoUpdated {
            get {
                return this.WhoUpdatedField;
            }
            set {
                if ((object.ReferenceEquals(this.WhoUpdatedField, value) != true)) {
                    this.WhoUpdatedField = value;
                    this.RaisePropertyChanged("WhoUpdated");
                }
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LilyDataClient : System.ServiceModel.ClientBase<DesignLabeling.LilyData.LilyData>, DesignLabeling.LilyData.LilyData {
        
        public LilyDataClient() {
        }
        
        public LilyDataClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LilyDataClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LilyDataClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LilyDataClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public DesignLabeling.LilyData.LilySearchResponse[] SearchPlantsForLabeling(string searchFor, double UsdaZone, string SunsetZones, int Type, int Supplier, int Exposure, int Moisture, string BloomColor, string LeafColor, string userId, string password, bool favorites, int PlantCategory) {
            return base.Channel.SearchPlantsForLabeling(searchFor, UsdaZone, SunsetZones, Type, Supplier, Exposure, Moisture, BloomColor, LeafColor, userId, password, favorites, PlantCategory);
        }
        
        public DesignLabeling.LilyData.LilySearchResponse[] SearchPlantsForLabeling54(string searchFor, double UsdaZone, string SunsetZones, int Type, int Supplier, int Exposure, int Moisture, string BloomColor, string LeafColor, string userId, string password, bool favorites, int PlantCategory, DesignLabeling.LilyData.LilyPlantCategoryType type) {
            return base.Channel.SearchPlantsForLabeling54(searchFor, UsdaZone, SunsetZones, Type, Supplier, Exposure, Moisture, BloomColor, LeafColor, userId, password, favorites, PlantCategory, type);
        }
        
        public DesignLabeling.LilyData.Supplier[] GetSuppliers() {
            return base.Channel.GetSuppliers();
        }
        
        public DesignLabeling.LilyData.MaterialCategory[] GetMaterialCategories() {
            return base.Channel.GetMaterialCategories();
        }
        
        public DesignLabeling.LilyData.PlantCategory[] GetPlantCategories() {
            return base.Channel.GetPlantCategories();
        }
        
        public DesignLabeling.LilyData.KitCategory[] GetKitCategories() {
            return base.Channel.GetKitCategories();
        }
        
        public DesignLabeling.LilyData.UnitType[] GetUnitTypes() {
            return base.Channel.GetUnitTypes();
        }
        
        public DesignLabeling.LilyData.MaterialSupplier[] GetMaterials(string userId, string password, string searchString, int categoryId, int supplierId) {
            return base.Channel.GetMaterials(userId, password, searchString, categoryId, supplierId);
        }
        
        public DesignLabeling.LilyData.MaterialSupplier[] GetMaterials54(string userId, string password, string searchString, int categoryId, int supplierId, bool favoritesOnly) {
            return base.Channel.GetMaterials54(userId, password, searchString, categoryId, supplierId, favoritesOnly);
        }
        
        public DesignLabeling.LilyData.Kit[] GetKits(string userId, string password, string searchString, int categoryId) {
            return base.Channel.GetKits(userId, password, searchString, categoryId);
        }
        
        public DesignLabeling.LilyData.Kit[] GetKits54(string userId, string password, string searchString, int categoryId, int divisionId) {
            return base.Channel.GetKits54(userId, password, searchString, categoryId, divisionId);
        }
        
        public DesignLabeling.LilyData.Kit[] GetKitsForMaterial(string userId, string password, System.Guid materialId) {
            return base.Channel.GetKitsForMaterial(userId, password, materialId);
        }
        
        public DesignLabeling.LilyData.KitItem[] GetMaterialsForKit(string userId, string password, System.Guid kitId) {
            return base.Channel.GetMaterialsForKit(userId, password, kitId);
        }
        
        public DesignLabeling.LilyData.KitItem[] GetMaterialsForKit54(string userId, string password, System.Guid kitId) {
            return base.Channel.GetMaterialsForKit54(userId, password, kitId);
        }
        
        public DesignLabeling.LilyData.Division[] GetDivisions(string userId, string password) {
            return base.Channel.GetDivisions(userId, password);
        }
        
        public DesignLabeling.LilyData.LaborType[] SearchLabor(string userId, string password, string filter, int divisionId) {
            return base.Channel.SearchLabor(userId, password, filter, divisionId);
        }
        
        public DesignLabeling.LilyData.Equipment[] SearchEquipment(string userId, string password, string filter, int divisionId) {
            return base.Channel.SearchEquipment(userId, password, filter, divisionId);
        }
        
        public DesignLabeling.LilyData.Subcontractor[] SearchSubcontractors(string userId, string password, string filter, int divisionId, int supplierId) {
            return base.Channel.SearchSubcontractors(userId, password, filter, divisionId, supplierId);
        }
        
        public DesignLabeling.LilyData.MiscItem[] SearchMiscItems(string userId, string password, string filter, int divisionId) {
            return base.Channel.SearchMiscItems(userId, password, filter, divisionId);
        }
    }
}
