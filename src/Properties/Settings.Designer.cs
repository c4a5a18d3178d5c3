namespace GTRchPRO.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(SynchronizedSettings(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        internal static global::System.Configuration.SettingsBase SynchronizedSettings(global::System.Configuration.SettingsBase settings) {
            return global::System.Configuration.SettingsBase.Synchronized(settings);
        }
    }
}
