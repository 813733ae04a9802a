// The stand-in Outlook program (not Outlook): the host's part only. It loads FendeDor.dll from
// its own folder, creates the class whose ProgId is FendeDor.AddinModule, hands it the
// application object, raises its startup events, and shows its ribbon buttons and forms.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AddinExpress.MSO;

namespace OutlookHost
{
    public static class Program
    {
        public const string AddinProgId = "FendeDor.AddinModule";

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            var module = LoadAddin(AppDomain.CurrentDomain.BaseDirectory);
            var store = new HostStore("Posta", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mail"));

            var window = new MainWindow(module, store);
            module.OnConnection(store);
            module.OnStartupComplete();
            window.LoadAddin();
            Application.Run(window);
        }

        /// <summary>Creates the add-in as Outlook does: the class of FendeDor.dll with its ProgId.</summary>
        public static ADXAddinModule LoadAddin(string folder)
        {
            var assembly = Assembly.LoadFrom(Path.Combine(folder, "FendeDor.dll"));
            var type = assembly.GetTypes().First(t => t.GetCustomAttribute<ProgIdAttribute>()?.Value == AddinProgId);
            return (ADXAddinModule)Activator.CreateInstance(type);
        }
    }
}
