namespace BrateTro.WinRoboCopy.Resources {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class LangFrench {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LangFrench() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BrateTro.WinRoboCopy.Resources.LangFrench", typeof(LangFrench).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string DestinationDirToolTip {
            get {
                return ResourceManager.GetString("DestinationDirToolTip", resourceCulture);
            }
        }
        
        internal static string EToolTip {
            get {
                return ResourceManager.GetString("EToolTip", resourceCulture);
            }
        }
        
        internal static string FftToolTip {
            get {
                return ResourceManager.GetString("FftToolTip", resourceCulture);
            }
        }
        
        internal static string FilesToolTip {
            get {
                return ResourceManager.GetString("FilesToolTip", resourceCulture);
            }
        }
        
        internal static string IsToolTip {
            get {
                return ResourceManager.GetString("IsToolTip", resourceCulture);
            }
        }
        
        internal static string ItToolTip {
            get {
                return ResourceManager.GetString("ItToolTip", resourceCulture);
            }
        }
        
        internal static string LToolTip {
            get {
                return ResourceManager.GetString("LToolTip", resourceCulture);
            }
        }
        
        internal static string MtToolTip {
            get {
                return ResourceManager.GetString("MtToolTip", resourceCulture);
            }
        }
        
        internal static string RToolTip {
            get {
                return ResourceManager.GetString("RToolTip", resourceCulture);
            }
        }
        
        internal static string SourceDirectoryToolTip {
            get {
                return ResourceManager.GetString("SourceDirectoryToolTip", resourceCulture);
            }
        }
        
        internal static string SToolTip {
            get {
                return ResourceManager.GetString("SToolTip", resourceCulture);
            }
        }
        
        internal static string VToolTip {
            get {
                return ResourceManager.GetString("VToolTip", resourceCulture);
            }
        }
        
        internal static string WToolTip {
            get {
                return ResourceManager.GetString("WToolTip", resourceCulture);
            }
        }
        
        internal static string XcToolTip {
            get {
                return ResourceManager.GetString("XcToolTip", resourceCulture);
            }
        }
        
        internal static string XdToolTip {
            get {
                return ResourceManager.GetString("XdToolTip", resourceCulture);
            }
        }
        
        internal static string XfToolTip {
            get {
                return ResourceManager.GetString("XfToolTip", resourceCulture);
            }
        }
        
        internal static string XlToolTip {
            get {
                return ResourceManager.GetString("XlToolTip", resourceCulture);
            }
        }
        
        internal static string XnToolTip {
            get {
                return ResourceManager.GetString("XnToolTip", resourceCulture);
            }
        }
        
        internal static string XoToolTip {
            get {
                return ResourceManager.GetString("XoToolTip", resourceCulture);
            }
        }
        
        internal static string XToolTip {
            get {
                return ResourceManager.GetString("XToolTip", resourceCulture);
            }
        }
        
        internal static string XxToolTip {
            get {
                return ResourceManager.GetString("XxToolTip", resourceCulture);
            }
        }
        
        internal static string ZToolTip {
            get {
                return ResourceManager.GetString("ZToolTip", resourceCulture);
            }
        }
    }
}
