/*
 * Turns failures from server requests into Italian message boxes and, for credential failures,
 * into a throttled dialog that may open the options page. ValidateResponse raises typed exceptions
 * from a RestSharp response, and HandleExceptions dispatches them by runtime type. Each kind has a
 * counter and a show-once flag kept in static fields, so every caller shares them. These fields
 * work with flags on Global, such as ErrorDialogIsOpen and OptionsPageIsOpen, so that concurrent
 * callers don't stack dialogs. Calls made from worker threads have their UI work marshalled onto
 * the Explorer form with Invoke.
 */
using FendeDor.Exceptions;
using FendeDor.Security.Exceptions;
using FendeDor.Security.Helpers;
using System;
using System.Net;
using System.Windows.Forms;

namespace FendeDor.Security.Exceptions
{
    public static class ExceptionCentral
    {
        /// <summary>
        /// When true, HandleCredentialsException spends Global.AuthReTries on resetting the
        /// Explorer UI instead of reporting, until the first authentication on opening succeeds or
        /// the retries run out.
        /// </summary>
        public static bool DelayCredentialsExceptionOnStartup = false;

        /// <summary>
        /// One action plus one for each of three enabled Settings flags, giving 1 to 4.
        /// HandleCredentialsException uses this value both as its show-once threshold and as its
        /// modulus.
        /// </summary>
        public static int NumberOfRequestsForEachUiUpdate
        {
            get
            {
                int numberOfActions = 1;
                if (FendeDor.Helpers.Settings.ShowBlocked) numberOfActions++;
                if (FendeDor.Helpers.Settings.ShowBroken) numberOfActions++;
                if (FendeDor.Helpers.Settings.ShowInfected) numberOfActions++;
                return numberOfActions;
            }
        }
        #region Exceptions
        /// <summary>
        /// Flag and counter pairs, one per exception kind; with a flag true, HandleExceptions skips
        /// that kind once its counter is above zero, so only the first report shows.
        /// </summary>
        public static bool ShowRequestExceptionOnce = false;
        public static int RequestExceptionCounter = 0;

        public static bool ShowNotConfiguredExceptionOnce = false;
        public static int NotConfiguredExceptionCounter = 0;

        public static bool ShowInvalidCredentialsExceptionOnce = false;
        public static int InvalidCredentialsExceptionCounter = 0;

        public static bool ShowInvalidParametersExceptionOnce = false;
        public static int InvalidParametersExceptionCounter = 0;

        public static bool ShowSecureConnectionFailedExceptionOnce = false;
        public static int SecureConnectionFailedExceptionCounter = 0;

        public static bool ShowWebExceptionOnce = false;
        public static int WebExceptionCounter = 0;

        /// <summary>
        /// Clears every show-once flag so each kind is reported every time; counters are left
        /// untouched.
        /// </summary>
        public static void ShowAllExceptions()
        {
            ExceptionCentral.ShowRequestExceptionOnce = false;
            ExceptionCentral.ShowNotConfiguredExceptionOnce = false;
            ExceptionCentral.ShowInvalidCredentialsExceptionOnce = false;
            ExceptionCentral.ShowInvalidParametersExceptionOnce = false;
            ExceptionCentral.ShowSecureConnectionFailedExceptionOnce = false;
            ExceptionCentral.ShowWebExceptionOnce = false;
        }

        /// <summary>
        /// Zeroes all counters, which lets show-once kinds report one more time and restarts the
        /// credentials modulus cycle from 1.
        /// </summary>
        public static void ResetAllExceptionCounters()
        {
            ExceptionCentral.RequestExceptionCounter = 0;
            ExceptionCentral.NotConfiguredExceptionCounter = 0;
            ExceptionCentral.InvalidCredentialsExceptionCounter = 0;
            ExceptionCentral.InvalidParametersExceptionCounter = 0;
            ExceptionCentral.SecureConnectionFailedExceptionCounter = 0;
            ExceptionCentral.WebExceptionCounter = 0;
        }

