namespace GarvoLio.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("dpl")]
        public string PlantListFileExtension {
            get {
                return ((string)(this["PlantListFileExtension"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("My Plant List")]
        public string DefaultFileName {
            get {
                return ((string)(this["DefaultFileName"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"
          <ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
            <string>Unknown</string>
            <string>Annual</string>
            <string>Biennial</string>
            <string>Conifer</string>
            <string>Fern</string>
            <string>Grass</string>
            <string>Groundcover</string>
            <string>Herb</string>
            <string>Interior Plant</string>
            <string>Palm</string>
            <string>Perennial</string>
            <string>Shrub</string>
            <string>Succulent</string>
            <string>Tree</string>
            <string>Vine</string>
          </ArrayOfString>
        ")]
        public string DefaultCategories {
            get {
                return ((string)(this["DefaultCategories"]));
            }
            set {
                this["DefaultCategories"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Unknown")]
        public string DefaultCategoryName {
            get {
                return ((string)(this["DefaultCategoryName"]));
            }
            set {
                this["DefaultCategoryName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Full Sun")]
        public string DefaultExposure1 {
            get {
                return ((string)(this["DefaultExposure1"]));
            }
            set {
                this["DefaultExposure1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Full Sun")]
        public string DefaultExposure2 {
            get {
                return ((string)(this["DefaultExposure2"]));
            }
            set {
                this["DefaultExposure2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Moist")]
        public string DefaultMoisture1 {
            get {
                return ((string)(this["DefaultMoisture1"]));
            }
            set {
                this["DefaultMoisture1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Moist")]
        public string DefaultMoisture2 {
            get {
                return ((string)(this["DefaultMoisture2"]));
            }
            set {
                this["DefaultMoisture2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1A")]
        public string DefaultUSDAHardinessZone1 {
            get {
                return ((string)(this["DefaultUSDAHardinessZone1"]));
            }
            set {
                this["DefaultUSDAHardinessZone1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1A")]
        public string DefaultUSDAHardinessZone2 {
            get {
                return ((string)(this["DefaultUSDAHardinessZone2"]));
            }
            set {
                this["DefaultUSDAHardinessZone2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"
          <ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
            <string>Unknown</string>
          </ArrayOfString>
        ")]
        public string DefaultFlowerColors {
            get {
                return ((string)(this["DefaultFlowerColors"]));
            }
            set {
                this["DefaultFlowerColors"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"
          <ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
            <string>Green</string>
          </ArrayOfString>
        ")]
        public string DefaultFoliageColors {
            get {
                return ((string)(this["DefaultFoliageColors"]));
            }
            set {
                this["DefaultFoliageColors"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"
          <ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
            <string>None</string>
            <string>Lavender</string>
            <string>Rust</string>
            <string>Black</string>
            <string>Orange</string>
            <string>Salmon</string>
            <string>Blue</string>
            <string>Pink</string>
            <string>White</string>
            <string>Brown</string>
            <string>Purple</string>
            <string>Yellow</string>
            <string>Green</string>
            <string>Red</string>
            <string>Unknown</string>
          </ArrayOfString>
        ")]
        public string FlowerColorCollection {
            get {
                return ((string)(this["FlowerColorCollection"]));
            }
            set {
                this["FlowerColorCollection"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"
          <ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
            <string>Blue</string>
            <string>Purple</string>
            <string>Green</string>
            <string>Silvery</string>
            <string>Orange</string>
            <string>Variegated</string>
            <string>Pink</string>
            <string>Yellow</string>
          </ArrayOfString>
        ")]
        public string FoliageColorCollection {
            get {
                return ((string)(this["FoliageColorCollection"]));
            }
            set {
                this["FoliageColorCollection"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<New Plant>")]
        public string DefaultBotanicalName {
            get {
                return ((string)(this["DefaultBotanicalName"]));
            }
            set {
                this["DefaultBotanicalName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"
          <ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
            <string>Dry</string>
            <string>Moist</string>
            <string>Very Wet</string>
          </ArrayOfString>
        ")]
        public string DefaultMoistureLevels {
            get {
                return ((string)(this["DefaultMoistureLevels"]));
            }
            set {
                this["DefaultMoistureLevels"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"
          <ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
            <string>Full Shade</string>
            <string>Part Shade</string>
            <string>Part Sun</string>
            <string>Full Sun</string>
          </ArrayOfString>
        ")]
        public string DefaultExposures {
            get {
                return ((string)(this["DefaultExposures"]));
            }
            set {
                this["DefaultExposures"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastOpenedFilePath {
            get {
                return ((string)(this["LastOpenedFilePath"]));
            }
            set {
                this["LastOpenedFilePath"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ActionUUID {
            get {
                return ((string)(this["ActionUUID"]));
            }
        }
    }
}
