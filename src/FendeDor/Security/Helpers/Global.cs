/*
 * Static flags shared by the whole add-in, plus a check that asks the connector singleton for the
 * spam total and reads the wrong-credentials flag value as failed credentials.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Office.Interop.Outlook;
using RestSharp;
using FendeDor.Helpers;
using FendeDor.Security.Exceptions;

namespace FendeDor.Security.Helpers
{
    public static class Global
    {
        public static bool OptionsPageIsBusyProcessing { get; set; } = false;

        public static bool ExplorerLoaded = false;

        public static bool OptionsPageIsOpen = false;

        public static bool ErrorDialogIsOpen = false;

        /// <summary>
        /// Costs a server round trip on every call, since it fetches the spam total each time.
        /// </summary>
        public static async Task<bool> CredentialsAreNotValid()
        {
            int? spamCount = await Connector.Instance.GetSpamTotal();
            // Only the wrong-credentials flag means invalid credentials; a null count compares
            // unequal, so it counts as valid.
            return spamCount == ExceptionCentral.IntegerFlagIndicatingWrongCredentials;
        }

        /// <summary>
        /// A plain mutable static, so any caller can change it, and nothing in this class resets
        /// it.
        /// </summary>
        public static int AuthReTries = 6;

        public static bool ThisIsTheVeryFirstAuth = true;

        public static bool FirstAuthOnOutlookOpeningWasSuccessful = true;
    }
}
