namespace QuataVan
{
    partial class ChartScalingDlg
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
            this.co2ChartGroupBox = new System.Windows.Forms.GroupBox();
            this.co2ScalingResetButton = new System.Windows.Forms.Button();
            this.co2ScalingCheckBox = new System.Windows.Forms.CheckBox();
            this.co2MaxTextBox = new System.Windows.Forms.TextBox();
            this.co2MinTextBox = new System.Windows.Forms.TextBox();
            this.co2MaxLabel = new System.Windows.Forms.Label();
            this.co2MinLabel = new System.Windows.Forms.Label();
            this.okBbutton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.co2ChartGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // co2ChartGroupBox
            // 
            this.co2ChartGroupBox.Controls.Add(this.co2ScalingResetButton);
            this.co2ChartGroupBox.Controls.Add(this.co2ScalingCheckBox);
            this.co2ChartGroupBox.Controls.Add(this.co2MaxTextBox);
            this.co2ChartGroupBox.Controls.Add(this.co2MinTextBox);
            this.co2ChartGroupBox.Controls.Add(this.co2MaxLabel);
            this.co2ChartGroupBox.Controls.Add(this.co2MinLabel);
            this.co2ChartGroupBox.Location = new System.Drawing.Point(12, 12);
            this.co2ChartGroupBox.Name = "co2ChartGroupBox";
            this.co2ChartGroupBox.Size = new System.Drawing.Size(204, 107);
            this.co2ChartGroupBox.TabIndex = 0;
            this.co2ChartGroupBox.TabStop = false;
            this.co2ChartGroupBox.Text = "CO2 Chart";
            // 
            // co2ScalingResetButton
            // 
            this.co2ScalingResetButton.Location = new System.Drawing.Point(123, 15);
            this.co2ScalingResetButton.Name = "co2ScalingResetButton";
            this.co2ScalingResetButton.Size = new System.Drawing.Size(75, 23);
            this.co2ScalingResetButton.TabIndex = 2;
            this.co2ScalingResetButton.Text = "Reset";
            this.co2ScalingResetButton.UseVisualStyleBackColor = true;
            this.co2ScalingResetButton.Click += new System.EventHandler(this.OnClick_co2ScalingResetButton);
            // 
            // co2ScalingCheckBox
            // 
            this.co2ScalingCheckBox.AutoSize = true;
            this.co2ScalingCheckBox.Location = new System.Drawing.Point(6, 19);
            this.co2ScalingCheckBox.Name = "co2ScalingCheckBox";
            this.co2ScalingCheckBox.Size = new System.Drawing.Size(111, 17);
            this.co2ScalingCheckBox.TabIndex = 1;
            this.co2ScalingCheckBox.Text = "Automatic Scaling";
            this.co2ScalingCheckBox.UseVisualStyleBackColor = true;
            this.co2ScalingCheckBox.Click += new System.EventHandler(this.OnClick_co2ScalingCheckBox);
            // 
            // co2MaxTextBox
            // 
            this.co2MaxTextBox.Location = new System.Drawing.Point(63, 68);
            this.co2MaxTextBox.Name = "co2MaxTextBox";
            this.co2MaxTextBox.Size = new System.Drawing.Size(54, 20);
            this.co2MaxTextBox.TabIndex = 4;
            this.co2MaxTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidating_co2MaxTextBox);
            // 
            // co2MinTextBox
            // 
            this.co2MinTextBox.Location = new System.Drawing.Point(63, 42);
            this.co2MinTextBox.Name = "co2MinTextBox";
            this.co2MinTextBox.Size = new System.Drawing.Size(54, 20);
            this.co2MinTextBox.TabIndex = 3;
            this.co2MinTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidating_co2MinTextBox);
            // 
            // co2MaxLabel
            // 
            this.co2MaxLabel.AutoSize = true;
            this.co2MaxLabel.Location = new System.Drawing.Point(6, 71);
            this.co2MaxLabel.Margin = new System.Windows.Forms.Padding(3);
            this.co2MaxLabel.Name = "co2MaxLabel";
            this.co2MaxLabel.Size = new System.Drawing.Size(51, 13);
            this.co2MaxLabel.TabIndex = 0;
            this.co2MaxLabel.Text = "Maximum";
            // 
            // co2MinLabel
            // 
            this.co2MinLabel.AutoSize = true;
            this.co2MinLabel.Location = new System.Drawing.Point(6, 45);
            this.co2MinLabel.Margin = new System.Windows.Forms.Padding(3);
            this.co2MinLabel.Name = "co2MinLabel";
            this.co2MinLabel.Size = new System.Drawing.Size(48, 13);
            this.co2MinLabel.TabIndex = 0;
            this.co2MinLabel.Text = "Minimum";
            // 
            // okBbutton
            // 
            this.okBbutton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okBbutton.Location = new System.Drawing.Point(36, 125);
            this.okBbutton.Name = "okBbutton";
            this.okBbutton.Size = new System.Drawing.Size(75, 23);
            this.okBbutton.TabIndex = 3;
            this.okBbutton.Text = "OK";
            this.okBbutton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(117, 125);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // ChartScalingDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(228, 160);
            this.ControlBox = false;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okBbutton);
            this.Controls.Add(this.co2ChartGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ChartScalingDlg";
            this.Text = "Chart Scaling";
            this.Load += new System.EventHandler(this.OnLoad_ChartPropertiesDlg);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormClosed_ChartPropertiesDlg);
            this.co2ChartGroupBox.ResumeLayout(false);
            this.co2ChartGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox co2ChartGroupBox;
        private System.Windows.Forms.Label co2MaxLabel;
        private System.Windows.Forms.Label co2MinLabel;
        private System.Windows.Forms.TextBox co2MaxTextBox;
        private System.Windows.Forms.TextBox co2MinTextBox;
        private System.Windows.Forms.Button okBbutton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.CheckBox co2ScalingCheckBox;
        private System.Windows.Forms.Button co2ScalingResetButton;
    }
}
