/*
 * Wraps the application's persisted settings. Each property reads straight from
 * Properties.Settings.Default, and each setter writes the value and saves at once, so every
 * assignment is persisted immediately and assigning several properties saves several times.
 * Connector compares its own copies of the URL and credentials against these properties before
 * each request. It also calls IsConfigured first and gives up without a network call when that
 * returns false.
 */
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Windows.Forms;
using FendeDor.Properties;

namespace FendeDor.Helpers
{
    public static class Settings
    {
        public static string ServiceUrl
        {
            get
            {
                return FendeDor.Properties.Settings.Default.ServiceUrl;
            }
            set
            {
                FendeDor.Properties.Settings.Default.ServiceUrl = value;
                FendeDor.Properties.Settings.Default.Save();
            }
        }
        public static string UserName
        {
            get
            {
                return FendeDor.Properties.Settings.Default.UserName;
            }
            set
            {
                FendeDor.Properties.Settings.Default.UserName = value;
                FendeDor.Properties.Settings.Default.Save();
            }
        }
        public static string Password
        {
            get
            {
                return FendeDor.Properties.Settings.Default.Password;
            }
            set
            {
                FendeDor.Properties.Settings.Default.Password = value;
                FendeDor.Properties.Settings.Default.Save();
            }
        }
        public static bool ShowInfected
        {
            get
            {
                return FendeDor.Properties.Settings.Default.ShowInfected;
            }
            set
            {
                FendeDor.Properties.Settings.Default.ShowInfected = value;
                FendeDor.Properties.Settings.Default.Save();
            }
        }
        public static bool ShowBroken
        {
            get
            {
                return FendeDor.Properties.Settings.Default.ShowBroken;
            }
            set
            {
                FendeDor.Properties.Settings.Default.ShowBroken = value;
                FendeDor.Properties.Settings.Default.Save();
            }
        }
        public static bool ShowBlocked
        {
            get
            {
                return FendeDor.Properties.Settings.Default.ShowBlocked;
            }
            set
            {
                FendeDor.Properties.Settings.Default.ShowBlocked = value;
                FendeDor.Properties.Settings.Default.Save();
            }
        }
        public static int UpdateInterval
        {
            get
            {
                return FendeDor.Properties.Settings.Default.UpdateInterval;
            }
            set
            {
                // Zero and negative values are stored as 1, so setting -5 saves 1 and setting 30
                // saves 30. The getter does not clamp, so a value stored by other means is
                // returned unchanged.
                FendeDor.Properties.Settings.Default.UpdateInterval = (value > 0) ? value : 1;
                FendeDor.Properties.Settings.Default.Save();
            }
        }

        public static bool IsConfigured()
        {
            // IsNullOrEmpty lets a whitespace-only value count as set. Each check reads the
            // persisted setting anew rather than any cached copy.
            return !string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(Password) && !string.IsNullOrEmpty(ServiceUrl);
        }
    }
}
