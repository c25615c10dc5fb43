#pragma warning disable 1591

namespace DesignLabeling.LilyData {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Division", Namespace="http://schemas.datacontract.org/2004/07/GarvoLio")]
    public class Division : ObjectBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DateInsertedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DateUpdatedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> DefaultLaborBurdenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DesignLabeling.LilyData.Tax DefaultPurchasingTaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DefaultPurchasingTaxIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DesignLabeling.LilyData.Tax DefaultSalesTaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DefaultSalesTaxIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double DefaultWarrantyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> EquipmentBudgetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> EquipmentMarkupField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> EquipmentProfitMarginField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EstimateNumberPrefixField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsActiveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDefaultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsServiceBasedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSystemCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> LaborBudgetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> LaborDollarsPerHourField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> LaborMarkupField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> LaborProfitMarginField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> MaterialBudgetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> MaterialMarkupField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> MaterialProfitMarginField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> MiscProfitMarginField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> NextEstimateNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OverheadBudgetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OverheadRecoveryCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> PlantBudgetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> PlantMarkupField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> PlantProfitMarginField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ProductionHoursBudgetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ProfitDollarsPerHourField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> ProfitMarginField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> SalesBudgetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> SubProfitMarginField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> SubcontractorBudgetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> SubcontractorMarkupField;
        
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
        public System.Nullable<double> DefaultLaborBurden {
            get {
                return this.DefaultLaborBurdenField;
            }
            set {
                if ((this.DefaultLaborBurdenField.Equals(value) != true)) {
                    this.DefaultLaborBurdenField = value;
                    this.RaisePropertyChanged("DefaultLaborBurden");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DesignLabeling.LilyData.Tax DefaultPurchasingTax {
            get {
                return this.DefaultPurchasingTaxField;
            }
            set {
                if ((object.ReferenceEquals(this.DefaultPurchasingTaxField, value) != true)) {
                    this.DefaultPurchasingTaxField = value;
                    this.RaisePropertyChanged("DefaultPurchasingTax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DefaultPurchasingTaxId {
            get {
                return this.DefaultPurchasingTaxIdField;
            }
            set {
                if ((this.DefaultPurchasingTaxIdField.Equals(value) != true)) {
                    this.DefaultPurchasingTaxIdField = value;
                    this.RaisePropertyChanged("DefaultPurchasingTaxId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DesignLabeling.LilyData.Tax DefaultSalesTax {
            get {
                return this.DefaultSalesTaxField;
            }
            set {
                if ((object.ReferenceEquals(this.DefaultSalesTaxField, value) != true)) {
                    this.DefaultSalesTaxField = value;
                    this.RaisePropertyChanged("DefaultSalesTax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DefaultSalesTaxId {
            get {
                return this.DefaultSalesTaxIdField;
            }
            set {
                if ((this.DefaultSalesTaxIdField.Equals(value) != true)) {
                    this.DefaultSalesTaxIdField = value;
                    this.RaisePropertyChanged("DefaultSalesTaxId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DefaultWarranty {
            get {
                return this.DefaultWarrantyField;
            }
            set {
                if ((this.DefaultWarrantyField.Equals(value) != true)) {
                    this.DefaultWarrantyField = value;
                    this.RaisePropertyChanged("DefaultWarranty");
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
        public System.Nullable<decimal> EquipmentBudget {
            get {
                return this.EquipmentBudgetField;
            }
            set {
                if ((this.EquipmentBudgetField.Equals(value) != true)) {
                    this.EquipmentBudgetField = value;
                    this.RaisePropertyChanged("EquipmentBudget");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> EquipmentMarkup {
            get {
                return this.EquipmentMarkupField;
            }
            set {
                if ((this.EquipmentMarkupField.Equals(value) != true)) {
                    this.EquipmentMarkupField = value;
                    this.RaisePropertyChanged("EquipmentMarkup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> EquipmentProfitMargin {
            get {
                return this.EquipmentProfitMarginField;
            }
            set {
                if ((this.EquipmentProfitMarginField.Equals(value) != true)) {
                    this.EquipmentProfitMarginField = value;
                    this.RaisePropertyChanged("EquipmentProfitMargin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EstimateNumberPrefix {
            get {
                return this.EstimateNumberPrefixField;
            }
            set {
                if ((object.ReferenceEquals(this.EstimateNumberPrefixField, value) != true)) {
                    this.EstimateNumberPrefixField = value;
                    this.RaisePropertyChanged("EstimateNumberPrefix");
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
        public bool IsServiceBased {
            get {
                return this.IsServiceBasedField;
            }
            set {
                if ((this.IsServiceBasedField.Equals(value) != true)) {
                    this.IsServiceBasedField = value;
                    this.RaisePropertyChanged("IsServiceBased");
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
        public System.Nullable<decimal> LaborBudget {
            get {
                return this.LaborBudgetField;
            }
            set {
                if ((this.LaborBudgetField.Equals(value) != true)) {
                    this.LaborBudgetField = value;
                    this.RaisePropertyChanged("LaborBudget");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> LaborDollarsPerHour {
            get {
                return this.LaborDollarsPerHourField;
            }
            set {
                if ((this.LaborDollarsPerHourField.Equals(value) != true)) {
                    this.LaborDollarsPerHourField = value;
                    this.RaisePropertyChanged("LaborDollarsPerHour");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> LaborMarkup {
            get {
                return this.LaborMarkupField;
            }
            set {
                if ((this.LaborMarkupField.Equals(value) != true)) {
                    this.LaborMarkupField = value;
                    this.RaisePropertyChanged("LaborMarkup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> LaborProfitMargin {
            get {
                return this.LaborProfitMarginField;
            }
            set {
                if ((this.LaborProfitMarginField.Equals(value) != true)) {
                    this.LaborProfitMarginField = value;
                    this.RaisePropertyChanged("LaborProfitMargin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> MaterialBudget {
            get {
                return this.MaterialBudgetField;
            }
            set {
                if ((this.MaterialBudgetField.Equals(value) != true)) {
                    this.MaterialBudgetField = value;
                    this.RaisePropertyChanged("MaterialBudget");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> MaterialMarkup {
            get {
                return this.MaterialMarkupField;
            }
            set {
                if ((this.MaterialMarkupField.Equals(value) != true)) {
                    this.MaterialMarkupField = value;
                    this.RaisePropertyChanged("MaterialMarkup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> MaterialProfitMargin {
            get {
                return this.MaterialProfitMarginField;
            }
            set {
                if ((this.MaterialProfitMarginField.Equals(value) != true)) {
                    this.MaterialProfitMarginField = value;
                    this.RaisePropertyChanged("MaterialProfitMargin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> MiscProfitMargin {
            get {
                return this.MiscProfitMarginField;
            }
            set {
                if ((this.MiscProfitMarginField.Equals(value) != true)) {
                    this.MiscProfitMarginField = value;
                    this.RaisePropertyChanged("MiscProfitMargin");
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
        public System.Nullable<int> NextEstimateNumber {
            get {
                return this.NextEstimateNumberField;
            }
            set {
                if ((this.NextEstimateNumberField.Equals(value) != true)) {
                    this.NextEstimateNumberField = value;
                    this.RaisePropertyChanged("NextEstimateNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> OverheadBudget {
            get {
                return this.OverheadBudgetField;
            }
            set {
                if ((this.OverheadBudgetField.Equals(value) != true)) {
                    this.OverheadBudgetField = value;
                    this.RaisePropertyChanged("OverheadBudget");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OverheadRecoveryCode {
            get {
                return this.OverheadRecoveryCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.OverheadRecoveryCodeField, value) != true)) {
                    this.OverheadRecoveryCodeField = value;
                    this.RaisePropertyChanged("OverheadRecoveryCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PlantBudget {
            get {
                return this.PlantBudgetField;
            }
            set {
                if ((this.PlantBudgetField.Equals(value) != true)) {
                    this.PlantBudgetField = value;
                    this.RaisePropertyChanged("PlantBudget");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> PlantMarkup {
            get {
                return this.PlantMarkupField;
            }
            set {
                if ((this.PlantMarkupField.Equals(value) != true)) {
                    this.PlantMarkupField = value;
                    this.RaisePropertyChanged("PlantMarkup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> PlantProfitMargin {
            get {
                return this.PlantProfitMarginField;
            }
            set {
                if ((this.PlantProfitMarginField.Equals(value) != true)) {
                    this.PlantProfitMarginField = value;
                    this.RaisePropertyChanged("PlantProfitMargin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ProductionHoursBudget {
            get {
                return this.ProductionHoursBudgetField;
            }
            set {
                if ((this.ProductionHoursBudgetField.Equals(value) != true)) {
                    this.ProductionHoursBudgetField = value;
                    this.RaisePropertyChanged("ProductionHoursBudget");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ProfitDollarsPerHour {
            get {
                return this.ProfitDollarsPerHourField;
            }
            set {
                if ((this.ProfitDollarsPerHourField.Equals(value) != true)) {
                    this.ProfitDollarsPerHourField = value;
                    this.RaisePropertyChanged("ProfitDollarsPerHour");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> ProfitMargin {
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
        public System.Nullable<decimal> SalesBudget {
            get {
                return this.SalesBudgetField;
            }
            set {
                if ((this.SalesBudgetField.Equals(value) != true)) {
                    this.SalesBudgetField = value;
                    this.RaisePropertyChanged("SalesBudget");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> SubProfitMargin {
            get {
                return this.SubProfitMarginField;
            }
            set {
                if ((this.SubProfitMarginField.Equals(value) != true)) {
                    this.SubProfitMarginField = value;
                    this.RaisePropertyChanged("SubProfitMargin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> SubcontractorBudget {
            get {
                return this.SubcontractorBudgetField;
            }
            set {
                if ((this.SubcontractorBudgetField.Equals(value) != true)) {
                    this.SubcontractorBudgetField = value;
                    this.RaisePropertyChanged("SubcontractorBudget");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> SubcontractorMarkup {
            get {
                return this.SubcontractorMarkupField;
            }
            set {
                if ((this.SubcontractorMarkupField.Equals(value) != true)) {
                    this.SubcontractorMarkupField = value;
                    this.RaisePropertyChanged("SubcontractorMarkup");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Tax", Namespace="http://schemas.datacontract.org/2004/07/GarvoLio")]
    public class Tax : ObjectBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double AmountField;
        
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
        public double Amount {
            get {
                return this.AmountField;
            }
            set {
                if ((this.AmountField.Equals(value) != true)) {
                    this.AmountField = value;
                    this.RaisePropertyChanged("Amount");
                }
            }
        }
        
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
}

#pragma warning restore 1591
