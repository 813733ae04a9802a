/*
 * Lets the user edit the stored credentials, the display filters and the refresh interval, and
 * writes the edited values into Settings. On load the controls are filled from Settings, the same
 * values are saved in an OptionsPageCache as a baseline, and only then are the change handlers
 * attached, so Apply turns on only after an edit. OK and Apply both run applyOptions_Apply, which
 * writes Settings, refreshes the connector, checks the credentials and reloads the Explorer form.
 * Global flags mark the page as open and keep two applies from running at once, and the reload
 * timer is paused while the page is open.
 */
using FendeDor.Helpers;
using System;
using System.Windows.Forms;
using FendeDor.Security.Exceptions;
using FendeDor.Security.Controllers;
using FendeDor.Security.Helpers;

namespace FendeDor.Security.Forms
{
    public partial class OptionsPage : Form
    {
        // Variabile di cache.
        private readonly OptionsPageCache cache = new OptionsPageCache();

        // Variabile di processo.
        private readonly Credentials credentials = new Credentials();

        public OptionsPage()
        {
            InitializeComponent();
        }

        // Routines.
        #region Routines

        // Set standard options page values on load.
        private void OptionsPage_Load(object sender, EventArgs e)
        {
            // Cleared again in OptionsPage_FormClosing.
            Global.OptionsPageIsOpen = true;

            // Pause reload timer.
            CalmeRiaExplorerAction explorerAction = new CalmeRiaExplorerAction();
            explorerAction.PauseReloadTimer();

            userInput.Text = Settings.UserName;
            passInput.Text = Settings.Password;
            infectedCheckbox.Checked = Settings.ShowInfected;
            brokenCheckbox.Checked = Settings.ShowBroken;
            blockedCheckbox.Checked = Settings.ShowBlocked;
            // NumericUpDown throws if the assigned value is below its Minimum of 1, so a stored
            // interval of 0 would stop the load here.
            timerInput.Value = Settings.UpdateInterval;

            // The username is stored trimmed, matching the trimmed comparison in
            // ControlsStartingValueDidNotChange.
            CalmeRiaOptionsPageAction.UpdateCache(cache, userInput.Text.Trim(), passInput.Text, infectedCheckbox.Checked, brokenCheckbox.Checked, blockedCheckbox.Checked, timerInput.Value);

            // Attached only after the cache holds the loaded values; if the handlers had run
            // during the assignments above, the comparison against a still-empty cache would have
            // enabled Apply with nothing edited.
            userInput.TextChanged += new System.EventHandler(this.EnableApplyButton);
            passInput.TextChanged += new System.EventHandler(this.EnableApplyButton);
            infectedCheckbox.CheckedChanged += new System.EventHandler(this.EnableApplyButton);
            brokenCheckbox.CheckedChanged += new System.EventHandler(this.EnableApplyButton);
            blockedCheckbox.CheckedChanged += new System.EventHandler(this.EnableApplyButton);
            timerInput.ValueChanged += new System.EventHandler(this.EnableApplyButton);
        }

        // Check if the controls change their starting values.
        private bool ControlsStartingValueDidNotChange()
        {
            // Example: the cache holds "alice" and the box holds "alice  "; the trimmed text
            // equals the cache, so with no other change Apply stays off. The password is compared
            // untrimmed, so an added space there counts as a change.
            return (cache.UserInput == userInput.Text.Trim() &&
                cache.PassInput == passInput.Text &&
                cache.InfectedCheckbox == infectedCheckbox.Checked &&
                cache.BrokenCheckbox == brokenCheckbox.Checked &&
                cache.BlockedCheckbox == blockedCheckbox.Checked &&
                cache.TimerInput == timerInput.Value);
        }

        // Verify if the required credential values have been set
        // and eventually:
        // Disable the apply button if the values weren't set.
        private bool RequiredValuesNotSet
        {
            get
            {
                // True only when both boxes are blank or whitespace; one filled box is enough for
                // this check to pass.
                return string.IsNullOrWhiteSpace(userInput.Text) &&
                    string.IsNullOrWhiteSpace(passInput.Text);
            }
        }

        // Enable or Disable the apply button according to the values changed.
        public void EnableApplyButton(Object sender, EventArgs e)
        {
            // Blank credentials come first: Apply is disabled before any comparison with the cache
            // is made.
            if (RequiredValuesNotSet)
            {
                btnApply.Enabled = false;
                return;

            }

            if (ControlsStartingValueDidNotChange())
            {
                btnApply.Enabled = false;
                return;
            }

            btnApply.Enabled = true;
        }

