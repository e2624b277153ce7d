namespace KinectPointCloud.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Color")]
        public string KinectMode {
            get {
                return ((string)(this["KinectMode"]));
            }
            set {
                this["KinectMode"] = value;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BackgroundRemoved {
            get {
                return ((bool)(this["BackgroundRemoved"]));
            }
            set {
                this["BackgroundRemoved"] = value;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool InterpolateFrames {
            get {
                return ((bool)(this["InterpolateFrames"]));
            }
            set {
                this["InterpolateFrames"] = value;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ListOfPoints.xyz")]
        public string FileDepth {
            get {
                return ((string)(this["FileDepth"]));
            }
            set {
                this["FileDepth"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EntropyImage {
            get {
                return ((bool)(this["EntropyImage"]));
            }
            set {
                this["EntropyImage"] = value;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SaveAndStop {
            get {
                return ((bool)(this["SaveAndStop"]));
            }
            set {
                this["SaveAndStop"] = value;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CutFrames {
            get {
                return ((bool)(this["CutFrames"]));
            }
            set {
                this["CutFrames"] = value;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int CutFrameMaxDistance {
            get {
                return ((int)(this["CutFrameMaxDistance"]));
            }
            set {
                this["CutFrameMaxDistance"] = value;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int SaveImageIfQualityIsBetterThan {
            get {
                return ((int)(this["SaveImageIfQualityIsBetterThan"]));
            }
            set {
                this["SaveImageIfQualityIsBetterThan"] = value;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FileColorInfoWithDepth {
            get {
                return ((string)(this["FileColorInfoWithDepth"]));
            }
            set {
                this["FileColorInfoWithDepth"] = value;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool VTKRotatePointCloud {
            get {
                return ((bool)(this["VTKRotatePointCloud"]));
            }
            set {
                this["VTKRotatePointCloud"] = value;
            }
        }
    }
}
