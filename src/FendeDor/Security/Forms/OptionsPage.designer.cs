namespace FendeDor.Security.Forms
{
    partial class OptionsPage
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo richiesto per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.authGroupBox = new System.Windows.Forms.GroupBox();
            this.passLabel = new System.Windows.Forms.Label();
            this.passInput = new System.Windows.Forms.TextBox();
            this.userLabel = new System.Windows.Forms.Label();
            this.userInput = new System.Windows.Forms.TextBox();
            this.viewGroupBox = new System.Windows.Forms.GroupBox();
            this.timerLabel = new System.Windows.Forms.Label();
            this.timerInput = new System.Windows.Forms.NumericUpDown();
            this.brokenCheckbox = new System.Windows.Forms.CheckBox();
            this.infectedCheckbox = new System.Windows.Forms.CheckBox();
            this.blockedCheckbox = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.headerImage = new System.Windows.Forms.PictureBox();
            this.tabPage1.SuspendLayout();
            this.authGroupBox.SuspendLayout();
            this.viewGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timerInput)).BeginInit();
            this.tabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerImage)).BeginInit();
            this.SuspendLayout();
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.authGroupBox);
            this.tabPage1.Controls.Add(this.viewGroupBox);
            this.tabPage1.Controls.Add(this.headerImage);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(430, 431);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "CalmeRia";
            // 
            // authGroupBox
            // 
            this.authGroupBox.Controls.Add(this.passLabel);
            this.authGroupBox.Controls.Add(this.passInput);
            this.authGroupBox.Controls.Add(this.userLabel);
            this.authGroupBox.Controls.Add(this.userInput);
            this.authGroupBox.Location = new System.Drawing.Point(8, 88);
            this.authGroupBox.Name = "authGroupBox";
            this.authGroupBox.Size = new System.Drawing.Size(415, 87);
            this.authGroupBox.TabIndex = 6;
            this.authGroupBox.TabStop = false;
            this.authGroupBox.Text = "Autenticazione";
            // 
            // passLabel
            // 
            this.passLabel.AutoSize = true;
            this.passLabel.Location = new System.Drawing.Point(9, 53);
            this.passLabel.Name = "passLabel";
            this.passLabel.Size = new System.Drawing.Size(53, 13);
            this.passLabel.TabIndex = 5;
            this.passLabel.Text = "Password";
            // 
            // passInput
            // 
            this.passInput.Location = new System.Drawing.Point(70, 50);
            this.passInput.Name = "passInput";
            this.passInput.Size = new System.Drawing.Size(215, 20);
            this.passInput.TabIndex = 7;
            this.passInput.UseSystemPasswordChar = true;
            // 
            // userLabel
            // 
            this.userLabel.AutoSize = true;
            this.userLabel.Location = new System.Drawing.Point(9, 25);
            this.userLabel.Name = "userLabel";
            this.userLabel.Size = new System.Drawing.Size(55, 13);
            this.userLabel.TabIndex = 4;
            this.userLabel.Text = "Username";
            // 
            // userInput
            // 
            this.userInput.Location = new System.Drawing.Point(70, 22);
            this.userInput.Name = "userInput";
            this.userInput.Size = new System.Drawing.Size(215, 20);
            this.userInput.TabIndex = 6;
            // 
            // viewGroupBox
            // 
            this.viewGroupBox.Controls.Add(this.timerLabel);
            this.viewGroupBox.Controls.Add(this.timerInput);
            this.viewGroupBox.Controls.Add(this.brokenCheckbox);
            this.viewGroupBox.Controls.Add(this.infectedCheckbox);
            this.viewGroupBox.Controls.Add(this.blockedCheckbox);
            this.viewGroupBox.Location = new System.Drawing.Point(8, 181);
            this.viewGroupBox.Name = "viewGroupBox";
            this.viewGroupBox.Size = new System.Drawing.Size(415, 129);
            this.viewGroupBox.TabIndex = 4;
            this.viewGroupBox.TabStop = false;
            this.viewGroupBox.Text = "Visualizzazione";
            // 
            // timerLabel
            // 
            this.timerLabel.Location = new System.Drawing.Point(50, 91);
            this.timerLabel.Name = "timerLabel";
            this.timerLabel.Size = new System.Drawing.Size(235, 13);
            this.timerLabel.TabIndex = 9;
            this.timerLabel.Text = "Tempo di aggiornamento in minuti (min 1)";
            // 
            // timerInput
            // 
            this.timerInput.Location = new System.Drawing.Point(6, 88);
            this.timerInput.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.timerInput.Name = "timerInput";
            this.timerInput.Size = new System.Drawing.Size(38, 20);
            this.timerInput.TabIndex = 8;
            this.timerInput.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // brokenCheckbox
            // 
            this.brokenCheckbox.AutoSize = true;
            this.brokenCheckbox.Location = new System.Drawing.Point(9, 41);
            this.brokenCheckbox.Name = "brokenCheckbox";
            this.brokenCheckbox.Size = new System.Drawing.Size(90, 17);
            this.brokenCheckbox.TabIndex = 6;
            this.brokenCheckbox.Text = "Email corrotte";
            this.brokenCheckbox.UseVisualStyleBackColor = true;
            this.brokenCheckbox.Visible = false;
            // 
            // infectedCheckbox
            // 
            this.infectedCheckbox.AutoSize = true;
            this.infectedCheckbox.Location = new System.Drawing.Point(9, 62);
            this.infectedCheckbox.Name = "infectedCheckbox";
            this.infectedCheckbox.Size = new System.Drawing.Size(83, 17);
            this.infectedCheckbox.TabIndex = 7;
            this.infectedCheckbox.Text = "Email infette";
            this.infectedCheckbox.UseVisualStyleBackColor = true;
            this.infectedCheckbox.Visible = false;
            // 
            // blockedCheckbox
            // 
            this.blockedCheckbox.AutoSize = true;
            this.blockedCheckbox.Location = new System.Drawing.Point(9, 19);
            this.blockedCheckbox.Name = "blockedCheckbox";
            this.blockedCheckbox.Size = new System.Drawing.Size(95, 17);
            this.blockedCheckbox.TabIndex = 5;
            this.blockedCheckbox.Text = "Email bloccate";
            this.blockedCheckbox.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(6, 6);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(438, 457);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(203, 469);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(284, 469);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Annulla";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnApply
            // 
            this.btnApply.Enabled = false;
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnApply.Location = new System.Drawing.Point(365, 469);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 9;
            this.btnApply.Text = "Applica";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // headerImage
            // 
            this.headerImage.Image = global::FendeDor.Properties.Resources.topbar;
            this.headerImage.Location = new System.Drawing.Point(0, 0);
            this.headerImage.Name = "headerImage";
            this.headerImage.Size = new System.Drawing.Size(435, 80);
            this.headerImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.headerImage.TabIndex = 5;
            this.headerImage.TabStop = false;
            // 
            // OptionsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(450, 506);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsPage";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Opzioni componenti aggiuntivi";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OptionsPage_FormClosing);
            this.Load += new System.EventHandler(this.OptionsPage_Load);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.authGroupBox.ResumeLayout(false);
            this.authGroupBox.PerformLayout();
            this.viewGroupBox.ResumeLayout(false);
            this.viewGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timerInput)).EndInit();
            this.tabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.headerImage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.PictureBox headerImage;
        private System.Windows.Forms.GroupBox viewGroupBox;
        private System.Windows.Forms.GroupBox authGroupBox;
        private System.Windows.Forms.Label timerLabel;
        private System.Windows.Forms.NumericUpDown timerInput;
        private System.Windows.Forms.CheckBox brokenCheckbox;
        private System.Windows.Forms.CheckBox infectedCheckbox;
        private System.Windows.Forms.CheckBox blockedCheckbox;
        private System.Windows.Forms.Label passLabel;
        private System.Windows.Forms.TextBox passInput;
        private System.Windows.Forms.Label userLabel;
        private System.Windows.Forms.TextBox userInput;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
    }
}
