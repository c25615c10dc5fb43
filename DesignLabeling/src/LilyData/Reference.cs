namespace DesignLabeling.LilyData {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ObjectBase", Namespace="http://schemas.datacontract.org/2004/07/GarvoLio")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DesignLabeling.LilyData.Equipment))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DesignLabeling.LilyData.MiscItem))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DesignLabeling.LilyData.Subcontractor))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DesignLabeling.LilyData.LaborRate))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DesignLabeling.LilyData.Tax))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DesignLabeling.LilyData.MaterialCategory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DesignLabeling.LilyData.PlantCategory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DesignLabeling.LilyData.UnitType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DesignLabeling.LilyData.MaterialSupplier))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DesignLabeling.LilyData.Kit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DesignLabeling.LilyData.KitItem))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DesignLabeling.LilyData.Division))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DesignLabeling.LilyData.LaborType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DesignLabeling.LilyData.KitCategory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DesignLabeling.LilyData.Supplier))]
    public partial class ObjectBase : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LilySearchResponse", Namespace="http://schemas.datacontract.org/2004/07/GarvoLio")]
    public partial class LilySearchResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BloomColorsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BotanicalNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CommonNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExposureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FoliageColorsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HorticopiaIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MoistureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PlantCategoryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PlantSizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PlantTypesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal PriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SunsetZonesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SunsetZonesVerboseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SupplierField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string USDAZonesField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BloomColors {
            get {
                return this.BloomColorsField;
            }
            set {
                if ((object.ReferenceEquals(this.BloomColorsField, value) != true)) {
                    this.BloomColorsField = value;
                    this.RaisePropertyChanged("BloomColors");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BotanicalName {
            get {
                return this.BotanicalNameField;
            }
            set {
                if ((object.ReferenceEquals(this.BotanicalNameField, value) != true)) {
                    this.BotanicalNameField = value;
                    this.RaisePropertyChanged("BotanicalName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CommonName {
            get {
                return this.CommonNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CommonNameField, value) != true)) {
                    this.CommonNameField = value;
                    this.RaisePropertyChanged("CommonName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Exposure {
            get {
                return this.ExposureField;
            }
            set {
                if ((object.ReferenceEquals(this.ExposureField, value) != true)) {
                    this.ExposureField = value;
                    this.RaisePropertyChanged("Exposure");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FoliageColors {
            get {
                return this.FoliageColorsField;
            }
            set {
                if ((object.ReferenceEquals(this.FoliageColorsField, value) != true)) {
                    this.FoliageColorsField = value;
                    this.RaisePropertyChanged("FoliageColors");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HorticopiaId {
            get {
                return this.HorticopiaIdField;
            }
            set {
                if ((object.ReferenceEquals(this.HorticopiaIdField, value) != true)) {
                    this.HorticopiaIdField = value;
                    this.RaisePropertyChanged("HorticopiaId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Id {
            get {
                return this.IdField;
            }
            set {
                if ((object.ReferenceEquals(this.IdField, value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Moisture {
            get {
                return this.MoistureField;
            }
            set {
                if ((object.ReferenceEquals(this.MoistureField, value) != true)) {
                    this.MoistureField = value;
                    this.RaisePropertyChanged("Moisture");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PlantCategory {
            get {
                return this.PlantCategoryField;
            }
            set {
                if ((this.PlantCategoryField.Equals(value) != true)) {
                    this.PlantCategoryField = value;
                    this.RaisePropertyChanged("PlantCategory");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PlantSize {
            get {
                return this.PlantSizeField;
            }
            set {
                if ((object.ReferenceEquals(this.PlantSizeField, value) != true)) {
                    this.PlantSizeField = value;
                    this.RaisePropertyChanged("PlantSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PlantTypes {
            get {
                return this.PlantTypesField;
            }
            set {
                if ((object.ReferenceEquals(this.PlantTypesField, value) != true)) {
                    this.PlantTypesField = value;
                    this.RaisePropertyChanged("PlantTypes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Price {
            get {
                return this.PriceField;
            }
            set {
                if ((this.PriceField.Equals(value) != true)) {
                    this.PriceField = value;
                    this.RaisePropertyChanged("Price");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SunsetZones {
            get {
                return this.SunsetZonesField;
            }
            set {
                if ((object.ReferenceEquals(this.SunsetZonesField, value) != true)) {
                    this.SunsetZonesField = value;
                    this.RaisePropertyChanged("SunsetZones");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SunsetZonesVerbose {
            get {
                return this.SunsetZonesVerboseField;
            }
            set {
                if ((object.ReferenceEquals(this.SunsetZonesVerboseField, value) != true)) {
                    this.SunsetZonesVerboseField = value;
                    this.RaisePropertyChanged("SunsetZonesVerbose");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Supplier {
            get {
                return this.SupplierField;
            }
            set {
                if ((object.ReferenceEquals(this.SupplierField, value) != true)) {
                    this.SupplierField = value;
                    this.RaisePropertyChanged("Supplier");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string USDAZones {
            get {
                return this.USDAZonesField;
            }
            set {
                if ((object.ReferenceEquals(this.USDAZonesField, value) != true)) {
                    this.USDAZonesField = value;
                    this.RaisePropertyChanged("USDAZones");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
