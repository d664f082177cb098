namespace QuataVan
{
    partial class AboutBox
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutBox));
            this.assemblyInfoTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.productLabel = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.copyrightLabel = new System.Windows.Forms.Label();
            this.companyLabel = new System.Windows.Forms.Label();
            this.productLabelTarget = new System.Windows.Forms.Label();
            this.versionLabelTarget = new System.Windows.Forms.Label();
            this.descriptionLabelTarget = new System.Windows.Forms.Label();
            this.copyrightLableTarget = new System.Windows.Forms.Label();
            this.companyLabelTarget = new System.Windows.Forms.Label();
            this.addressOneTargetLabel = new System.Windows.Forms.Label();
            this.addressTwoTargetLabel = new System.Windows.Forms.Label();
            this.addressThreeTargetLabel = new System.Windows.Forms.Label();
            this.OkButton = new System.Windows.Forms.Button();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.assemblyInfoTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // assemblyInfoTableLayoutPanel
            // 
            this.assemblyInfoTableLayoutPanel.ColumnCount = 2;
            this.assemblyInfoTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.assemblyInfoTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.assemblyInfoTableLayoutPanel.Controls.Add(this.productLabel, 0, 0);
            this.assemblyInfoTableLayoutPanel.Controls.Add(this.versionLabel, 0, 1);
            this.assemblyInfoTableLayoutPanel.Controls.Add(this.descriptionLabel, 0, 2);
            this.assemblyInfoTableLayoutPanel.Controls.Add(this.copyrightLabel, 0, 3);
            this.assemblyInfoTableLayoutPanel.Controls.Add(this.companyLabel, 0, 4);
            this.assemblyInfoTableLayoutPanel.Controls.Add(this.productLabelTarget, 1, 0);
            this.assemblyInfoTableLayoutPanel.Controls.Add(this.versionLabelTarget, 1, 1);
            this.assemblyInfoTableLayoutPanel.Controls.Add(this.descriptionLabelTarget, 1, 2);
            this.assemblyInfoTableLayoutPanel.Controls.Add(this.copyrightLableTarget, 1, 3);
            this.assemblyInfoTableLayoutPanel.Controls.Add(this.companyLabelTarget, 1, 4);
            this.assemblyInfoTableLayoutPanel.Controls.Add(this.addressOneTargetLabel, 1, 5);
            this.assemblyInfoTableLayoutPanel.Controls.Add(this.addressTwoTargetLabel, 1, 6);
            this.assemblyInfoTableLayoutPanel.Controls.Add(this.addressThreeTargetLabel, 1, 7);
            this.assemblyInfoTableLayoutPanel.Location = new System.Drawing.Point(12, 162);
            this.assemblyInfoTableLayoutPanel.Name = "assemblyInfoTableLayoutPanel";
            this.assemblyInfoTableLayoutPanel.RowCount = 8;
            this.assemblyInfoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.assemblyInfoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.assemblyInfoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.assemblyInfoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.assemblyInfoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.assemblyInfoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.assemblyInfoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.assemblyInfoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.assemblyInfoTableLayoutPanel.Size = new System.Drawing.Size(472, 160);
            this.assemblyInfoTableLayoutPanel.TabIndex = 2;
            // 
            // productLabel
            // 
            this.productLabel.AutoSize = true;
            this.productLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.productLabel.Location = new System.Drawing.Point(44, 0);
            this.productLabel.Name = "productLabel";
            this.productLabel.Size = new System.Drawing.Size(47, 20);
            this.productLabel.TabIndex = 0;
            this.productLabel.Text = "Product:";
            this.productLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // versionLabel
            // 
            this.versionLabel.AutoSize = true;
            this.versionLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.versionLabel.Location = new System.Drawing.Point(46, 20);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(45, 20);
            this.versionLabel.TabIndex = 1;
            this.versionLabel.Text = "Version:";
            this.versionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.descriptionLabel.Location = new System.Drawing.Point(28, 40);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(63, 20);
            this.descriptionLabel.TabIndex = 2;
            this.descriptionLabel.Text = "Description:";
            this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // copyrightLabel
            // 
            this.copyrightLabel.AutoSize = true;
            this.copyrightLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.copyrightLabel.Location = new System.Drawing.Point(37, 60);
            this.copyrightLabel.Name = "copyrightLabel";
            this.copyrightLabel.Size = new System.Drawing.Size(54, 20);
            this.copyrightLabel.TabIndex = 3;
            this.copyrightLabel.Text = "Copyright:";
            this.copyrightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // companyLabel
            // 
            this.companyLabel.AutoSize = true;
            this.companyLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.companyLabel.Location = new System.Drawing.Point(37, 80);
            this.companyLabel.Name = "companyLabel";
            this.companyLabel.Size = new System.Drawing.Size(54, 20);
            this.companyLabel.TabIndex = 4;
            this.companyLabel.Text = "Company:";
            this.companyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // productLabelTarget
            // 
            this.productLabelTarget.AutoSize = true;
            this.productLabelTarget.Dock = System.Windows.Forms.DockStyle.Left;
            this.productLabelTarget.Location = new System.Drawing.Point(97, 0);
            this.productLabelTarget.Name = "productLabelTarget";
            this.productLabelTarget.Size = new System.Drawing.Size(19, 20);
            this.productLabelTarget.TabIndex = 5;
            this.productLabelTarget.Text = "na";
            this.productLabelTarget.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // versionLabelTarget
            // 
            this.versionLabelTarget.AutoSize = true;
            this.versionLabelTarget.Dock = System.Windows.Forms.DockStyle.Left;
            this.versionLabelTarget.Location = new System.Drawing.Point(97, 20);
            this.versionLabelTarget.Name = "versionLabelTarget";
            this.versionLabelTarget.Size = new System.Drawing.Size(19, 20);
            this.versionLabelTarget.TabIndex = 6;
            this.versionLabelTarget.Text = "na";
            this.versionLabelTarget.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // descriptionLabelTarget
            // 
            this.descriptionLabelTarget.AutoSize = true;
            this.descriptionLabelTarget.Dock = System.Windows.Forms.DockStyle.Left;
            this.descriptionLabelTarget.Location = new System.Drawing.Point(97, 40);
            this.descriptionLabelTarget.Name = "descriptionLabelTarget";
            this.descriptionLabelTarget.Size = new System.Drawing.Size(19, 20);
            this.descriptionLabelTarget.TabIndex = 7;
            this.descriptionLabelTarget.Text = "na";
            this.descriptionLabelTarget.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // copyrightLableTarget
            // 
            this.copyrightLableTarget.AutoSize = true;
            this.copyrightLableTarget.Dock = System.Windows.Forms.DockStyle.Left;
            this.copyrightLableTarget.Location = new System.Drawing.Point(97, 60);
            this.copyrightLableTarget.Name = "copyrightLableTarget";
            this.copyrightLableTarget.Size = new System.Drawing.Size(19, 20);
            this.copyrightLableTarget.TabIndex = 8;
            this.copyrightLableTarget.Text = "na";
            this.copyrightLableTarget.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // companyLabelTarget
            // 
            this.companyLabelTarget.AutoSize = true;
            this.companyLabelTarget.Dock = System.Windows.Forms.DockStyle.Left;
            this.companyLabelTarget.Location = new System.Drawing.Point(97, 80);
            this.companyLabelTarget.Name = "companyLabelTarget";
            this.companyLabelTarget.Size = new System.Drawing.Size(19, 20);
            this.companyLabelTarget.TabIndex = 9;
            this.companyLabelTarget.Text = "na";
            this.companyLabelTarget.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // addressOneTargetLabel
            // 
            this.addressOneTargetLabel.AutoSize = true;
            this.addressOneTargetLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.addressOneTargetLabel.Location = new System.Drawing.Point(97, 100);
            this.addressOneTargetLabel.Name = "addressOneTargetLabel";
            this.addressOneTargetLabel.Size = new System.Drawing.Size(124, 20);
            this.addressOneTargetLabel.TabIndex = 10;
            this.addressOneTargetLabel.Text = "100 Example Street";
            this.addressOneTargetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // addressTwoTargetLabel
            // 
            this.addressTwoTargetLabel.AutoSize = true;
            this.addressTwoTargetLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.addressTwoTargetLabel.Location = new System.Drawing.Point(97, 120);
            this.addressTwoTargetLabel.Name = "addressTwoTargetLabel";
            this.addressTwoTargetLabel.Size = new System.Drawing.Size(108, 20);
            this.addressTwoTargetLabel.TabIndex = 11;
            this.addressTwoTargetLabel.Text = "Sampletown, ST 00000";
            this.addressTwoTargetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // addressThreeTargetLabel
            // 
            this.addressThreeTargetLabel.AutoSize = true;
            this.addressThreeTargetLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.addressThreeTargetLabel.Location = new System.Drawing.Point(97, 140);
            this.addressThreeTargetLabel.Name = "addressThreeTargetLabel";
            this.addressThreeTargetLabel.Size = new System.Drawing.Size(88, 20);
            this.addressThreeTargetLabel.TabIndex = 12;
            this.addressThreeTargetLabel.Text = "+1-555-010-0000";
            this.addressThreeTargetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(409, 328);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 13;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.okButton_OnClick);
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Image = global::QuataVan.Properties.Resources.logo_about_472x144;
            this.logoPictureBox.Location = new System.Drawing.Point(12, 12);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new System.Drawing.Size(472, 144);
            this.logoPictureBox.TabIndex = 0;
            this.logoPictureBox.TabStop = false;
            // 
            // AboutBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(496, 363);
            this.Controls.Add(this.assemblyInfoTableLayoutPanel);
            this.Controls.Add(this.logoPictureBox);
            this.Controls.Add(this.OkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.Padding = new System.Windows.Forms.Padding(9);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AboutBox";
            this.assemblyInfoTableLayoutPanel.ResumeLayout(false);
            this.assemblyInfoTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel assemblyInfoTableLayoutPanel;
        private System.Windows.Forms.Label productLabel;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.Label copyrightLabel;
        private System.Windows.Forms.Label companyLabel;
        private System.Windows.Forms.Label productLabelTarget;
        private System.Windows.Forms.Label versionLabelTarget;
        private System.Windows.Forms.Label descriptionLabelTarget;
        private System.Windows.Forms.Label copyrightLableTarget;
        private System.Windows.Forms.Label companyLabelTarget;
        private System.Windows.Forms.Label addressOneTargetLabel;
        private System.Windows.Forms.Label addressTwoTargetLabel;
        private System.Windows.Forms.Label addressThreeTargetLabel;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.PictureBox logoPictureBox;
    }
}
