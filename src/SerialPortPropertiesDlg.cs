namespace QuataVan
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog for choosing the serial port settings. OK writes the choices into parameters;
    /// Cancel leaves parameters as it came.
    /// </summary>
    public partial class SerialPortPropertiesDlg : Form
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SerialPortPropertiesDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the port settings shown and edited by the dialog.
        /// </summary>
        public CommPortParameters parameters
        {
            get;
            set;
        }

        #region Event handlers

        /// <summary>
        /// Event handler for loading the dialog: fills each box with its options and selects the
        /// current setting.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        private void OnLoad_SerialPortPropertiesDlg(object sender, EventArgs e)
        {
            CommPortOptions options = new CommPortOptions();

            FillComboBox(portNameComboBox, options.portNameOptions, parameters.portName);
            // The port-name box is editable, so a name missing from the list is shown as typed.
            portNameComboBox.Text = parameters.portName;
            FillComboBox(baudComboBox, options.baudRateOptions, parameters.baud);
            FillComboBox(dataBitsComboBox, options.databitOptions, parameters.dataBits);
            FillComboBox(parityComboBox, options.parityOptions, parameters.parity);
            FillComboBox(stopBitsComboBox, options.stopbitOptions, parameters.stopBits);
            FillComboBox(flowControlComboBox, options.flowControlOptions, parameters.flowControl);
        }

        /// <summary>
        /// Event handler for clicking the OK button.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        private void OnClick_okButton(object sender, EventArgs e)
        {
            parameters.portName = portNameComboBox.Text;
            parameters.baud = baudComboBox.Text;
            parameters.dataBits = dataBitsComboBox.Text;
            parameters.parity = parityComboBox.Text;
            parameters.stopBits = stopBitsComboBox.Text;
            parameters.flowControl = flowControlComboBox.Text;
        }

        #endregion

        private static void FillComboBox(ComboBox comboBox, List<string> options, string selection)
        {
            comboBox.Items.Clear();
            comboBox.Items.AddRange(options.ToArray());
            comboBox.SelectedItem = selection;
        }
    }
}
