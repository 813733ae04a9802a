/*
 * Opens the downloader's window only when the command line has the expected shape. Otherwise an
 * error box is shown and the process ends without opening any window.
 */
using System;
using System.Windows.Forms;

namespace calmeriaplugindownloader
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if(CommandLineIsValid(Environment.GetCommandLineArgs()))
            {
                Application.Run(new PluginDownloadUI());
            }


        }

        static bool CommandLineIsValid(string[] commandLineArgs)
        {
            // GetCommandLineArgs puts the program path at index 0, so five entries means the
            // program, -s, a value, -f and a value. Only the two flags are compared, exactly and
            // in that order; the values are not checked.
            if (commandLineArgs.Length != 5)
            {
                MessageBox.Show("Number of command line arguments, is invalid", "calmeriaplugindownloader.exe error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            var argumentsAreValid = commandLineArgs[1] == "-s" && commandLineArgs[3] == "-f";
            if (!argumentsAreValid)
            {
                MessageBox.Show("Invalid command line arguments", "calmeriaplugindownloader.exe error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }
    }
}
