//------------------------------------------------------------------------------
// Strongly typed access to the program's strings in Resources.resx.
//------------------------------------------------------------------------------

namespace JalsaVio.Properties {
    using System;


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("JalsaVio.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string EpochConvertSuccess {
            get {
                return ResourceManager.GetString("EpochConvertSuccess");
            }
        }

        internal static string EpochConvertWithRecovered {
            get {
                return ResourceManager.GetString("EpochConvertWithRecovered");
            }
        }

        internal static string PromptEraseAndConfig {
            get {
                return ResourceManager.GetString("PromptEraseAndConfig");
            }
        }
    }
}
