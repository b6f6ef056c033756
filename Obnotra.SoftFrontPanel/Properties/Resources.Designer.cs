namespace Obnotra.SoftFrontPanel.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Obnotra.SoftFrontPanel.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string CardDetailString {
            get {
                return ResourceManager.GetString("CardDetailString", resourceCulture);
            }
        }

        internal static string CardsFound {
            get {
                return ResourceManager.GetString("CardsFound", resourceCulture);
            }
        }

        internal static string Connected {
            get {
                return ResourceManager.GetString("Connected", resourceCulture);
            }
        }

        internal static string ConnectionError {
            get {
                return ResourceManager.GetString("ConnectionError", resourceCulture);
            }
        }

        internal static string DemoCaption {
            get {
                return ResourceManager.GetString("DemoCaption", resourceCulture);
            }
        }

        internal static string Disconnected {
            get {
                return ResourceManager.GetString("Disconnected", resourceCulture);
            }
        }

        internal static string HelpFileDoesntExist {
            get {
                return ResourceManager.GetString("HelpFileDoesntExist", resourceCulture);
            }
        }
        
        internal static string ItIsNotAValidBroadcastAddress {
            get {
                return ResourceManager.GetString("ItIsNotAValidBroadcastAddress", resourceCulture);
            }
        }
        
        internal static string ItIsNotAValidPort {
            get {
                return ResourceManager.GetString("ItIsNotAValidPort", resourceCulture);
            }
        }
        
        internal static string ItIsNotAValidTimeout {
            get {
                return ResourceManager.GetString("ItIsNotAValidTimeout", resourceCulture);
            }
        }
        
        internal static string LoadingError {
            get {
                return ResourceManager.GetString("LoadingError", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap LogoSplash {
            get {
                object obj = ResourceManager.GetObject("LogoSplash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string NoCardsFound {
            get {
                return ResourceManager.GetString("NoCardsFound", resourceCulture);
            }
        }

        internal static string SaveError {
            get {
                return ResourceManager.GetString("SaveError", resourceCulture);
            }
        }

        internal static string ThisOperationCan {
            get {
                return ResourceManager.GetString("ThisOperationCan", resourceCulture);
            }
        }

        internal static string UnknownCardType {
            get {
                return ResourceManager.GetString("UnknownCardType", resourceCulture);
            }
        }

        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
    }
}
