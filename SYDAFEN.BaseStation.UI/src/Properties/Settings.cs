/*
 * Holds four per-user string settings in an ApplicationSettingsBase store. A single shared,
 * synchronized instance is reached through Default. Each property reads and writes the base
 * indexer under its own name.
 */
using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;

namespace SYDAFEN.BaseStation.UI.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the store so calls from several threads are serialized; the static
        /// initializer runs once, so every caller shares this one wrapper.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// User-scoped, so each Windows user keeps a separate value and the setter may be used at
        /// run time.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PrinterName {
            get {
                // The indexer key must match the property name exactly, or the lookup fails; the
                // indexer returns object, hence the cast.
                return ((string)(this["PrinterName"]));
            }
            set {
                // This only changes the value in memory; ApplicationSettingsBase writes it to the
                // user's config file only when Save is called.
                this["PrinterName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UploadZipFileDirectory {
            get {
                return ((string)(this["UploadZipFileDirectory"]));
            }
            set {
                this["UploadZipFileDirectory"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DownloadZipFileDirectory {
            get {
                return ((string)(this["DownloadZipFileDirectory"]));
            }
            set {
                this["DownloadZipFileDirectory"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BvrExclusionfilter {
            get {
                return ((string)(this["BvrExclusionfilter"]));
            }
            set {
                this["BvrExclusionfilter"] = value;
            }
        }
    }
}
