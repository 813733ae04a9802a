/*
 * Shows an Outlook side pane with mail totals for spam, blocked, broken and infected mail, fetched
 * from Connector, and a toolbar for reloading, options, help and a portal login.
 * ReloadExplorerForm starts every refresh: it restarts ReloadTimer, disables the reload and web
 * buttons, sets IsUpdating and runs ReloadTotals on a pool thread. ReloadTotals awaits the
 * Connector totals and passes them to UpdateExplorerData, which moves to the UI thread, writes the
 * labels, sets the buttons and clears IsUpdating. While IsUpdating is true, a further refresh
 * request does nothing. Clicking a category row whose count is shown opens a Manager window for
 * that category.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Drawing;
using FendeDor.Helpers;
using FendeDor.Security.Controllers;
using FendeDor.Security.Helpers;
using FendeDor.Security.Exceptions;
using FendeDor.Security.Forms;
using GlobalVar = FendeDor.Security.Helpers.Global;

namespace FendeDor
{
    /// <summary>
    /// Outlook pane showing per-category totals from Connector. Refreshes come from the
    /// constructor, the timer, the reload button, and the async load that finishes on the UI
    /// thread.
    /// </summary>
    public class Explorer : AddinExpress.OL.ADXOlForm
    {
        private ToolStrip ToolStrip;
        private ToolStripLabel ToolStripLabel;
        private ToolStripButton ReloadButton;
        private ToolStripButton StatsButton;
        private ToolStripButton WebButton;
        private Panel SpamPanel;
        private Label SpamQty;
        private Label SpamLabel;
        private PictureBox SpamIcon;
        private Panel BrokenPanel;
        private Label BrokenQty;
        private PictureBox BrokenIcon;
        private Label BrokenLabel;
        private Panel InfectedPanel;
        private Label InfectedQty;
        private Label InfectedLabel;
        private PictureBox InfectedIcon;
        private Panel BlockedPanel;
        private Label BlockedQty;
        private Label BlockedLabel;
        private PictureBox BlockedIcon;
        private TableLayoutPanel TotalsPanel;
        private ToolStripButton ExplorerHelpButton;
        private ToolStripButton ConfigButton;
        private ToolStripButton RemoveCredentialsButton;
        /// <summary>
        /// Set by ReloadExplorerForm and cleared by UpdateExplorerData or by the catch in
        /// ReloadTotals; it is the only check that keeps two loads from overlapping.
        /// </summary>
        private bool IsUpdating = false;
        /// <summary>
        /// Read-only access to the same Timer instance that ReloadExplorerForm stops, reconfigures
        /// and restarts on each pass.
        /// </summary>
        public Timer ExplorerReloadTimer => ReloadTimer;
        /// <summary>
        /// This is System.Windows.Forms.Timer, the only Timer among the using directives, so Tick
        /// is raised on the UI thread and ReloadTimer_Tick may touch controls directly.
        /// </summary>
        private readonly Timer ReloadTimer = new Timer();
        private Label VersionLabel;
        private IContainer components = null;

        /// <summary>
        /// Controls are built first because ReloadExplorerForm reads and writes panels and buttons,
        /// so the first load starts during construction, before the pane is shown.
        /// </summary>
        public Explorer()
        {
            InitializeComponent();
            ReloadExplorerForm();
        }

        /// <summary>
        /// Callers are the constructor, ReloadTimer_Tick and ReloadButton_Click, all on the UI
        /// thread. It returns at once, and the totals appear later when the background pass reaches
        /// UpdateExplorerData.
        /// </summary>
        public void ReloadExplorerForm()
        {
            // While the system is suspended, only the exception counters are reset. The timer,
            // panels and buttons keep their current state.
            if(CalmeRiaSystemManager.SystemStatus == Security.Types.OsStatus.Suspended)
            {
                ExceptionCentral.ResetAllExceptionCounters();
                return;
            }
            if (!IsUpdating)
            {
                //Is Configured Controller
                if (!Settings.IsConfigured())
                {
                    ExceptionCentral.HandleCredentialsException(CredentialsExceptionReason.Missing);
                }

                // Stopping before changing Interval and starting again restarts the countdown, so
                // the next automatic tick comes one full interval after this pass begins.
                ReloadTimer.Stop();

                // Visibility is applied here from Settings and again in UpdateExplorerData, so a
                // changed setting shows at once, before the totals arrive.
                InfectedPanel.Visible = Settings.ShowInfected;
                BrokenPanel.Visible = Settings.ShowBroken;
                BlockedPanel.Visible = Settings.ShowBlocked;

                // Removed before it is added, so each pass leaves one Tick subscription and a tick
                // reloads once.
                ReloadTimer.Tick -= new EventHandler(ReloadTimer_Tick);
                ReloadTimer.Tick += new EventHandler(ReloadTimer_Tick);
                // UpdateInterval is in minutes. For example, 5 minutes gives 300000 ms.
                // Convert.ToInt32 throws OverflowException above int.MaxValue ms, which is about
                // 24.8 days.
                ReloadTimer.Interval = Convert.ToInt32(TimeSpan.FromMinutes(Settings.UpdateInterval).TotalMilliseconds);
                ReloadTimer.Start();
                // UpdateExplorerData or the catch in ReloadTotals turns the reload button back on.
                // The web button depends on DisableControlsOnInvalidCredentialsOrWrongURL, so
                // after a caught failure it stays disabled until a later pass reaches
                // UpdateExplorerData.
                ReloadButton.Enabled = false;
                WebButton.Enabled = false;
                // IsUpdating stays true until UpdateExplorerData runs on the UI thread, or until
                // ReloadTotals catches a SystemException.
                IsUpdating = true; 
                // This runs off the UI thread, so every control change after it must go through
                // Invoke. Here that means UpdateExplorerData and ToggleWebBtn.
                Task.Run(async () => 
                {
                    await ReloadTotals(); 
                   
                });
            }
        }
        /// <summary>
        /// When reached from the Task.Run lambda there is no UI synchronization context, so the
        /// awaits resume on pool threads and every control change must marshal to the UI thread.
        /// </summary>
        public async Task ReloadTotals()
        {
            try
            {
                // Spam is requested on every pass. Unlike the other three categories, it has no
                // Settings switch.
                int? spam = await Connector.Instance.GetSpamTotal();
                // The three optional totals are fetched one after another, and only when their
                // category is shown. A hidden category stays null and shows as "-".
                int? infected = Settings.ShowInfected ? await Connector.Instance.GetInfectedTotal() : null;
                int? blocked = Settings.ShowBlocked ? await Connector.Instance.GetBlockedTotal() : null;
                int? broken = Settings.ShowBroken ? await Connector.Instance.GetBrokenTotal() : null;

                // Only a SystemException is caught. Any other exception type escapes the Task.Run
                // lambda unobserved and leaves IsUpdating true.
                UpdateExplorerData(spam, infected, blocked, broken);
            }catch(SystemException e)
            {
                // A failed pass lets the next tick or a press of the reload button try again.
                IsUpdating = false;
                // EnableToolstripBtn marshals to the UI thread, because this catch runs on a pool
                // thread when called from the Task.Run lambda.
                EnableToolstripBtn(ReloadButton);
            }
        }
        /// <summary>
        /// True when the value is one of the ExceptionCentral sentinel integers. Connector uses
        /// these in place of a count to signal credential, secure-connection or request failures.
        /// </summary>
        private bool conditionToDisableControl(int? valueToCheck)
        {
            // A null value compares unequal to every flag, so a hidden category whose total was
            // never fetched never counts as a failure.
            return valueToCheck == ExceptionCentral.IntegerFlagIndicatingWrongCredentials || valueToCheck == ExceptionCentral.IntegerFlagIndicatingSecureConnectionFailed || valueToCheck == ExceptionCentral.IntegerFlagIndicatingRequestException;
        }
        /// <summary>
        /// Runs on the UI thread from UpdateExplorerData. If the pane is not configured, ResetUI
        /// disables both buttons, and this overrides the reload button that UpdateExplorerData has
        /// just enabled.
        /// </summary>
        private void DisableControlsOnInvalidCredentialsOrWrongURL(int? spam,int? infected,int? blocked,int? broken)
        {
            if (!Settings.IsConfigured())
            {
                ResetUI();
                return;
            }
            // A sentinel from any single category disables the web button, even if the other
            // categories loaded.
            var conditionToDisable = conditionToDisableControl(spam) || conditionToDisableControl(infected) || conditionToDisableControl(blocked) || conditionToDisableControl(broken);
            // Example: spam 12, infected null, blocked 3 and broken null match no flag, so the
            // result is false and the web button is enabled.
            ToggleWebBtn(!conditionToDisable);
        }
        private void UpdateExplorerData(int? spam, int? infected, int? blocked, int? broken)
        {
            // Invoke waits until the UI thread has run the update, so ReloadTotals finishes only
            // after the labels and buttons are set.
            if (SpamQty.InvokeRequired)
            {
                SpamQty.Invoke(new UpdateExplorerDataDelegate(UpdateExplorerData), spam, infected, blocked, broken);
                return;
            }

            // Zero, null and sentinel values all display as "-". The click handlers test for "-",
            // so such a category never opens a Manager.
            SpamQty.Text = spam > 0 ? spam.ToString() : "-";
            // Settings are read again here, so if a category is switched on during a pass, it
            // shows "-" because its total was not requested.
            InfectedQty.Text = (Settings.ShowInfected && infected > 0) ? infected.ToString() : "-";
            InfectedPanel.Visible = Settings.ShowInfected;
            BrokenQty.Text = (Settings.ShowBroken && broken > 0) ? broken.ToString() : "-";
            BrokenPanel.Visible = Settings.ShowBroken;
            BlockedQty.Text = (Settings.ShowBlocked && blocked > 0) ? blocked.ToString() : "-";
            BlockedPanel.Visible = Settings.ShowBlocked;

            ReloadButton.Enabled = true;
            // This runs after the labels are filled, so a sentinel still shows as "-". The reload
            // button is re-enabled even on failure, which lets the user retry.
            DisableControlsOnInvalidCredentialsOrWrongURL(spam, infected, blocked, broken);
            IsUpdating = false;
            //Credentials controller
            if (spam == ExceptionCentral.IntegerFlagIndicatingWrongCredentials || infected == ExceptionCentral.IntegerFlagIndicatingWrongCredentials || blocked == ExceptionCentral.IntegerFlagIndicatingWrongCredentials || broken == ExceptionCentral.IntegerFlagIndicatingWrongCredentials)
            {
                // The invalid-credentials handler runs last, after IsUpdating is cleared. A reload
                // started from that handler is therefore not blocked.
                ExceptionCentral.HandleCredentialsException(CredentialsExceptionReason.Invalid);
            }
        }

        /// <summary>
        /// Its only callers are the four click handlers below, and it passes mailType unchanged to
        /// the Manager constructor.
        /// </summary>
        private void OpenManager(char mailType)
        {
            // Any open Manager is closed first, so only one category window exists at a time.
            // ToArray copies the list because closing a form changes Application.OpenForms.
            foreach (var openForm in Application.OpenForms.OfType<Manager>().ToArray()) openForm.Close();

            Form f = new Manager(mailType);
            // Show is not modal, so the pane stays usable while the Manager window is open.
            f.Show();
            f.Focus();
        }

        /// <summary>
        /// A tick that arrives while a pass is still running does nothing, because
        /// ReloadExplorerForm checks IsUpdating.
        /// </summary>
        internal void ReloadTimer_Tick(object sender, EventArgs e)
        {
            ReloadExplorerForm();
        }

        private void ReloadButton_Click(object sender, EventArgs e)
        {
            // Only a manual reload clears the exception counters first. Timer ticks call
            // ReloadExplorerForm without doing so.
            ExceptionCentral.ResetAllExceptionCounters();
            ReloadExplorerForm();
        }

        private void StatsButton_Click(object sender, EventArgs e)
        {
            // Opens Stats only if none is open, so repeated clicks do not stack windows.
            if(Application.OpenForms.OfType<Stats>().Count() == 0)
            {
                Form f = new Stats();
                f.Show();
                f.Focus();
            }
        }
        /// <summary>
        /// Both buttons stay disabled until a successful load or a credentials change re-enables
        /// them.
        /// </summary>
        public void ResetUI()
        {
            WebButton.Enabled = false;
            ReloadButton.Enabled = false;
        }
        /// <summary>
        /// Called from the catch in ReloadTotals. When that runs on a pool thread, Invoke re-enters
        /// this method on the UI thread, where InvokeRequired is false and the button is set.
        /// </summary>
        private void EnableToolstripBtn(ToolStripButton btn)
        {
            if (InvokeRequired)
            {
                Invoke(new EnableToolstripButton(EnableToolstripBtn), btn);
                return;
            }
            btn.Enabled = true;
        }
        /// <summary>
        /// These delegate types give Invoke a concrete delegate whose parameters match
        /// EnableToolstripBtn, ToggleWebBtn and UpdateExplorerData, so the arguments pass through
        /// unchanged.
        /// </summary>
        private delegate void EnableToolstripButton(ToolStripButton btn);
        public delegate void ShowDialogWindow();
        private delegate void ToggleWebButton(bool enabled);
        private delegate void UpdateExplorerDataDelegate(int? spam, int? infected, int? blocked, int? broken);
            /// <summary>
            /// Called from DisableControlsOnInvalidCredentialsOrWrongURL and WebButton_Click, which
            /// both run on the UI thread. The Invoke branch matters only for a caller on another
            /// thread.
            /// </summary>
            private void ToggleWebBtn(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke(new ToggleWebButton(ToggleWebBtn), enabled);
                return;
            }
            WebButton.Enabled = enabled;
        }
        /// <summary>
        /// The portal is opened with a fresh GUID token only after the credentials file for that
        /// token has been created. The token is encrypted into the query string.
        /// </summary>
        private async void WebButton_Click(object sender, EventArgs e)
        {
            // The cast relies on the designer, which attaches this handler only to WebButton.
            ToolStripButton clickedButton = (ToolStripButton)sender;
            // Disabling the button first blocks a second click while the credentials file is being
            // created.
            clickedButton.Enabled = false;
            Guid uniqueToken = Guid.NewGuid();
            CalmeRiaExplorerAction explorerAction = new CalmeRiaExplorerAction();
            // The await resumes on the UI thread's context, so the code after it, including
            // ToggleWebBtn, runs on the UI thread.
            bool success = await explorerAction.CreateFileStoringCredentials(uniqueToken);
            Exception currentException = null;
            if (success)
            {
                String encryptedToken = "";
                try
                {
                    encryptedToken = explorerAction.EncryptToken(uniqueToken);
                    string queryString = "?token=" + encryptedToken;
                    // If EncryptToken or launching the address fails, the exception goes to
                    // ExceptionCentral.HandleExceptions, and the button is still re-enabled below.
                    System.Diagnostics.Process.Start("https://portal.example/calmeria/OutlookPlugin/secureautologin.php" + queryString);
                }
                catch (Exception Ex)
                {
                    currentException = Ex;
                    ExceptionCentral.HandleExceptions(Ex, "", true);
                }

            }
            else
            {
                // currentException is set only in the success branch, so this check is false
                // whenever success is false.
                if (currentException != null)
                {
                    MessageBox.Show("Si è verificato un errore mentre il server verificava le credenziali", "Errore Calmeria Plugin",MessageBoxButtons.OK,MessageBoxIcon.Error);
                }
            }
            // The button is re-enabled on every path, including failure, so the user can try
            // again.
            ToggleWebBtn(true);
        }
        /// <summary>
        /// This handler is attached to the panel's MouseClick and to the Click of its count, label
        /// and icon, so a click anywhere in the row has the same effect. The other three rows are
        /// wired the same way.
        /// </summary>
        private void Spam_Click(object sender, EventArgs e)
        {
            // 'S', 'F', 'B' and 'V' are the category codes passed to Manager.
            if (SpamQty.Text != "-") OpenManager('S');
        }

        private void Blocked_Click(object sender, EventArgs e)
        {
            if (BlockedQty.Text != "-") OpenManager('F');
        }

        private void Broken_Click(object sender, EventArgs e)
        {
            if (BrokenQty.Text != "-") OpenManager('B');
        }

        private void Infected_Click(object sender, EventArgs e)
        {
            if (InfectedQty.Text != "-") OpenManager('V');
        }

        /// <summary>
        /// All four panels share this handler and Panel_MouseLeave. The type test ignores any
        /// sender that is not a Panel.
        /// </summary>
        private void Panel_MouseEnter(object sender, EventArgs e)
        {
            if (sender is Panel)
            {
                var p = sender as Panel;
                p.BackColor = SystemColors.GradientActiveCaption;
            }
        }

        private void Panel_MouseLeave(object sender, EventArgs e)
        {
            if (sender is Panel)
            {
                var p = sender as Panel;
                p.BackColor = SystemColors.Window;
            }
        }

        private void HelpButton_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://portal.example/calmeria/OutlookPlugin/help-plugin.html");
        }

        private void ConfigButton_Click(object sender, EventArgs e)
        {
            // ShowDialog is modal, so the pane waits until the options page closes. This handler
            // does not reload the totals afterwards.
            OptionsPage op = new OptionsPage();
            op.ShowDialog();
        }

        private void Explorer_Shown(object sender, EventArgs e)
        {
            // Marks the pane as shown before handling missing credentials at startup.
            // ExceptionCentral can read GlobalVar.ExplorerLoaded.
            GlobalVar.ExplorerLoaded = true;

            if (!Settings.IsConfigured())
            {
                ExceptionCentral.HandleMissingCredentialsExceptionAtStartup();
            }
        }

        /// <summary>
        /// This button is hidden in the designer. Yes stores fixed credentials and No clears them.
        /// Either choice calls Connector.UpdateParameters so the new values are used on the next
        /// request.
        /// </summary>
        private void RemoveCredentialsButton_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("Clicca SI per inserire credenziali errate, NO per rimuovere le credenziali e ANNULLA per non fare nulla.", "Reset credenziali per testing", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
            switch (dialogResult)
            {
                // For a YesNoCancel box, closing the window also returns Cancel, so this case
                // leaves the settings unchanged.
                case DialogResult.Cancel:
                    break;
                case DialogResult.Yes:
                    Settings.UserName = "root";
                    Settings.Password = "PASSWORD_PLACEHOLDER";
                    Connector.Instance.UpdateParameters();
                    break;
                case DialogResult.No:
                    Settings.UserName = "";
                    Settings.Password = "";
                    Connector.Instance.UpdateParameters();
                    break;

            }
        }

        private void Explorer_Load(object sender, EventArgs e)
        {
            // Appends the version of the assembly that defines Credentials to the "Ver. " text set
            // in the designer.
            VersionLabel.Text = VersionLabel.Text + typeof(Credentials).Assembly.GetName().Version.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The reload timer is no component of the pane, so it is stopped with it here.
            if (disposing) ReloadTimer.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout puts a one-column TotalsPanel under the toolbar, with five fixed 31-pixel
        /// rows: spam in row 0, blocked in 1, broken in 2, infected in 3 and the version label in
        /// 4. GrowStyle FixedSize stops the table from adding rows, so a new category also needs a
        /// higher RowCount and another RowStyle. The web and reload buttons start disabled until a
        /// load has run.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Explorer));
            this.ToolStrip = new ToolStrip();
            this.ToolStripLabel = new ToolStripLabel();
            this.StatsButton = new ToolStripButton();
            this.WebButton = new ToolStripButton();
            this.ReloadButton = new ToolStripButton();
            this.ConfigButton = new ToolStripButton();
            this.ExplorerHelpButton = new ToolStripButton();
            this.RemoveCredentialsButton = new ToolStripButton();
            this.SpamPanel = new Panel();
            this.SpamQty = new Label();
            this.SpamLabel = new Label();
            this.SpamIcon = new PictureBox();
            this.BrokenPanel = new Panel();
            this.BrokenQty = new Label();
            this.BrokenIcon = new PictureBox();
            this.BrokenLabel = new Label();
            this.InfectedPanel = new Panel();
            this.InfectedQty = new Label();
            this.InfectedLabel = new Label();
            this.InfectedIcon = new PictureBox();
            this.BlockedPanel = new Panel();
            this.BlockedQty = new Label();
            this.BlockedLabel = new Label();
            this.BlockedIcon = new PictureBox();
            this.TotalsPanel = new TableLayoutPanel();
            this.VersionLabel = new Label();
            this.ToolStrip.SuspendLayout();
            this.SpamPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SpamIcon)).BeginInit();
            this.BrokenPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BrokenIcon)).BeginInit();
            this.InfectedPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InfectedIcon)).BeginInit();
            this.BlockedPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BlockedIcon)).BeginInit();
            this.TotalsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolStrip
            // 
            this.ToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.ToolStrip.ImageScalingSize = new Size(20, 20);
            this.ToolStrip.Items.AddRange(new ToolStripItem[] {
            this.ToolStripLabel,
            this.StatsButton,
            this.WebButton,
            this.ReloadButton,
            this.ConfigButton,
            this.ExplorerHelpButton,
            this.RemoveCredentialsButton});
            this.ToolStrip.Location = new Point(0, 0);
            this.ToolStrip.Name = "ToolStrip";
            this.ToolStrip.Size = new Size(250, 27);
            this.ToolStrip.TabIndex = 0;
            // 
            // ToolStripLabel
            // 
            this.ToolStripLabel.Image = global::FendeDor.Properties.Resources.logo;
            this.ToolStripLabel.Name = "ToolStripLabel";
            this.ToolStripLabel.Size = new Size(94, 24);
            this.ToolStripLabel.Text = "CalmeRia";
            // 
            // StatsButton
            // 
            this.StatsButton.Alignment = ToolStripItemAlignment.Right;
            this.StatsButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.StatsButton.Image = global::FendeDor.Properties.Resources.pie;
            this.StatsButton.ImageTransparentColor = Color.Magenta;
            this.StatsButton.Name = "StatsButton";
            this.StatsButton.Size = new Size(24, 24);
            this.StatsButton.Text = "Statistiche";
            this.StatsButton.Visible = false;
            // 
            // WebButton
            // 
            this.WebButton.Alignment = ToolStripItemAlignment.Right;
            this.WebButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.WebButton.Enabled = false;
            this.WebButton.Image = global::FendeDor.Properties.Resources.export;
            this.WebButton.ImageTransparentColor = Color.Magenta;
            this.WebButton.Name = "WebButton";
            this.WebButton.Size = new Size(24, 24);
            this.WebButton.Text = "Vai a CalmeRia";
            this.WebButton.Click += new EventHandler(this.WebButton_Click);
            // 
            // ReloadButton
            // 
            this.ReloadButton.Alignment = ToolStripItemAlignment.Right;
            this.ReloadButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ReloadButton.Enabled = false;
            this.ReloadButton.Image = global::FendeDor.Properties.Resources.reload;
            this.ReloadButton.ImageTransparentColor = Color.Magenta;
            this.ReloadButton.Name = "ReloadButton";
            this.ReloadButton.Size = new Size(24, 24);
            this.ReloadButton.Text = "Ricarica";
            this.ReloadButton.Click += new EventHandler(this.ReloadButton_Click);
            // 
            // ConfigButton
            // 
            this.ConfigButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ConfigButton.Image = global::FendeDor.Properties.Resources.config;
            this.ConfigButton.ImageTransparentColor = Color.Magenta;
            this.ConfigButton.Name = "ConfigButton";
            this.ConfigButton.Size = new Size(24, 24);
            this.ConfigButton.Text = "Configura";
            this.ConfigButton.Click += new EventHandler(this.ConfigButton_Click);
            // 
            // ExplorerHelpButton
            // 
            this.ExplorerHelpButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ExplorerHelpButton.Image = global::FendeDor.Properties.Resources.help;
            this.ExplorerHelpButton.ImageTransparentColor = Color.Magenta;
            this.ExplorerHelpButton.Name = "ExplorerHelpButton";
            this.ExplorerHelpButton.Size = new Size(24, 24);
            this.ExplorerHelpButton.Text = "Vai alla guida";
            this.ExplorerHelpButton.Click += new EventHandler(this.HelpButton_Click);
            // 
            // RemoveCredentialsButton
            // 
            this.RemoveCredentialsButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.RemoveCredentialsButton.Image = ((Image)(resources.GetObject("RemoveCredentialsButton.Image")));
            this.RemoveCredentialsButton.ImageTransparentColor = Color.Magenta;
            this.RemoveCredentialsButton.Name = "RemoveCredentialsButton";
            this.RemoveCredentialsButton.Size = new Size(24, 24);
            this.RemoveCredentialsButton.Text = "Rimuovi credenziali";
            this.RemoveCredentialsButton.Visible = false;
            this.RemoveCredentialsButton.Click += new EventHandler(this.RemoveCredentialsButton_Click);
            // 
            // SpamPanel
            // 
            this.SpamPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.SpamPanel.AutoSize = true;
            this.SpamPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.SpamPanel.Controls.Add(this.SpamQty);
            this.SpamPanel.Controls.Add(this.SpamLabel);
            this.SpamPanel.Controls.Add(this.SpamIcon);
            this.SpamPanel.Cursor = Cursors.Hand;
            this.SpamPanel.Location = new Point(2, 2);
            this.SpamPanel.Margin = new Padding(0);
            this.SpamPanel.MinimumSize = new Size(125, 31);
            this.SpamPanel.Name = "SpamPanel";
            this.SpamPanel.Padding = new Padding(2, 2, 6, 2);
            this.SpamPanel.Size = new Size(246, 31);
            this.SpamPanel.TabIndex = 20;
            this.SpamPanel.MouseClick += new MouseEventHandler(this.Spam_Click);
            this.SpamPanel.MouseEnter += new EventHandler(this.Panel_MouseEnter);
            this.SpamPanel.MouseLeave += new EventHandler(this.Panel_MouseLeave);
            // 
            // SpamQty
            // 
            this.SpamQty.AutoSize = true;
            this.SpamQty.Dock = DockStyle.Right;
            this.SpamQty.Location = new Point(227, 2);
            this.SpamQty.Margin = new Padding(0, 0, 6, 0);
            this.SpamQty.MinimumSize = new Size(0, 31);
            this.SpamQty.Name = "SpamQty";
            this.SpamQty.Size = new Size(13, 31);
            this.SpamQty.TabIndex = 2;
            this.SpamQty.Text = "-";
            this.SpamQty.TextAlign = ContentAlignment.MiddleCenter;
            this.SpamQty.Click += new EventHandler(this.Spam_Click);
            // 
            // SpamLabel
            // 
            this.SpamLabel.Anchor = AnchorStyles.Left;
            this.SpamLabel.AutoSize = true;
            this.SpamLabel.Location = new Point(51, 8);
            this.SpamLabel.Margin = new Padding(0);
            this.SpamLabel.Name = "SpamLabel";
            this.SpamLabel.Size = new Size(97, 17);
            this.SpamLabel.TabIndex = 1;
            this.SpamLabel.Text = "Email di Spam";
            this.SpamLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.SpamLabel.Click += new EventHandler(this.Spam_Click);
            // 
            // SpamIcon
            // 
            this.SpamIcon.Anchor = AnchorStyles.Left;
            this.SpamIcon.BackgroundImage = global::FendeDor.Properties.Resources.spam;
            this.SpamIcon.BackgroundImageLayout = ImageLayout.Stretch;
            this.SpamIcon.Location = new Point(9, 4);
            this.SpamIcon.Margin = new Padding(6, 0, 0, 0);
            this.SpamIcon.Name = "SpamIcon";
            this.SpamIcon.Size = new Size(25, 25);
            this.SpamIcon.TabIndex = 0;
            this.SpamIcon.TabStop = false;
            this.SpamIcon.Click += new EventHandler(this.Spam_Click);
            // 
            // BrokenPanel
            // 
            this.BrokenPanel.AutoSize = true;
            this.BrokenPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BrokenPanel.Controls.Add(this.BrokenQty);
            this.BrokenPanel.Controls.Add(this.BrokenIcon);
            this.BrokenPanel.Controls.Add(this.BrokenLabel);
            this.BrokenPanel.Cursor = Cursors.Hand;
            this.BrokenPanel.Dock = DockStyle.Fill;
            this.BrokenPanel.Enabled = false;
            this.BrokenPanel.Location = new Point(2, 64);
            this.BrokenPanel.Margin = new Padding(0);
            this.BrokenPanel.MinimumSize = new Size(125, 31);
            this.BrokenPanel.Name = "BrokenPanel";
            this.BrokenPanel.Padding = new Padding(2, 2, 6, 2);
            this.BrokenPanel.Size = new Size(246, 31);
            this.BrokenPanel.TabIndex = 22;
            this.BrokenPanel.Visible = false;
            this.BrokenPanel.MouseClick += new MouseEventHandler(this.Broken_Click);
            this.BrokenPanel.MouseEnter += new EventHandler(this.Panel_MouseEnter);
            this.BrokenPanel.MouseLeave += new EventHandler(this.Panel_MouseLeave);
            // 
            // BrokenQty
            // 
            this.BrokenQty.AutoSize = true;
            this.BrokenQty.Dock = DockStyle.Right;
            this.BrokenQty.Location = new Point(227, 2);
            this.BrokenQty.Margin = new Padding(0);
            this.BrokenQty.MinimumSize = new Size(0, 31);
            this.BrokenQty.Name = "BrokenQty";
            this.BrokenQty.Size = new Size(13, 31);
            this.BrokenQty.TabIndex = 4;
            this.BrokenQty.Text = "-";
            this.BrokenQty.TextAlign = ContentAlignment.MiddleCenter;
            this.BrokenQty.Visible = false;
            this.BrokenQty.Click += new EventHandler(this.Broken_Click);
            // 
            // BrokenIcon
            // 
            this.BrokenIcon.Anchor = AnchorStyles.Left;
            this.BrokenIcon.BackgroundImage = global::FendeDor.Properties.Resources.broken;
            this.BrokenIcon.BackgroundImageLayout = ImageLayout.Stretch;
            this.BrokenIcon.Enabled = false;
            this.BrokenIcon.Location = new Point(9, 4);
            this.BrokenIcon.Margin = new Padding(6, 0, 0, 0);
            this.BrokenIcon.Name = "BrokenIcon";
            this.BrokenIcon.Size = new Size(25, 25);
            this.BrokenIcon.TabIndex = 2;
            this.BrokenIcon.TabStop = false;
            this.BrokenIcon.Visible = false;
            this.BrokenIcon.Click += new EventHandler(this.Broken_Click);
            // 
            // BrokenLabel
            // 
            this.BrokenLabel.Anchor = AnchorStyles.Left;
            this.BrokenLabel.AutoSize = true;
            this.BrokenLabel.Enabled = false;
            this.BrokenLabel.Location = new Point(51, 8);
            this.BrokenLabel.Margin = new Padding(0);
            this.BrokenLabel.Name = "BrokenLabel";
            this.BrokenLabel.Size = new Size(95, 17);
            this.BrokenLabel.TabIndex = 3;
            this.BrokenLabel.Text = "Email corrotte";
            this.BrokenLabel.Visible = false;
            this.BrokenLabel.Click += new EventHandler(this.Broken_Click);
            // 
            // InfectedPanel
            // 
            this.InfectedPanel.AutoSize = true;
            this.InfectedPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.InfectedPanel.Controls.Add(this.InfectedQty);
            this.InfectedPanel.Controls.Add(this.InfectedLabel);
            this.InfectedPanel.Controls.Add(this.InfectedIcon);
            this.InfectedPanel.Cursor = Cursors.Hand;
            this.InfectedPanel.Dock = DockStyle.Fill;
            this.InfectedPanel.Enabled = false;
            this.InfectedPanel.Location = new Point(2, 95);
            this.InfectedPanel.Margin = new Padding(0);
            this.InfectedPanel.MinimumSize = new Size(125, 31);
            this.InfectedPanel.Name = "InfectedPanel";
            this.InfectedPanel.Padding = new Padding(2, 2, 6, 2);
            this.InfectedPanel.Size = new Size(246, 31);
            this.InfectedPanel.TabIndex = 22;
            this.InfectedPanel.Visible = false;
            this.InfectedPanel.MouseClick += new MouseEventHandler(this.Infected_Click);
            this.InfectedPanel.MouseEnter += new EventHandler(this.Panel_MouseEnter);
            this.InfectedPanel.MouseLeave += new EventHandler(this.Panel_MouseLeave);
            // 
            // InfectedQty
            // 
            this.InfectedQty.AutoSize = true;
            this.InfectedQty.Dock = DockStyle.Right;
            this.InfectedQty.Enabled = false;
            this.InfectedQty.Location = new Point(227, 2);
            this.InfectedQty.Margin = new Padding(0);
            this.InfectedQty.MinimumSize = new Size(0, 31);
            this.InfectedQty.Name = "InfectedQty";
            this.InfectedQty.Size = new Size(13, 31);
            this.InfectedQty.TabIndex = 5;
            this.InfectedQty.Text = "-";
            this.InfectedQty.TextAlign = ContentAlignment.MiddleCenter;
            this.InfectedQty.Visible = false;
            this.InfectedQty.Click += new EventHandler(this.Infected_Click);
            // 
            // InfectedLabel
            // 
            this.InfectedLabel.Anchor = AnchorStyles.Left;
            this.InfectedLabel.AutoSize = true;
            this.InfectedLabel.Enabled = false;
            this.InfectedLabel.Location = new Point(51, 8);
            this.InfectedLabel.Margin = new Padding(0);
            this.InfectedLabel.Name = "InfectedLabel";
            this.InfectedLabel.Size = new Size(85, 17);
            this.InfectedLabel.TabIndex = 4;
            this.InfectedLabel.Text = "Email infette";
            this.InfectedLabel.Visible = false;
            this.InfectedLabel.Click += new EventHandler(this.Infected_Click);
            // 
            // InfectedIcon
            // 
            this.InfectedIcon.Anchor = AnchorStyles.Left;
            this.InfectedIcon.BackgroundImage = global::FendeDor.Properties.Resources.hazard;
            this.InfectedIcon.BackgroundImageLayout = ImageLayout.Stretch;
            this.InfectedIcon.Enabled = false;
            this.InfectedIcon.Location = new Point(9, 4);
            this.InfectedIcon.Margin = new Padding(6, 0, 0, 0);
            this.InfectedIcon.Name = "InfectedIcon";
            this.InfectedIcon.Size = new Size(25, 25);
            this.InfectedIcon.TabIndex = 3;
            this.InfectedIcon.TabStop = false;
            this.InfectedIcon.Visible = false;
            this.InfectedIcon.Click += new EventHandler(this.Infected_Click);
            // 
            // BlockedPanel
            // 
            this.BlockedPanel.AutoSize = true;
            this.BlockedPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BlockedPanel.Controls.Add(this.BlockedQty);
            this.BlockedPanel.Controls.Add(this.BlockedLabel);
            this.BlockedPanel.Controls.Add(this.BlockedIcon);
            this.BlockedPanel.Cursor = Cursors.Hand;
            this.BlockedPanel.Dock = DockStyle.Fill;
            this.BlockedPanel.Location = new Point(2, 33);
            this.BlockedPanel.Margin = new Padding(0);
            this.BlockedPanel.MinimumSize = new Size(125, 31);
            this.BlockedPanel.Name = "BlockedPanel";
            this.BlockedPanel.Padding = new Padding(2, 2, 6, 2);
            this.BlockedPanel.Size = new Size(246, 31);
            this.BlockedPanel.TabIndex = 21;
            this.BlockedPanel.MouseClick += new MouseEventHandler(this.Blocked_Click);
            this.BlockedPanel.MouseEnter += new EventHandler(this.Panel_MouseEnter);
            this.BlockedPanel.MouseLeave += new EventHandler(this.Panel_MouseLeave);
            // 
            // BlockedQty
            // 
            this.BlockedQty.AutoSize = true;
            this.BlockedQty.Dock = DockStyle.Right;
            this.BlockedQty.Location = new Point(227, 2);
            this.BlockedQty.Margin = new Padding(0);
            this.BlockedQty.MinimumSize = new Size(0, 31);
            this.BlockedQty.Name = "BlockedQty";
            this.BlockedQty.Size = new Size(13, 31);
            this.BlockedQty.TabIndex = 3;
            this.BlockedQty.Text = "-";
            this.BlockedQty.TextAlign = ContentAlignment.MiddleCenter;
            this.BlockedQty.Click += new EventHandler(this.Blocked_Click);
            // 
            // BlockedLabel
            // 
            this.BlockedLabel.Anchor = AnchorStyles.Left;
            this.BlockedLabel.AutoSize = true;
            this.BlockedLabel.Location = new Point(51, 8);
            this.BlockedLabel.Margin = new Padding(0);
            this.BlockedLabel.Name = "BlockedLabel";
            this.BlockedLabel.Size = new Size(99, 17);
            this.BlockedLabel.TabIndex = 2;
            this.BlockedLabel.Text = "Email bloccate";
            this.BlockedLabel.Click += new EventHandler(this.Blocked_Click);
            // 
            // BlockedIcon
            // 
            this.BlockedIcon.Anchor = AnchorStyles.Left;
            this.BlockedIcon.BackgroundImage = global::FendeDor.Properties.Resources._lock;
            this.BlockedIcon.BackgroundImageLayout = ImageLayout.Stretch;
            this.BlockedIcon.Location = new Point(9, 4);
            this.BlockedIcon.Margin = new Padding(6, 0, 0, 0);
            this.BlockedIcon.Name = "BlockedIcon";
            this.BlockedIcon.Size = new Size(25, 25);
            this.BlockedIcon.TabIndex = 1;
            this.BlockedIcon.TabStop = false;
            this.BlockedIcon.Click += new EventHandler(this.Blocked_Click);
            // 
            // TotalsPanel
            // 
            this.TotalsPanel.AutoSize = true;
            this.TotalsPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.TotalsPanel.ColumnCount = 1;
            this.TotalsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.TotalsPanel.Controls.Add(this.VersionLabel, 0, 4);
            this.TotalsPanel.Controls.Add(this.BlockedPanel, 0, 1);
            this.TotalsPanel.Controls.Add(this.InfectedPanel, 0, 3);
            this.TotalsPanel.Controls.Add(this.BrokenPanel, 0, 2);
            this.TotalsPanel.Controls.Add(this.SpamPanel, 0, 0);
            this.TotalsPanel.Dock = DockStyle.Fill;
            this.TotalsPanel.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
            this.TotalsPanel.Location = new Point(0, 27);
            this.TotalsPanel.Margin = new Padding(4);
            this.TotalsPanel.MinimumSize = new Size(125, 31);
            this.TotalsPanel.Name = "TotalsPanel";
            this.TotalsPanel.Padding = new Padding(2);
            this.TotalsPanel.RowCount = 5;
            this.TotalsPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 31F));
            this.TotalsPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 31F));
            this.TotalsPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 31F));
            this.TotalsPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 31F));
            this.TotalsPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 31F));
            this.TotalsPanel.Size = new Size(250, 161);
            this.TotalsPanel.TabIndex = 23;
            // 
            // VersionLabel
            // 
            this.VersionLabel.AutoSize = true;
            this.VersionLabel.Location = new Point(6, 126);
            this.VersionLabel.Margin = new Padding(4, 0, 4, 0);
            this.VersionLabel.Name = "VersionLabel";
            this.VersionLabel.Size = new Size(38, 17);
            this.VersionLabel.TabIndex = 24;
            this.VersionLabel.Text = "Ver. ";
            // 
            // Explorer
            // 
            this.AutoScaleDimensions = new SizeF(120F, 120F);
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClientSize = new Size(250, 188);
            this.ControlBox = false;
            this.Controls.Add(this.TotalsPanel);
            this.Controls.Add(this.ToolStrip);
            this.Location = new Point(0, 0);
            this.Margin = new Padding(4);
            this.Name = "Explorer";
            this.ShowIcon = false;
            this.Text = "";
            this.Load += new EventHandler(this.Explorer_Load);
            this.Shown += new EventHandler(this.Explorer_Shown);
            this.ToolStrip.ResumeLayout(false);
            this.ToolStrip.PerformLayout();
            this.SpamPanel.ResumeLayout(false);
            this.SpamPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SpamIcon)).EndInit();
            this.BrokenPanel.ResumeLayout(false);
            this.BrokenPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BrokenIcon)).EndInit();
            this.InfectedPanel.ResumeLayout(false);
            this.InfectedPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InfectedIcon)).EndInit();
            this.BlockedPanel.ResumeLayout(false);
            this.BlockedPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BlockedIcon)).EndInit();
            this.TotalsPanel.ResumeLayout(false);
            this.TotalsPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
