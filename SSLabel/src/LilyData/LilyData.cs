namespace SSLabel.LilyData {
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LilySearchResponse", Namespace="http://schemas.datacontract.org/2004/07/GarvoLio")]
    [System.SerializableAttribute()]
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ObjectBase", Namespace="http://schemas.datacontract.org/2004/07/GarvoLio")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SSLabel.LilyData.PlantCategory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SSLabel.LilyData.Supplier))]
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Supplier", Namespace="http://schemas.datacontract.org/2004/07/GarvoLio")]
    [System.SerializableAttribute()]
    public partial class Supplier : SSLabel.LilyData.ObjectBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DateInsertedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DateUpdatedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsActiveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDefaultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSystemCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WhoInsertedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WhoUpdatedField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CodeField, value) != true)) {
                    this.CodeField = value;
                    this.RaisePropertyChanged("Code");
                }
            }
        }
        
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
        public int Id {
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
        public bool IsDefault {
            get {
                return this.IsDefaultField;
            }
            set {
                if ((this.IsDefaultField.Equals(value) != true)) {
                    this.IsDefaultField = value;
                    this.RaisePropertyChanged("IsDefault");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="PlantCategory", Namespace="http://schemas.datacontract.org/2004/07/GarvoLio")]
    [System.SerializableAttribute()]
    public partial class PlantCategory : SSLabel.LilyData.ObjectBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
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
    }
}
