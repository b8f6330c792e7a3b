namespace Belnotix.Synchro.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.8.1.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<NameValueConfigurationCollection xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"">
  <add name=""TAGS_REGLE1_TYPTRT#HAB##MAI#CVL#RGT"" value=""Condition 1"" />
  <add name=""TAGS_REGLE1_VALMOD#CANEVAS_VALIDE#TRUE#1"" value=""True"" />
  <add name=""TAGS_REGLE1_VALMOD#CANEVAS_VALIDE#FALSE#0"" value=""False"" />
  <add name=""TAGS_REGLE2_TYPTRT#HAB"" value=""Condition 2"" />
  <add name=""TAGS_REGLE2_VALMOD#CHRONO_NUMERISE#TRUE#1"" value=""True"" />
  <add name=""TAGS_REGLE2_VALMOD#CHRONO_NUMERISE#FALSE#0"" value=""False"" />
  <add name=""TAGS_REGLE3_TYPTRT#HAB##MAI#CVL#BCH#BHD#LIT#SAN"" value=""Condition 3"" />
  <add name=""TAGS_REGLE3_VALMOD#RAPPORT_PUBLIE#TRUE#1"" value=""True"" />
  <add name=""TAGS_REGLE3_VALMOD#RAPPORT_PUBLIE#FALSE#0"" value=""False"" />
</NameValueConfigurationCollection>")]
        public global::System.Collections.Specialized.NameValueCollection ParamReglesExport {
            get {
                return ((global::System.Collections.Specialized.NameValueCollection)(this["ParamReglesExport"]));
            }
        }
    }
}
