using System.CodeDom.Compiler;
using System.Configuration;
using System.Runtime.CompilerServices;

namespace FendeDor.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.3.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default => defaultInstance;

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://portal.example/calmeria")]
        public string ServiceUrl
        {
            get { return ((string)(this["ServiceUrl"])); }
            set { this["ServiceUrl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UserName
        {
            get { return ((string)(this["UserName"])); }
            set { this["UserName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Password
        {
            get { return ((string)(this["Password"])); }
            set { this["Password"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowInfected
        {
            get { return ((bool)(this["ShowInfected"])); }
            set { this["ShowInfected"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowBroken
        {
            get { return ((bool)(this["ShowBroken"])); }
            set { this["ShowBroken"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowBlocked
        {
            get { return ((bool)(this["ShowBlocked"])); }
            set { this["ShowBlocked"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int UpdateInterval
        {
            get { return ((int)(this["UpdateInterval"])); }
            set { this["UpdateInterval"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EncryptRequest
        {
            get { return ((bool)(this["EncryptRequest"])); }
            set { this["EncryptRequest"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool disableNewVersionNotification
        {
            get { return ((bool)(this["disableNewVersionNotification"])); }
            set { this["disableNewVersionNotification"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string OnlinePluginZipFileVersion
        {
            get { return ((string)(this["OnlinePluginZipFileVersion"])); }
            set { this["OnlinePluginZipFileVersion"] = value; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CalmeRiaOutlookPlugin")]
        public string OnlinePluginZipFileName
        {
            get { return ((string)(this["OnlinePluginZipFileName"])); }
        }
    }
}
