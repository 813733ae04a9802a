/*
 * Shows a window that lists the emails the CalmeRia connector returns for one mail type, lets the
 * user filter them by text, and acts on single messages. The constructor starts LoadEmails on a
 * pool thread, and its results and failures reach the UI thread through Invoke in
 * UpdateEmailsGridView and CloseForm. UpdateEmailsGridView rebuilds the shared Table and adds a
 * hidden column of tab-joined row text, which SearchInput_TextChanged filters with a LIKE pattern.
 * A right click offers delivery or marking as not spam, and a double click opens a viewer whose
 * buttons deliver, mark or blacklist the sender's address or domain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using FendeDor.Helpers;
using FendeDor.Models;
using FendeDor.Exceptions;
using FendeDor.Security.Formatting;
using FendeDor.Security.Exceptions;
using FendeDor.Security.Forms;
using FendeDor.Security.Controllers;
using FendeDor.Security.Types;

namespace FendeDor
{
    public class Manager : Form
    {
        private ToolStrip ToolStrip;
        private DataGridView EmailsGridView;
        private ToolStripTextBox SearchInput;
        private ToolStripLabel SearchLabel;
        /// <summary>
        /// Docked to fill and added to Controls before the grid, so it sits on top of the grid and
        /// covers it until UpdateEmailsGridView hides it.
        /// </summary>
        private Label LoadingLabel;
        // Holds the searched column from the start, so typing before the emails arrive filters an
        // empty table instead of failing.
        private DataTable Table = new DataTable { Columns = { { "_RowString", typeof(string) } } };
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// mailType is passed unchanged to Connector.Instance.GetEmails and decides which emails
        /// are listed.
        /// </summary>
        public Manager(char mailType)
        {
            InitializeComponent();
            // Replaces the designer's 784 by 261 client size with a 1050 by 750 outer size.
            this.Size = new Size(1050, 750);
            // Loading runs on a pool thread so the constructor returns at once; every UI update
            // from the load must be marshalled back through Invoke, which needs the form's handle
            // to exist, also when the load ends before the form is shown.
            CreateHandle();
            Task.Run(async () => await LoadEmails(mailType));
        }

        /// <summary>
        /// Any exception from the fetch, or from the grid update that Invoke passes back to this
        /// thread, shows a warning box and closes the window. NotConfiguredException gets its own
        /// message about missing settings.
        /// </summary>
        private async Task LoadEmails(char mailType)
        {
            try
            {
                List<SpamEmail> emails = await Connector.Instance.GetEmails(mailType);
                UpdateEmailsGridView(emails);
            }
            catch (NotConfiguredException)
            {
                MessageBox.Show("Connessione a CalmeRia fallita: completa i parametri mancanti nelle impostazioni", "Attenzione", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CloseForm();
            }
            catch (Exception)
            {
                MessageBox.Show("Impossibile completare l'operazione", "Attenzione", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CloseForm();
            }
        }

        /// <summary>
        /// When called from the load thread, it re-invokes itself on the UI thread, where
        /// InvokeRequired is false and the form closes.
        /// </summary>
        private void CloseForm()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new CloseFormDelegate(CloseForm));
                return;
            }
            this.Close();
        }

        /// <summary>
        /// Uses the same re-invoke pattern as CloseForm, so the rest of this body always runs on
        /// the grid's UI thread.
        /// </summary>
        private void UpdateEmailsGridView(List<SpamEmail> emails)
        {
            if (EmailsGridView.InvokeRequired)
            {
                EmailsGridView.Invoke(new UpdateEmailsGridViewDelegate(UpdateEmailsGridView), emails);
                return;
            }
            // A new table replaces the placeholder. The old table's DefaultView filter does not
            // carry over, so text already typed in the search box stops applying until it is
            // edited again.
            this.Table = new DataTable();

            Table.Columns.Add("Mail ID", typeof(string));
            Table.Columns.Add("Data ricezione", typeof(DateTime));
            Table.Columns.Add("Mittente", typeof(string));
            Table.Columns.Add("Destinatario", typeof(string));
            Table.Columns.Add("Oggetto", typeof(string));
            Table.Columns.Add("Punteggio", typeof(double));
            // _RowString must stay the last column. The loop below joins every column except the
            // last, and Rows.Add supplies only the first six values, so this column stays empty
            // until that loop fills it.
            Table.Columns.Add("_RowString", typeof(string));

            Formatter formatter = new Formatter();
            // Subjects are decoded with DecodeMultiEncodedUTF8String before display, and the other
            // fields are stored as the connector returns them.
            foreach (var email in emails)
                Table.Rows.Add(email.MailId, email.ReceivedDate, email.Sender, email.RcptTo, formatter.DecodeMultiEncodedUTF8String(email.Subject,""), email.Score);

            //Le righe del datagrid devono avere una colonna in piu contente un valore di tile "Riga singola"
            foreach (DataRow row in Table.Rows)
            {
                StringBuilder rowString = new StringBuilder();
                // Each value's text is followed by a tab, for example
                // "A1\t<date>\t<sender>\t<recipient>\t<subject>\t4.5\t", so one LIKE match can hit
                // any column. The date and score text follow the current culture.
                for (int x = 0; x < Table.Columns.Count - 1; x++)
                    rowString.Append(row[x].ToString() + "\t");  //'Formattiamo la colonna come tabulazione
                row["_RowString"] = rowString.ToString();
            }

            //Impostiamo la DataTable filtrabile come  DataSource per il DataGrid
            this.EmailsGridView.DataSource = Table;
            // Hidden only after binding, because the grid creates its columns from the table when
            // DataSource is assigned.
            this.EmailsGridView.Columns["_RowString"].Visible = false;
            this.EmailsGridView.Sort(this.EmailsGridView.Columns["Data ricezione"], ListSortDirection.Descending);

            formatter.FormatDataGridView(this.EmailsGridView);
            // Shows the grid, which the fill-docked label covered while loading.
            LoadingLabel.Visible = false;
        }

        private void SearchInput_TextChanged(object sender, EventArgs e)
        {
            //IL filtro cerca di fare un match esatto la stringa Cosi come è scritta, in quel caso con la conversione ToString() inserisce una spazio alla fine.
            //Per tale motivo bisogna trimmare la stringa di ricerca.
            string searchText = Regex.Replace(this.SearchInput.Text.Trim().Replace("'", "''"), @"([\[\]\*%])", "[$1]");
            // Example: typing " 50% o' " is trimmed to "50% o'", becomes "50% o''" so the quote
            // stays inside the quoted literal, and becomes "50[%] o''" so % is matched as a plain
            // character. An empty box gives '%%', which matches every row.
            this.Table.DefaultView.RowFilter = $"_RowString like '%{searchText}%'";
        }

        private void EmailsGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only right clicks on data cells count; header clicks carry index -1 and are ignored.
            if (e.Button == MouseButtons.Right && e.RowIndex != -1 && e.ColumnIndex != -1)
            {
                try
                {
                    DataGridViewRow clickedRow = (sender as DataGridView).Rows[e.RowIndex];
                    DataGridViewCell clickedCell = clickedRow.Cells[e.ColumnIndex];
                    // The hidden _RowString cell cannot become the current cell, so the selection
                    // moves to the clicked row only when a visible cell was clicked.
                    if (clickedCell.Visible)
                        EmailsGridView.CurrentCell = clickedCell;

                    String mailId = (String)clickedRow.Cells["Mail ID"].Value;
                    // Rows without an ID get no menu.
                    if (mailId == String.Empty)
                        return;

                    ContextMenu contextMenu = new ContextMenu();

                    MenuItem deliverItem = new MenuItem("Consegna");
                    MenuItem deliverAndMarkAsErrorItem = new MenuItem("Consegna e segnala errore");

                    // Each handler captures this row's mailId and runs on a pool thread, so the
                    // click returns before the confirmation box and the server call finish.
                    deliverItem.Click += (sender1, e1) => Task.Run(async () => await Deliver_Click(sender1, e1, mailId));
                    deliverAndMarkAsErrorItem.Click += (sender1, e1) => Task.Run(async () => await DeliverMark_Click(sender1, e1, mailId));

                    contextMenu.MenuItems.Add(deliverItem);
                    contextMenu.MenuItems.Add(deliverAndMarkAsErrorItem);

                    // Cursor.Position is in screen coordinates, and it is converted to the grid's
                    // client coordinates, which Show expects.
                    contextMenu.Show(EmailsGridView, EmailsGridView.PointToClient(Cursor.Position));
                }
                catch (SystemException ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, then asks the connector to deliver the message. A missing ID and
        /// missing settings each get their own message, and every other failure gets a generic
        /// delivery error.
        /// </summary>
        private async Task Deliver_Click(object sender, EventArgs e, String mailId)
        {
            if (MessageBox.Show("Sei sicuro di voler consegnare questa email?", "Attenzione", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;


            try
            {
                await Connector.Instance.DeliverEmail(mailId);
                MessageBox.Show("Email consegnata");
            }
            catch (InvalidParametersException)
            {
                MessageBox.Show("ID Messaggio mancante");
            }
            catch (NotConfiguredException)
            {
                MessageBox.Show("Connessione a CalmeRia fallita: completa i parametri mancanti nelle impostazioni");
            }
            catch
            {
                MessageBox.Show("Errore durante la consegna della email.");
            }
        }

        /// <summary>
        /// Follows the same flow as Deliver_Click but calls MarkAsNotSpam, which the success text
        /// describes as marking as non-spam and delivering.
        /// </summary>
        private async Task DeliverMark_Click(object sender, EventArgs e, String mailId)
        {
            if (MessageBox.Show("Sei sicuro di voler contrassegnare questa email come NON-spam e consegnarela?", "Attenzione", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            try
            {
                await Connector.Instance.MarkAsNotSpam(mailId);
                MessageBox.Show("Email contrassegnata come non-spam e consegnata");
            }
            catch (InvalidParametersException)
            {
                MessageBox.Show("ID Messaggio mancante");
            }
            catch (NotConfiguredException)
            {
                MessageBox.Show("Connessione a CalmeRia fallita: completa i parametri mancanti nelle impostazioni");
            }
            catch
            {
                MessageBox.Show("Errore durante la consegna della email.");
            }
        }

        /// <summary>
        /// Serves both blacklist buttons of the viewer. The button's Name selects address or
        /// domain, and any other sender returns without doing anything. A wait window stays open
        /// during the server call, and handleExceptions receives it on failure.
        /// </summary>
        private async Task blackListButton_Click(object sender, EventArgs e, CalmeRiaManagerAction manager, string mailId)
        {
            var buttonName = ((Button)sender).Name;
            if (buttonName != "btnAddAddressToBlacklist" && buttonName != "btnAddDomainToBlacklist")
            {
                return;
            }
            var isEmailAddress = buttonName == "btnAddAddressToBlacklist";
            var message = isEmailAddress ? "Attenzione: Sei sicuro di voler aggiungere l'indirizzo di questa email in blacklist?" : "Attenzione: Sei sicuro di voler aggiungere il dominio di questa email in blacklist?";
            if (MessageBox.Show(message, "Attenzione", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            frmWait waitMessage = new frmWait();
            try
            {
                waitMessage.StartPosition = FormStartPosition.CenterScreen;
                waitMessage.Show();
                waitMessage.Refresh();
                var result = await manager.AddToBlacklist(mailId, isEmailAddress ? EmailType.EmailAddress : EmailType.DomainName);
                waitMessage.Close();
                var blacklistedEmailOrDomain = "";
                // The result may carry the blacklisted address or domain after this separator. The
                // part before it is the status code that the switch tests, and the part after it
                // goes into the message. Without the separator, the value stays empty.
                if (result.IndexOf("^&!!auto#login#placeholder!!&^") != -1)
                {
                    var temp = result.Split(new string[] { "^&!!auto#login#placeholder!!&^" }, StringSplitOptions.None);
                    result = temp[0];
                    blacklistedEmailOrDomain = temp[1];
                }
                switch (result)
                {
                    // Both the added and the changed codes count as success, and any other code is
                    // reported as an error.
                    case "text_wb_address_added":
                    case "text_wb_address_changed":
                        message = isEmailAddress ? "L'indirizzo email " + blacklistedEmailOrDomain + " è stato aggiunto alla blacklist" : "Il dominio " + blacklistedEmailOrDomain + " è stato aggiunto alla blacklist";
                        MessageBox.Show(message, "Inserimento in blacklist eseguito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    default:
                        message = isEmailAddress ? "Si è verificato un errore. L'indirizzo email non è stato aggiunto alla blacklist" : "Si è verificato un errore. Il dominio non è stato aggiunto alla blacklist";
                        MessageBox.Show(message, "Errore durante l'inserimento in blacklist", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
            catch (Exception Ex)
            {
                manager.handleExceptions(Ex, waitMessage, "", true);
            }
        }

        /// <summary>
        /// Disables the grid while the details are fetched, so repeated double clicks cannot open
        /// several viewers. The finally block re-enables it, also on the early return for a missing
        /// ID, and the else branch does so for header clicks.
        /// </summary>
        private async void EmailsGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            ((DataGridView)sender).Enabled = false;
            FendeDor.Security.Exceptions.ExceptionCentral.ResetAllExceptionCounters();
            if (e.RowIndex != -1 && e.ColumnIndex != -1)
            {
                // One CalmeRiaManagerAction per viewer holds that viewer in emailViewer. All four
                // button handlers capture it and report their errors through it.
                CalmeRiaManagerAction manager = new CalmeRiaManagerAction();
                try
                {
                    DataGridViewRow clickedRow = (sender as DataGridView).Rows[e.RowIndex];
                    DataGridViewCell clickedCell = clickedRow.Cells[e.ColumnIndex];

                    if (clickedCell.Visible)
                        EmailsGridView.CurrentCell = clickedCell;

                    String mailId = (String)clickedRow.Cells["Mail ID"].Value;
                    if (mailId == String.Empty)
                        return;

                    String htmlDoc = await manager.getEmailDetails(mailId, EmailType.Spam);

                    manager.emailViewer = new FendeDor.Security.Forms.frmEmailViewer();
                    manager.emailViewer.WebPage.DocumentText = htmlDoc;
                    manager.emailViewer.WebPage.ScrollBarsEnabled = true;
                    manager.emailViewer.WebPage.AllowNavigation = false;
                    manager.emailViewer.MinimumSize = new Size(1050, 750);
                    // Tag keeps the mail ID on the viewer, and the button handlers read the ID
                    // back from there.
                    manager.emailViewer.Tag = mailId;

                    // Unlike Deliver_Click, errors here go to handleExceptions, which is passed
                    // the wait window that may still be open.
                    manager.emailViewer.buttonDeliver.Click += async (sender1, e1) =>
                    {
                        if (MessageBox.Show("Sei sicuro di voler consegnare questa email?", "Attenzione", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return;
                        frmWait waitMessage = new frmWait();
                        try
                        {
                            waitMessage.StartPosition = FormStartPosition.CenterScreen;
                            waitMessage.Show();
                            waitMessage.Refresh();
                            await Connector.Instance.DeliverEmail(manager.emailViewer.Tag.ToString());
                            waitMessage.Close();
                            MessageBox.Show("Email consegnata");
                        }
                        catch (Exception Ex)
                        {
                            manager.handleExceptions(Ex, waitMessage, "", true);
                        }
                    };
                    manager.emailViewer.buttonDeliverAndMarkAsError.Click += async (sender1, e1) =>
                    {
                        if (MessageBox.Show("Sei sicuro di voler contrassegnare questa email come NON-spam e consegnarela?", "Attenzione", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return;
                        frmWait waitMessage = new frmWait();
                        try
                        {
                            waitMessage.StartPosition = FormStartPosition.CenterScreen;
                            waitMessage.Show();
                            waitMessage.Refresh();
                            await Connector.Instance.MarkAsNotSpam(manager.emailViewer.Tag.ToString());
                            waitMessage.Close();
                            MessageBox.Show("Email contrassegnata come NON-spam e consegnata");
                        }
                        catch (Exception Ex)
                        {
                            manager.handleExceptions(Ex, waitMessage, "Errore durante la consegna della email.", true);
                        }
                    };
                    // Both blacklist buttons call blackListButton_Click, which tells them apart by
                    // the sender's Name.
                    manager.emailViewer.buttonAddAddressToBlacklist.Click += async (sender1, e1) =>
                    {
                        await blackListButton_Click(sender1, e1, manager, manager.emailViewer.Tag.ToString());
                    };
                    manager.emailViewer.buttonAddDomainToBlacklist.Click += async (sender1, e1) =>
                    {
                        await blackListButton_Click(sender1, e1, manager, manager.emailViewer.Tag.ToString());
                    };
                    // Show returns at once, so the finally block re-enables the grid while the
                    // viewer is still open.
                    manager.emailViewer.Show();
                }
                catch (Exception Ex)
                {
                    manager.handleExceptions(Ex, null, "", true);
                }
                finally
                {
                    ((DataGridView)sender).Enabled = true;
                }
            }
            else
            {
                ((DataGridView)sender).Enabled = true;
            }
        }

        /// <summary>
        /// Frees designer components, then the base form's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires SearchInput.TextChanged and the grid's CellDoubleClick and CellMouseClick to the
        /// handlers above. The grid is read-only, selects one full row at a time, and is anchored
        /// on all sides so it grows with the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Manager));
            this.ToolStrip = new System.Windows.Forms.ToolStrip();
            this.SearchLabel = new System.Windows.Forms.ToolStripLabel();
            this.SearchInput = new System.Windows.Forms.ToolStripTextBox();
            this.EmailsGridView = new System.Windows.Forms.DataGridView();
            this.LoadingLabel = new System.Windows.Forms.Label();
            this.ToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EmailsGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // ToolStrip
            // 
            this.ToolStrip.AllowMerge = false;
            this.ToolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SearchLabel,
            this.SearchInput});
            this.ToolStrip.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip.Name = "ToolStrip";
            this.ToolStrip.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.ToolStrip.Size = new System.Drawing.Size(784, 25);
            this.ToolStrip.TabIndex = 0;
            // 
            // SearchLabel
            // 
            this.SearchLabel.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.SearchLabel.Name = "SearchLabel";
            this.SearchLabel.Size = new System.Drawing.Size(37, 21);
            this.SearchLabel.Text = "Cerca";
            // 
            // SearchInput
            // 
            this.SearchInput.BackColor = System.Drawing.SystemColors.Window;
            this.SearchInput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SearchInput.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.SearchInput.Margin = new System.Windows.Forms.Padding(10, 0, 1, 0);
            this.SearchInput.Name = "SearchInput";
            this.SearchInput.Size = new System.Drawing.Size(200, 24);
            this.SearchInput.ToolTipText = "Cerca";
            this.SearchInput.TextChanged += new System.EventHandler(this.SearchInput_TextChanged);
            // 
            // EmailsGridView
            // 
            this.EmailsGridView.AllowUserToAddRows = false;
            this.EmailsGridView.AllowUserToDeleteRows = false;
            this.EmailsGridView.AllowUserToResizeRows = false;
            this.EmailsGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.EmailsGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.EmailsGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.EmailsGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.EmailsGridView.Location = new System.Drawing.Point(0, 28);
            this.EmailsGridView.MultiSelect = false;
            this.EmailsGridView.Name = "EmailsGridView";
            this.EmailsGridView.ReadOnly = true;
            this.EmailsGridView.RowHeadersVisible = false;
            this.EmailsGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.EmailsGridView.Size = new System.Drawing.Size(784, 235);
            this.EmailsGridView.TabIndex = 1;
            this.EmailsGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.EmailsGridView_CellDoubleClick);
            this.EmailsGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.EmailsGridView_CellMouseClick);
            // 
            // LoadingLabel
            // 
            this.LoadingLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LoadingLabel.Location = new System.Drawing.Point(0, 25);
            this.LoadingLabel.Name = "LoadingLabel";
            this.LoadingLabel.Size = new System.Drawing.Size(784, 236);
            this.LoadingLabel.TabIndex = 2;
            this.LoadingLabel.Text = "Caricamento...";
            this.LoadingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Manager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 261);
            this.Controls.Add(this.LoadingLabel);
            this.Controls.Add(this.EmailsGridView);
            this.Controls.Add(this.ToolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Manager";
            this.Text = "CalmeRia Manager";
            this.ToolStrip.ResumeLayout(false);
            this.ToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EmailsGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Delegate types passed to Invoke so CloseForm and UpdateEmailsGridView run again on the
        /// UI thread.
        /// </summary>
        private delegate void CloseFormDelegate();
        private delegate void UpdateEmailsGridViewDelegate(List<SpamEmail> emails);
    }
}