        // Apply all options.
        #pragma warning disable 
        private async System.Threading.Tasks.Task applyOptions_Apply(object sender, EventArgs e)
        {
            // Prevent overlapping from the async collegue.
            if (Global.OptionsPageIsBusyProcessing) 
            { 
                // The flag is set before the first await, so a second click during validation
                // returns here instead of starting a second apply.
                return; 
            } 
 
            // Each path below clears it again: the early returns, the inner finally and the outer
            // catch.
            Global.OptionsPageIsBusyProcessing = true;
            
            try
            {
                // Refresh runtime vars.
                Settings.UserName = userInput.Text.Trim();
                // Settings take the new values before any check, while the cache is updated only
                // after both checks pass, so after a rejection Apply still compares against the
                // old values.
                Settings.Password = passInput.Text;
                Settings.ShowInfected = infectedCheckbox.Checked;
                Settings.ShowBroken = brokenCheckbox.Checked;
                Settings.ShowBlocked = blockedCheckbox.Checked;
                // int.Parse reads the control's text; text that is not an integer throws and is
                // handled by the outer catch.
                Settings.UpdateInterval = int.Parse(timerInput.Text);

                // Refresh connection object with new credentials.
                Connector.Instance.UpdateParameters();

                // Check if the credentials are set.
                // Why this check: if the credentials aren't set,
                //                 we can't check their validity.
                if (!Settings.IsConfigured())
                {
                    // Reports the missing credentials and stops without touching the cache.
                    ExceptionCentral.HandleCredentialsExceptionInTheOptionsPage(CredentialsExceptionReason.Missing, cache, false);
                    Global.OptionsPageIsBusyProcessing = false;
                    return;
                }

                // Check if the credentials are valid.
                if (await CalmeRiaOptionsPageAction.UsernameAndOrPasswordAreWrong(credentials) == true)
                {
                    ExceptionCentral.HandleCredentialsExceptionInTheOptionsPage(CredentialsExceptionReason.Invalid, cache, false);
                    Global.OptionsPageIsBusyProcessing = false;
                    return;
                }

                // Confirm options.
                try
                {
                    // Update cache with the new starting values.
                    CalmeRiaOptionsPageAction.UpdateCache(cache, userInput.Text.Trim(), passInput.Text, infectedCheckbox.Checked, brokenCheckbox.Checked, blockedCheckbox.Checked, timerInput.Value);

                    // Reset exceptions counters.
                    ExceptionCentral.ResetAllExceptionCounters();

                    // Reload the add-in stuff only when the "Apply button" is pressed.
                    // (Not when the form is closed)
                    Explorer explorerForm = (Explorer)Application.OpenForms["Explorer"];
                    // Application.OpenForms returns null for a name that is not open, so without
                    // an Explorer form this call throws and the inner catch reports it.
                    explorerForm.ReloadExplorerForm();

                    // Cleared before Close so the flag is already free when the form closes; the
                    // finally below clears it again.
                    Global.OptionsPageIsBusyProcessing = false;

                    // sender is the clicked button passed through by the click handlers; OK closes
                    // the page, Apply leaves it open.
                    if (((Button)sender).Name == "btnOK")
                    {
                        Close();
                    }

                    return;

                }
                catch (Exception Ex)
                {
                    ExceptionCentral.HandleExceptions(
                        Ex,
                        "Errore nella pagina personalizzata delle opzioni plugin.",
                        true
                        );                

                    return;

                }
                finally
                {
                    // Runs on the return paths and after the inner catch alike.
                    Global.OptionsPageIsBusyProcessing = false;
                }

            }
            catch(Exception Ex)
            {
                // Reached by failures outside the inner try, such as parsing the interval,
                // refreshing the connector or the credential checks.
                Global.OptionsPageIsBusyProcessing = false;
                ExceptionCentral.HandleExceptions(
                Ex,
                "Errore nella pagina personalizzata delle opzioni plugin.",
                true
                );
            }

        }
        #pragma warning restore 

        // Button apply handler for OK press.
        private async void btnOK_Click(object sender, EventArgs e)
        {
            // The button is passed on as sender so applyOptions_Apply can tell OK from Apply.
            await applyOptions_Apply(sender, e);
        }

        // Button apply handler for Apply press.
        private async void btnApply_Click(object sender, EventArgs e)
        {
            await applyOptions_Apply(sender, e);
        }

        // Return values
        public CheckBox BlockedCheckbox
        {
            // These accessors return the controls themselves, not snapshots of their values.
            get { return blockedCheckbox; }
        }
        public CheckBox BrokenCheckbox
        {
            get { return brokenCheckbox; }
        }
        public CheckBox InfectedCheckbox
        {
            get { return infectedCheckbox; }
        }
        public NumericUpDown TimerInput
        {
            get { return timerInput; }
        }
        public TextBox UserInput
        {
            get { return userInput; }
        }
        public TextBox PassInput
        {
            get { return passInput; }
        }

        private void OptionsPage_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Mirrors the flag set in OptionsPage_Load.
            Global.OptionsPageIsOpen = false;

            // Resume the reload timer paused in OptionsPage_Load.
            new CalmeRiaExplorerAction().ResumeReloadTimer();
        }
        #endregion

    }
}