        /// <summary>
        /// Branches are tested in order and the first match wins. Missing and invalid credentials
        /// both go to HandleCredentialsException, which applies its own throttling. An unmatched
        /// exception shows the caller's message or a generic one, or is rethrown when
        /// handleGenericException is false.
        /// </summary>
        public static void HandleExceptions(Exception Ex, string genericExceptionMessage = "", bool handleGenericException = true)
        {
            if (Ex is RequestException)
            {
                // The counter rises before the dialog, so with show-once on, the second and later
                // request errors return here.
                if (ExceptionCentral.ShowRequestExceptionOnce && ExceptionCentral.RequestExceptionCounter > 0) return;
                ExceptionCentral.RequestExceptionCounter++;
                MessageBox.Show("Impossibile completare la richiesta al server di CalmeRia ( HTTP Status diverso da OK o nessuna risposta ). L'operazione è stata annullata.", "Errore Calmeria Plugin", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (Ex is NotConfiguredException)
            {
                HandleCredentialsException(CredentialsExceptionReason.Missing);
            }
            else if (Ex is InvalidCredentialsException)
            {
                HandleCredentialsException(CredentialsExceptionReason.Invalid);
            }
            else if (Ex is InvalidParametersException)
            {
                if (ExceptionCentral.ShowInvalidParametersExceptionOnce && ExceptionCentral.InvalidParametersExceptionCounter > 0) return;
                ExceptionCentral.InvalidParametersExceptionCounter++;
                MessageBox.Show("ID Messaggio mancante", "Errore Calmeria Plugin", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (Ex is SecureConnectionFailedException)
            {
                if (ExceptionCentral.ShowSecureConnectionFailedExceptionOnce && ExceptionCentral.SecureConnectionFailedExceptionCounter > 0) return;
                ExceptionCentral.SecureConnectionFailedExceptionCounter++;
                // The exception's own message leads, so a SecureConnectionFailedException shows
                // its fixed base text plus any appended detail, then this suffix.
                MessageBox.Show(Ex.Message + " al server di CalmeRia" , "Errore Calmeria Plugin", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (Ex is WebException && Ex.Message.ToLower().IndexOf("impossibile risolvere il nome remoto:") != -1)
            {
                // Only WebExceptions whose lowercased message contains the given text land here;
                // other WebExceptions fall through to the generic branch.
                if (ExceptionCentral.ShowWebExceptionOnce && ExceptionCentral.WebExceptionCounter > 0) return;
                ExceptionCentral.WebExceptionCounter++;
                MessageBox.Show("Calmeria Plugin: Connessione a Internet assente. Non è stato possibile controllare gli aggiornamenti o completare una richiesta dati", "Errore Calmeria Plugin", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (handleGenericException)
                {
                    if (!string.IsNullOrEmpty(genericExceptionMessage))
                        MessageBox.Show(genericExceptionMessage, "Errore Calmeria Plugin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("Si è verificato un errore imprevisto nel plugin di CalmeRia.", "Errore Calmeria Plugin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Hands the same exception object back to the caller when generic handling is
                    // declined.
                    throw Ex;
                }
            }
        }

        /// <summary>
        /// Chooses whether HandleCredentialsException opens the options page modally after its
        /// message box.
        /// </summary>
        public static bool OpenOptionsPageOnWrongCredentials = true;
        public static bool OpenOptionsPageOnWrongCredentialsJustOnce = true;

        /// <summary>
        /// Distinct negative sentinel codes kept within -1 to -3, one per failure kind.
        /// </summary>
        public static int IntegerFlagIndicatingWrongCredentials
        {
            get
            {
                // this MUST be inside the range [-1, -3]
                return -1;
            }
        }
        public static int IntegerFlagIndicatingSecureConnectionFailed
        {
            get
            {
                // this MUST be inside the range [-1, -3]
                return -2;
            }
        }
        public static int IntegerFlagIndicatingRequestException
        {
            get
            {
                // this MUST be inside the range [-1, -3]
                return -3;
            }
        }

        /// <summary>
        /// Throttled report for credential failures. During the startup delay, a retry is spent on
        /// resetting the UI and nothing is counted. After that, each call bumps the shared counter,
        /// and only calls landing on a multiple of NumberOfRequestsForEachUiUpdate go on. The call
        /// then also stops if the Explorer isn't loaded or a dialog or options page is already
        /// open.
        /// </summary>
        public static void HandleCredentialsException(CredentialsExceptionReason credentialsExceptionReason = CredentialsExceptionReason.Invalid)
        {
            if (DelayCredentialsExceptionOnStartup)
            {
                // Each call consumes one retry while the first authentication has not succeeded;
                // the exception counter is not touched on this path.
                if (!Global.FirstAuthOnOutlookOpeningWasSuccessful && Global.AuthReTries > 0)
                {
                    Global.AuthReTries--;
                    Explorer explorer = (Explorer)Application.OpenForms["Explorer"];
                    explorer.ResetUI();
                    return;
                }
            }
            // With show-once on, N = 3 lets the counter climb to 4; only the third increment
            // passes the modulus test, so exactly one dialog appears before everything returns
            // here.
            if (ExceptionCentral.ShowInvalidCredentialsExceptionOnce && ExceptionCentral.InvalidCredentialsExceptionCounter > ExceptionCentral.NumberOfRequestsForEachUiUpdate) return;

            // Interlocked.Increment returns the new value, so concurrent callers each get a
            // distinct count and only one of them lands on each multiple.
            int invalidCredentialsExceptionCount = System.Threading.Interlocked.Increment(ref ExceptionCentral.InvalidCredentialsExceptionCounter);

            // this avoids that the code below runs more than one time due to the multiple threads that could run this method
            if (invalidCredentialsExceptionCount % ExceptionCentral.NumberOfRequestsForEachUiUpdate != 0) return;

            // The failure is still counted above even when no dialog can be shown yet.
            if (Global.ExplorerLoaded == false)
            {
                return;
            }

            // ErrorDialogIsOpen is set around each message box below, so a report that arrives
            // while one is showing is dropped rather than queued.
            if (Global.ErrorDialogIsOpen)
            {
                return;
            }
            if (Global.OptionsPageIsOpen) return;

            if (ExceptionCentral.OpenOptionsPageOnWrongCredentials)
            {
                // Off the UI thread, Invoke runs the same switch on the Explorer's thread and
                // blocks until the dialogs close; on the UI thread it runs directly.
                if (Application.OpenForms["Explorer"].InvokeRequired == true)
                {
                    Application.OpenForms["Explorer"].Invoke(new Explorer.ShowDialogWindow(() =>
                    {
                        switch (credentialsExceptionReason)
                        {
                            case CredentialsExceptionReason.Missing:
                                Global.ErrorDialogIsOpen = true;
                                MessageBox.Show("Username e/o password non sono state impostate. Apro il pannello di configurazione, correggi per favore", "Errore Calmeria Plugin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                Global.ErrorDialogIsOpen = false;
                                break;
                            case CredentialsExceptionReason.Invalid:
                                Global.ErrorDialogIsOpen = true;
                                MessageBox.Show("Username e/o password sono errate. Apro il pannello di configurazione, correggi per favore", "Errore Calmeria Plugin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                Global.ErrorDialogIsOpen = false;
                                break;
                        }

                        // Opened modally only after the message box has been dismissed.
                        Forms.OptionsPage options = new Forms.OptionsPage();
                        options.ShowDialog();
                    }));
                } else
                {
                    switch (credentialsExceptionReason)
                    {
                        case CredentialsExceptionReason.Missing:
                            Global.ErrorDialogIsOpen = true;
                            MessageBox.Show("Username e/o password non sono state impostate. Apro il pannello di configurazione, correggi per favore", "Errore Calmeria Plugin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Global.ErrorDialogIsOpen = false;
                            break;
                        case CredentialsExceptionReason.Invalid:
                            Global.ErrorDialogIsOpen = true;
                            MessageBox.Show("Username e/o password sono errate. Apro il pannello di configurazione, correggi per favore", "Errore Calmeria Plugin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Global.ErrorDialogIsOpen = false;
                            break;
                    }

                    Forms.OptionsPage options = new Forms.OptionsPage();
                    options.ShowDialog();
                }
            }
            else
            {
                // Same messages as above, without opening the options page afterwards.
                if (Application.OpenForms["Explorer"].InvokeRequired == true)
                {
                    Application.OpenForms["Explorer"].Invoke(new Explorer.ShowDialogWindow(() =>
                    {
                        switch (credentialsExceptionReason)
                        {
                            case CredentialsExceptionReason.Missing:
                                Global.ErrorDialogIsOpen = true;
                                MessageBox.Show("Username e/o password non sono state impostate. Apro il pannello di configurazione, correggi per favore", "Errore Calmeria Plugin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                Global.ErrorDialogIsOpen = false;
                                break;
                            case CredentialsExceptionReason.Invalid:
                                Global.ErrorDialogIsOpen = true;
                                MessageBox.Show("Username e/o password sono errate. Apro il pannello di configurazione, correggi per favore", "Errore Calmeria Plugin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                Global.ErrorDialogIsOpen = false;
                                break;
                        }
                    }));
                }
                else
                {
                    switch (credentialsExceptionReason)
                    {
                        case CredentialsExceptionReason.Missing:
                            Global.ErrorDialogIsOpen = true;
                            MessageBox.Show("Username e/o password non sono state impostate. Apro il pannello di configurazione, correggi per favore", "Errore Calmeria Plugin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Global.ErrorDialogIsOpen = false;
                            break;
                        case CredentialsExceptionReason.Invalid:
                            Global.ErrorDialogIsOpen = true;
                            MessageBox.Show("Username e/o password sono errate. Apro il pannello di configurazione, correggi per favore", "Errore Calmeria Plugin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Global.ErrorDialogIsOpen = false;
                            break;
                    }
                }
            }
        }



        /// <summary>
        /// When the Explorer is loaded and the call comes from another thread, the prompt and
        /// options page run through Invoke. Otherwise both show on the current thread, with
        /// ErrorDialogIsOpen set around the message box.
        /// </summary>
        public static void HandleMissingCredentialsExceptionAtStartup()
        {
            if (Global.ExplorerLoaded && Application.OpenForms["Explorer"].InvokeRequired == true)
            {
                Application.OpenForms["Explorer"].Invoke(new Explorer.ShowDialogWindow(() =>
                {
                    MessageBox.Show("E' necessario configurare il plugin di CalmeRia.\nApro il pannello di configurazione, immetti username e password per favore", "Configurazione plugin di Calmeria", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Forms.OptionsPage options = new Forms.OptionsPage();
                    options.ShowDialog();
                }));
            } else
            {
                Global.ErrorDialogIsOpen = true;
                MessageBox.Show("E' necessario configurare il plugin di CalmeRia.\nApro il pannello di configurazione, immetti username e password per favore", "Configurazione plugin di Calmeria", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Global.ErrorDialogIsOpen = false;

                Forms.OptionsPage options = new Forms.OptionsPage();
                options.ShowDialog();
            }
        }

        /// <summary>
        /// Used from the options page. It restores the cached settings first, counts the failure,
        /// shows the reason and, by default, throws InvalidCredentialsException so control leaves
        /// the caller; pass false to return normally.
        /// </summary>
        public static void HandleCredentialsExceptionInTheOptionsPage(CredentialsExceptionReason credentialsExceptionReason, Forms.OptionsPageCache cache, bool weAreInNativeOutlookAddInOptionsPage = true)
        {
            Controllers.CalmeRiaOptionsPageAction.restoreInitialSettingsValues(cache);

            // Shares the counter with HandleCredentialsException, so each call here shifts that
            // method's modulus cycle by one.
            ExceptionCentral.InvalidCredentialsExceptionCounter++;
            switch (credentialsExceptionReason)
            {
                case CredentialsExceptionReason.Missing:
                    MessageBox.Show("Username e/o password sono mancanti, correggi per favore", "Errore Calmeria Plugin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case CredentialsExceptionReason.Invalid:
                    MessageBox.Show("Username e/o password sono errate, correggi per favore", "Errore Calmeria Plugin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }

            if (weAreInNativeOutlookAddInOptionsPage)
            {
                throw new InvalidCredentialsException();
            }
        }
        #endregion
        /// <summary>
        /// Checks run in order. A non-OK status throws RequestException carrying the transport
        /// error. Blank content throws only when it is disallowed. The trimmed reply
        /// KO:UserPwdError becomes InvalidCredentialsException. A non-blank expected value must
        /// equal the trimmed content, so " OK " passes against "OK".
        /// </summary>
        public static void ValidateResponse(RestSharp.IRestResponse response, bool responseCanBeEmpty = true, string whatResponseShouldBe = "")
        {
            if (response.StatusCode != System.Net.HttpStatusCode.OK) throw new RequestException(response.ErrorException);
            if (!responseCanBeEmpty)
            {
                if (string.IsNullOrWhiteSpace(response.Content)) throw new RequestException();
            }

            if (response.Content.Trim() == "KO:UserPwdError") throw new InvalidCredentialsException();
            if (!string.IsNullOrWhiteSpace(whatResponseShouldBe))
            {
                if (response.Content.Trim() != whatResponseShouldBe) throw new RequestException();
            }
        }

    }
}
