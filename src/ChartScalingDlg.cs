namespace QuataVan
{
    using System;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog for setting scaling on charts.
    /// </summary>
    public partial class ChartScalingDlg : Form
    {
        /// <summary>
        /// Regular expression for validating that the string is a valid real number.
        /// </summary>
        private Regex realNumberRegEx;

        /// <summary>
        /// Regular expression for validating if a string is a UInt16 or not.
        /// </summary>
        private Regex uInt16RegEx;

        /// <summary>
        /// Constructor
        /// </summary>
        public ChartScalingDlg()
        {
            InitializeComponent();
            // Accepts unsigned decimals with at least one digit after any point: "12", "0.5" and
            // ".5" match, while "", "-1", "1." and "1e3" do not. The point is the decimal separator
            // in every culture, so values are read and shown in the invariant culture.
            realNumberRegEx = new Regex(@"^([0-9]*\.)?[0-9]+$");
            uInt16RegEx = new Regex(@"^\d+$");
        }

        #region Public properties, accessor

        /// <summary>
        /// Gets or sets whether to enable the CO2 chart.
        /// </summary>
        public bool co2ChartEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether to enable the auto scaling of the CO2 chart.
        /// </summary>
        public bool co2AutoScalingEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the minimum value for the CO2 chart scaling.
        /// </summary>
        public double co2Minimum
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the maximum value for the CO2 chart scaling.
        /// </summary>
        public double co2Maxium
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the absolute miminum value for the CO2 chart scaling.
        /// </summary>
        public double absCo2Minimum
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the absolute maximum value for the CO2 chart scaling.
        /// </summary>
        public double absCo2Maxium
        {
            get;
            set;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Event handler for clicking on the CO2 auto scaling check box.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        private void OnClick_co2ScalingCheckBox(object sender, EventArgs e)
        {
            // Click is raised after the check box has toggled, so Checked already holds the new
            // state.
            co2AutoScalingEnabled = co2ScalingCheckBox.Checked;
            this.UpdateCo2TextBoxs(!co2ScalingCheckBox.Checked);
        }

        /// <summary>
        /// Event handler for clicking the CO2 auto scaling rest button.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        private void OnClick_co2ScalingResetButton(object sender, EventArgs e)
        {
            co2Minimum = absCo2Minimum;
            co2Maxium = absCo2Maxium;
            // Setting CheckState in code does not raise Click, so the handler is called directly
            // to keep the property and text-box enabling in step.
            co2ScalingCheckBox.CheckState = CheckState.Unchecked;
            OnClick_co2ScalingCheckBox(sender, e);
            // Changing the properties does not update the text boxes, so they are rewritten here.
            co2MinTextBox.Text = Convert.ToString(co2Minimum, CultureInfo.InvariantCulture);
            co2MaxTextBox.Text = Convert.ToString(co2Maxium, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Update the enable state of the CO2 scaling text boxes.
        /// </summary>
        /// <param name="enabled"></param>
        private void UpdateCo2TextBoxs(bool enabled)
        {
            co2MinTextBox.Enabled = enabled;
            co2MaxTextBox.Enabled = enabled;
        }

        /// <summary>
        /// Validation event handler for the CO2 minimum scaling textbox.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        private void OnValidating_co2MinTextBox(object sender, System.ComponentModel.CancelEventArgs e)
        {
            String text = co2MinTextBox.Text;

            if (realNumberRegEx.IsMatch(text))
            {
                double val = Convert.ToDouble(text, CultureInfo.InvariantCulture);

                // The minimum must lie within the absolute limits and stay strictly below the
                // current maximum. With limits 0 to 5000 and a maximum of 2000, "2000" is rejected
                // and "1999.5" is accepted.
                if (val >= absCo2Minimum && val <= absCo2Maxium && val < co2Maxium)
                {
                    co2Minimum = val;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }

            // A rejected entry reverts to the last accepted value and is selected. Cancelling
            // validation keeps focus in the box.
            if (e.Cancel)
            {
                co2MinTextBox.Text = Convert.ToString(co2Minimum, CultureInfo.InvariantCulture);
                co2MinTextBox.SelectAll();
            }
        }

        /// <summary>
        /// Validation event handler for the CO2 maximum scaling textbox.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event Arguments.</param>
        private void OnValidating_co2MaxTextBox(object sender, System.ComponentModel.CancelEventArgs e)
        {
            String text = co2MaxTextBox.Text;

            if (realNumberRegEx.IsMatch(text))
            {
                double val = Convert.ToDouble(text, CultureInfo.InvariantCulture);

                // The maximum must stay strictly above the current minimum, so the two can never
                // be equal.
                if (val >= absCo2Minimum && val <= absCo2Maxium && val > co2Minimum)
                {
                    co2Maxium = val;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }

            if (e.Cancel)
            {
                co2MaxTextBox.Text = Convert.ToString(co2Maxium, CultureInfo.InvariantCulture);
                co2MaxTextBox.SelectAll();
            }
        }

        /// <summary>
        /// Event handler for loading the chart dialog.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        private void OnLoad_ChartPropertiesDlg(object sender, EventArgs e)
        {
            // Disabling the group box also disables every control inside it. The properties must
            // be set before the dialog is shown, because they are copied into the controls only
            // here.
            co2ChartGroupBox.Enabled = co2ChartEnabled;
            co2ScalingCheckBox.Checked = co2AutoScalingEnabled;
            this.UpdateCo2TextBoxs(!co2AutoScalingEnabled);
            co2MinTextBox.Text = Convert.ToString(co2Minimum, CultureInfo.InvariantCulture);
            co2MaxTextBox.Text = Convert.ToString(co2Maxium, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Event handler for closing the chart scaling dialog.
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event arguments</param>
        private void FormClosed_ChartPropertiesDlg(object sender, FormClosedEventArgs e)
        {
            // This runs on both OK and Cancel. The minimum and maximum were already written as
            // each box validated.
            co2ChartEnabled = co2ChartGroupBox.Enabled;
            co2AutoScalingEnabled = co2ScalingCheckBox.Checked;
        }

        #endregion
    }
}
