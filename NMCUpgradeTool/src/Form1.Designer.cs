namespace NMCUpgradeTool
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridViewDevice = new System.Windows.Forms.DataGridView();
            this.columnSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.columnIPAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnMacAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnAccount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnPassword = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnInformation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxFile = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.buttonUpgrade = new System.Windows.Forms.Button();
            this.progressBarUpgrade = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDevice)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewDevice
            // 
            this.dataGridViewDevice.AllowUserToAddRows = false;
            this.dataGridViewDevice.AllowUserToDeleteRows = false;
            this.dataGridViewDevice.AutoGenerateColumns = false;
            this.dataGridViewDevice.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnSelected,
            this.columnIPAddress,
            this.columnMacAddress,
            this.columnVersion,
            this.columnAccount,
            this.columnPassword,
            this.columnInformation});
            this.dataGridViewDevice.Location = new System.Drawing.Point(12, 41);
            this.dataGridViewDevice.Name = "dataGridViewDevice";
            this.dataGridViewDevice.Size = new System.Drawing.Size(760, 300);
            this.dataGridViewDevice.TabIndex = 1;
            // 
            // columnSelected
            // 
            this.columnSelected.DataPropertyName = "Selected";
            this.columnSelected.HeaderText = "";
            this.columnSelected.Name = "Selected";
            this.columnSelected.Width = 30;
            // 
            // columnIPAddress
            // 
            this.columnIPAddress.DataPropertyName = "IPAddress";
            this.columnIPAddress.HeaderText = "IP Address";
            this.columnIPAddress.Name = "IPAddress";
            this.columnIPAddress.ReadOnly = true;
            // 
            // columnMacAddress
            // 
            this.columnMacAddress.DataPropertyName = "MacAddress";
            this.columnMacAddress.HeaderText = "MAC Address";
            this.columnMacAddress.Name = "MacAddress";
            this.columnMacAddress.ReadOnly = true;
            this.columnMacAddress.Width = 120;
            // 
            // columnVersion
            // 
            this.columnVersion.DataPropertyName = "Version";
            this.columnVersion.HeaderText = "Version";
            this.columnVersion.Name = "Version";
            this.columnVersion.ReadOnly = true;
            // 
            // columnAccount
            // 
            this.columnAccount.DataPropertyName = "Account";
            this.columnAccount.HeaderText = "Account";
            this.columnAccount.Name = "Account";
            // 
            // columnPassword
            // 
            this.columnPassword.DataPropertyName = "Password";
            this.columnPassword.HeaderText = "Password";
            this.columnPassword.Name = "Password";
            // 
            // columnInformation
            // 
            this.columnInformation.DataPropertyName = "Information";
            this.columnInformation.HeaderText = "Information";
            this.columnInformation.Name = "Information";
            this.columnInformation.ReadOnly = true;
            this.columnInformation.Width = 200;
            // 
            // buttonSearch
            // 
            this.buttonSearch.Location = new System.Drawing.Point(12, 12);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(100, 23);
            this.buttonSearch.TabIndex = 0;
            this.buttonSearch.Text = "Search Device";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 357);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Firmware:";
            // 
            // textBoxFile
            // 
            this.textBoxFile.Location = new System.Drawing.Point(75, 354);
            this.textBoxFile.Name = "textBoxFile";
            this.textBoxFile.Size = new System.Drawing.Size(480, 20);
            this.textBoxFile.TabIndex = 3;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(561, 352);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowse.TabIndex = 4;
            this.buttonBrowse.Text = "Browse...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // buttonUpgrade
            // 
            this.buttonUpgrade.Location = new System.Drawing.Point(697, 352);
            this.buttonUpgrade.Name = "buttonUpgrade";
            this.buttonUpgrade.Size = new System.Drawing.Size(75, 23);
            this.buttonUpgrade.TabIndex = 5;
            this.buttonUpgrade.Text = "Upgrade";
            this.buttonUpgrade.UseVisualStyleBackColor = true;
            this.buttonUpgrade.Click += new System.EventHandler(this.buttonUpgrade_Click);
            // 
            // progressBarUpgrade
            // 
            this.progressBarUpgrade.Location = new System.Drawing.Point(12, 387);
            this.progressBarUpgrade.Name = "progressBarUpgrade";
            this.progressBarUpgrade.Size = new System.Drawing.Size(760, 23);
            this.progressBarUpgrade.TabIndex = 6;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 422);
            this.Controls.Add(this.progressBarUpgrade);
            this.Controls.Add(this.buttonUpgrade);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.textBoxFile);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.dataGridViewDevice);
            this.Name = "Form1";
            this.Text = "NMC Upgrade Tool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDevice)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridViewDevice;
        private System.Windows.Forms.DataGridViewCheckBoxColumn columnSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnIPAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnMacAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnVersion;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnAccount;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnPassword;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnInformation;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxFile;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.Button buttonUpgrade;
        private System.Windows.Forms.ProgressBar progressBarUpgrade;
    }
}
