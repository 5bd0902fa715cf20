//------------------------------------------------------------------------------
// The program's user settings, kept between starts; every value is saved by Save().
//------------------------------------------------------------------------------

namespace JalsaVio.Properties {


    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AppModeAdvanced {
            get {
                return ((bool)(this["AppModeAdvanced"]));
            }
            set {
                this["AppModeAdvanced"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection AutoStreamDevices {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["AutoStreamDevices"]));
            }
            set {
                this["AutoStreamDevices"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DataConvertorInputBINPath1 {
            get {
                return ((string)(this["DataConvertorInputBINPath1"]));
            }
            set {
                this["DataConvertorInputBINPath1"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DataConvertorInputBINPath2 {
            get {
                return ((string)(this["DataConvertorInputBINPath2"]));
            }
            set {
                this["DataConvertorInputBINPath2"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DataConvertorInputBINPath3 {
            get {
                return ((string)(this["DataConvertorInputBINPath3"]));
            }
            set {
                this["DataConvertorInputBINPath3"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DataConvertorInputBINPath4 {
            get {
                return ((string)(this["DataConvertorInputBINPath4"]));
            }
            set {
                this["DataConvertorInputBINPath4"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DataConvertorInputBINPath5 {
            get {
                return ((string)(this["DataConvertorInputBINPath5"]));
            }
            set {
                this["DataConvertorInputBINPath5"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DataConverterOutputCSVPath {
            get {
                return ((string)(this["DataConverterOutputCSVPath"]));
            }
            set {
                this["DataConverterOutputCSVPath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DataStreamingOutputPath {
            get {
                return ((string)(this["DataStreamingOutputPath"]));
            }
            set {
                this["DataStreamingOutputPath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string EpochConverterInputCSVPath {
            get {
                return ((string)(this["EpochConverterInputCSVPath"]));
            }
            set {
                this["EpochConverterInputCSVPath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string EpochConverterOutputCSVPath {
            get {
                return ((string)(this["EpochConverterOutputCSVPath"]));
            }
            set {
                this["EpochConverterOutputCSVPath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DebugLogVisible {
            get {
                return ((bool)(this["DebugLogVisible"]));
            }
            set {
                this["DebugLogVisible"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public float SimpleFrequency {
            get {
                return ((float)(this["SimpleFrequency"]));
            }
            set {
                this["SimpleFrequency"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SimplePeriod {
            get {
                return ((int)(this["SimplePeriod"]));
            }
            set {
                this["SimplePeriod"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public byte SimpleStartMode {
            get {
                return ((byte)(this["SimpleStartMode"]));
            }
            set {
                this["SimpleStartMode"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SimpleFutureDate {
            get {
                return ((int)(this["SimpleFutureDate"]));
            }
            set {
                this["SimpleFutureDate"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01 09:00:00")]
        public global::System.DateTime SimpleFutureTime {
            get {
                return ((global::System.DateTime)(this["SimpleFutureTime"]));
            }
            set {
                this["SimpleFutureTime"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SimpleStudyCentre {
            get {
                return ((string)(this["SimpleStudyCentre"]));
            }
            set {
                this["SimpleStudyCentre"] = value;
            }
        }
    }
}
