namespace NMCUpgradeTool
{
    partial class SearchDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelFound = new System.Windows.Forms.Label();
            this.labelAdded = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.progressBarSearch = new System.Windows.Forms.ProgressBar();
            this.IPv4TextBoxStartIP = new IPv4TextBox.UserControl_IPv4TextBox();
            this.IPv4TextBoxEndIP = new IPv4TextBox.UserControl_IPv4TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 136);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Found Device:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 171);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Added Device:";
            // 
            // labelFound
            // 
            this.labelFound.AutoSize = true;
            this.labelFound.Location = new System.Drawing.Point(114, 136);
            this.labelFound.Name = "labelFound";
            this.labelFound.Size = new System.Drawing.Size(46, 13);
            this.labelFound.TabIndex = 4;
            this.labelFound.Text = "             ";
            // 
            // labelAdded
            // 
            this.labelAdded.AutoSize = true;
            this.labelAdded.Location = new System.Drawing.Point(114, 171);
            this.labelAdded.Name = "labelAdded";
            this.labelAdded.Size = new System.Drawing.Size(43, 13);
            this.labelAdded.TabIndex = 5;
            this.labelAdded.Text = "            ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(33, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Start IP";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(33, 84);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "End IP";
            // 
            // buttonSearch
            // 
            this.buttonSearch.Location = new System.Drawing.Point(32, 266);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(75, 23);
            this.buttonSearch.TabIndex = 8;
            this.buttonSearch.Text = "Search";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(143, 266);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(262, 265);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 10;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // progressBarSearch
            // 
            this.progressBarSearch.Location = new System.Drawing.Point(33, 207);
            this.progressBarSearch.Name = "progressBarSearch";
            this.progressBarSearch.Size = new System.Drawing.Size(328, 23);
            this.progressBarSearch.TabIndex = 11;
            this.progressBarSearch.Visible = false;
            // 
            // IPv4TextBoxStartIP
            // 
            this.IPv4TextBoxStartIP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.IPv4TextBoxStartIP.Location = new System.Drawing.Point(93, 21);
            this.IPv4TextBoxStartIP.Name = "IPv4TextBoxStartIP";
            this.IPv4TextBoxStartIP.Size = new System.Drawing.Size(212, 33);
            this.IPv4TextBoxStartIP.TabIndex = 12;
            this.IPv4TextBoxStartIP.Value = ((System.Net.IPAddress)(resources.GetObject("IPv4TextBoxStartIP.Value")));
            // 
            // IPv4TextBoxEndIP
            // 
            this.IPv4TextBoxEndIP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.IPv4TextBoxEndIP.Location = new System.Drawing.Point(93, 75);
            this.IPv4TextBoxEndIP.Name = "IPv4TextBoxEndIP";
            this.IPv4TextBoxEndIP.Size = new System.Drawing.Size(212, 33);
            this.IPv4TextBoxEndIP.TabIndex = 13;
            this.IPv4TextBoxEndIP.Value = ((System.Net.IPAddress)(resources.GetObject("IPv4TextBoxEndIP.Value")));
            // 
            // SearchDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(373, 308);
            this.Controls.Add(this.IPv4TextBoxEndIP);
            this.Controls.Add(this.IPv4TextBoxStartIP);
            this.Controls.Add(this.progressBarSearch);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labelAdded);
            this.Controls.Add(this.labelFound);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchDialog";
            this.Text = "Search Device";
            this.Load += new System.EventHandler(this.SearchDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelFound;
        private System.Windows.Forms.Label labelAdded;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.ProgressBar progressBarSearch;
        private IPv4TextBox.UserControl_IPv4TextBox IPv4TextBoxStartIP;
        private IPv4TextBox.UserControl_IPv4TextBox IPv4TextBoxEndIP;
    }
}
