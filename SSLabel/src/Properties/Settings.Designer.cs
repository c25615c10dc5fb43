namespace SSLabel.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("BotanicalName,CommonName,Size,Price,Supplier,Exposure,Moisture,BloomColors,LeafColors,PlantTypes,USDAZones,SunsetZones,KeyCode")]
        public string ColumnNames {
            get {
                return ((string)(this["ColumnNames"]));
            }
            set {
                this["ColumnNames"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Botanical Name,Common Name,Size,Price,Supplier,Exposure,Moisture,Bloom,Foliage,Type,USDA Zone,Sunset Zones,Key")]
        public string ColumnTitles {
            get {
                return ((string)(this["ColumnTitles"]));
            }
            set {
                this["ColumnTitles"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("150,120,60,60,80,60,60,80,60,80,80,80,40")]
        public string ColumnWidths {
            get {
                return ((string)(this["ColumnWidths"]));
            }
            set {
                this["ColumnWidths"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1,1,1,9,8,2,3,4,5,6,7,1,1")]
        public string ColumnTypes {
            get {
                return ((string)(this["ColumnTypes"]));
            }
            set {
                this["ColumnTypes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1,1,1,1,0,1,1,1,1,1,1,1,1")]
        public string ColumnStates {
            get {
                return ((string)(this["ColumnStates"]));
            }
            set {
                this["ColumnStates"] = value;
            }
        }
    }
}
