namespace ProgrammableResistorSFP.Properties {
    using System;

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ProgrammableResistorSFP.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string HELP_FILE_NAME {
            get {
                return ResourceManager.GetString("HELP_FILE_NAME", resourceCulture);
            }
        }

        internal static string MinimumResistance {
            get {
                return ResourceManager.GetString("MinimumResistance", resourceCulture);
            }
        }

        internal static string MaximumResistance {
            get {
                return ResourceManager.GetString("MaximumResistance", resourceCulture);
            }
        }

        internal static string Resolution {
            get {
                return ResourceManager.GetString("Resolution", resourceCulture);
            }
        }

        internal static string Offset {
            get {
                return ResourceManager.GetString("Offset", resourceCulture);
            }
        }

        internal static string TotalResistance {
            get {
                return ResourceManager.GetString("TotalResistance", resourceCulture);
            }
        }

        internal static string CoarseSettings {
            get {
                return ResourceManager.GetString("CoarseSettings", resourceCulture);
            }
        }

        internal static string FineSettings {
            get {
                return ResourceManager.GetString("FineSettings", resourceCulture);
            }
        }

        internal static string InvalidCardType {
            get {
                return ResourceManager.GetString("InvalidCardType", resourceCulture);
            }
        }

        internal static string SwitchTooltip {
            get {
                return ResourceManager.GetString("SwitchTooltip", resourceCulture);
            }
        }

        internal static string KnobTooltip {
            get {
                return ResourceManager.GetString("KnobTooltip", resourceCulture);
            }
        }
    }
}
