/*
 * Runs the main window for a serial-attached CO2 instrument. It looks for a device by opening
 * ports and probing each with identity queries, fills the settings tab from what the device
 * reports, and runs calibrations on a background delegate while a modal dialog is shown. A
 * one-second timer reads measurements, which are charted, echoed to the terminal tab and written
 * to a CSV capture file. The fields device, commPort, charting and dataCaptureRunning hold the
 * shared run-time state, and after each change UpdateGuiControls brings the menus, tool buttons
 * and tabs in line with it. Preferences are read on Load and saved on FormClosed. Methods that
 * other threads may call check InvokeRequired and re-post themselves to the UI thread.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Windows.Forms.DataVisualization.Charting;
using QuataVan.Properties;
using System.Diagnostics;

namespace QuataVan
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Message template whose {0} and {1} take the lower and upper ppm bounds.
        /// </summary>
        private const string CalGasInputError = "PPM must be an integer between {0} and {1}.";

        /// <summary>
        /// These delegate types let a method re-post itself to the UI thread through Invoke or
        /// BeginInvoke when it is called from another thread; CalibrationStartDelegate is used
        /// instead to run a device calibration method on a thread-pool thread.
        /// </summary>
        private delegate void UpdateProgressBarCaller(int value);
        private delegate void UpdateStatusLabelCaller(string text);
        private delegate void UpdateReceiveTextBoxCaller(string text);
        private delegate void CloseCalibrationDialogDelegate();
        private delegate void CalibrationCompleteCallbackDelegate();
        private delegate void CalibrationStartDelegate();
        private delegate void MainTabControlEnableDelegate(bool enable);

        /// <summary>
        /// Chooses which group of controls UpdateGuiControls refreshes; All refreshes every group,
        /// and the search/log button block is refreshed for any value.
        /// </summary>
        private enum GuiWidgets
        {
            All, SerialPort, Device, Charts, Logging
        };

        /// <summary>
        /// Created on the first calibration request and reused for later ones; closed from
        /// FinishedCalibrationCallback when the calibration method returns.
        /// </summary>
        public CalibrationDlg calDlg;

        /// <summary>
        /// Created on first use of the chart scaling menu and kept, so later openings reuse the
        /// same dialog object.
        /// </summary>
        private ChartScalingDlg      chartPropertiesDlg;

        /// <summary>
        /// Maps seconds between device reads to the text shown in the sample-rate combo box. The
        /// constructor adds the values as combo items, and the selection handler maps the chosen
        /// text back to its key; choosing "30" makes the timer tick 30 times, one second each, per
        /// read.
        /// </summary>
        private Dictionary<int, string> samplingRateSelections = new Dictionary<int, string>()
        {
            {5     , "5"},
            {15    , "15"},
            {30    , "30"},
            {60    , "60"},
        };


        /// <summary>
        /// Format text whose single placeholder takes the output voltage setting.
        /// </summary>
        const string AnalogOutUpdate = "Please ensure that the jumpers are properly selected for the {0} Volt output setting. See Help for more information.";
        /// <summary>
        /// Tracks whether ShowTabPage last added or removed the terminal page; UpdateUserData
        /// writes to the receive box only while it is true.
        /// </summary>
        private bool terminalTabPageShowing;
        /// <summary>
        /// Number of visible chart areas, recounted by MatchChartsToDevice after a device is
        /// identified.
        /// </summary>
        private int visibleChartCount;
        /// <summary>
        /// Created by InitializeCharts during Load, so it is null until the form has loaded;
        /// charting and the scaling dialog both dereference it.
        /// </summary>
        private Co2Chart co2Chart;
        /// <summary>
        /// Replaced with a new dialog each time the Configure menu item is used.
        /// </summary>
        private SerialPortPropertiesDlg serialPortPropertiesBox;
        /// <summary>
        /// The one port object shared with every device object built in this class.
        /// </summary>
        private CommPort commPort;
        /// <summary>
        /// Every assignment in this class stores an object; a NullDevice stands for "no device
        /// found", so members can be called without null checks.
        /// </summary>
        private Device device;

        /// <summary>
        /// True only between a StartDataCapture that opened the file and the next StopDataCapture.
        /// </summary>
        private bool dataCaptureRunning;
        /// <summary>
        /// The writer wraps this stream; both are closed and set to null by StopDataCapture.
        /// </summary>
        private FileStream captureFileStream;
        private StreamWriter captureFileWriter;

        // number of times tick routine is called ... for now just call it once
        // for every acquisition loop
        private int tickCount = 0;

        /// <summary>
        /// main constructor
        /// </summary>

        public MainForm()
        {
            // Must run first, because every line after it uses controls that the designer code
            // creates.
            InitializeComponent();

            // Restores the window size saved by WriteToPreferences at the last exit.
            this.Size         = Settings.Default.appsize;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.commPort     = new CommPort();
            // Starts with a NullDevice so that UpdateGuiControls and the handlers can query the
            // device before any search.
            this.device = new NullDevice(commPort);

            // Only the settings page is shown at first; UpdateGuiControls adds the chart page back
            // when an identified device reports measurements.
            this.ShowTabPage(MainForm.TabPage.Settings, true);
            this.ShowTabPage(MainForm.TabPage.Chart  , false);
            this.ShowTabPage(MainForm.TabPage.Terminal, false);

            // Placeholder count until MatchChartsToDevice recounts after a successful search.
            visibleChartCount = 1;


            // Items are added in the order the dictionary enumerates them; OnLoad_mainForm then
            // selects the saved rate by index.
            foreach (KeyValuePair<int, string> kvp in samplingRateSelections)
            {
                sampleRateComboBox.Items.Add(kvp.Value);
            }

        }


        /// <summary>
        /// Read-only view of whether the tab control accepts input; it is false while a calibration
        /// runs.
        /// </summary>
        public bool mainTabEnabled
        {
            get
            {
                return mainTabControl.Enabled;
            }
        }
        
        /// <summary>
        /// True while getDataTimer is polling the device for chart data.
        /// </summary>
        private bool charting { get; set; }

        /// <summary>
        /// Seconds between device reads. The preference value is read first, but once OnLoad
        /// selects a combo item the selection handler overwrites it with one of the dictionary
        /// keys.
        /// </summary>
        private int samplingDataRate { get; set; }

        #region properties

        /// <summary>
        /// Exposes the shared port object to other classes.
        /// </summary>
        public CommPort comm
        {
            get { return commPort; }
        }

        /// <summary>
        /// Text box styles that round-trip through Settings in ReadFromPreferences and
        /// WriteToPreferences.
        /// </summary>
        private Color sendTextBoxBackColor   { get; set; }
        private Font  sendTextBoxFont        { get; set; }
        private Color sendTextBoxForeColor   { get; set; }
        private Color receiveTextBoxBackColor{ get; set; }
        private Font  receiveTextBoxFont     { get; set; }
        private Color receiveTextBoxForeColor{ get; set; }
        
        private string defaultHelpFile{ get; set; }
        
        #endregion

        #region Form event handlers
        /// <summary>
        /// Callback routine in response to Page Setup menu item selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClick_PageSetup(object sender, EventArgs e)
        {
            // Opens the page setup dialog of the chart's own printing manager; preview and print
            // below use the same manager, so they print the chart only.
            mainChart.Printing.PageSetup();
        }

        /// <summary>
        /// Callback routine in response to the Print preview menu item selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClick_PrintPreview(object sender, EventArgs e)
        {
            mainChart.Printing.PrintPreview();
        }

        /// <summary>
        /// Callback routine in response to the Print menu item selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClick_Print(object sender, EventArgs e)
        {
            // Passing true shows the print dialog before printing.
            mainChart.Printing.Print(true);
        }

        /// <summary>
        /// Callback routine in response to the Exit menu item selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClick_Exit(object sender, EventArgs e)
        {
            // Closing the main window ends the program and, unlike Mono's Application.Exit,
            // raises FormClosed, where the preferences are saved.
            this.Close();
        }

        /// <summary>
        /// Callback routine in response to the Configure menu item selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClick_SerialPortConfigure(object sender, EventArgs e)
        {
            // The dialog is built fresh and preloaded with the port's current parameters.
            serialPortPropertiesBox = new SerialPortPropertiesDlg();
            serialPortPropertiesBox.parameters = commPort.parameters;
            serialPortPropertiesBox.StartPosition = FormStartPosition.CenterParent;
            serialPortPropertiesBox.ShowDialog(this);
            // The dialog result is not checked, so whatever parameters the dialog holds when it
            // closes become the port's settings.
            commPort.parameters = serialPortPropertiesBox.parameters;
        }

        /// <summary>
        /// Callback routine in response to the Open Serial Port menu item selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClick_SerialPortOpen(object sender, EventArgs e)
        {
            // OpenPort reports success; only the serial-port controls are refreshed, and the
            // device object is left as it was.
            bool result = commPort.OpenPort();

            if (result)
            {
                // The parameters are written to preferences only when the open succeeds, so a port
                // that failed to open is not remembered.
                commPort.parameters.WriteToPreferences();
                UpdateGuiControls(GuiWidgets.SerialPort);
                UpdateStatusBar("OK");
            }
            else
            {
                UpdateStatusBar("No device found");
            }
        }

        /// <summary>
        /// Callback routine in response to Close Serial Port menu selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void OnClick_SerialPortClose(object sender, EventArgs e)
        {
            // Stops charting and logging, closes the port and drops back to a NullDevice.
            CloseDownDeviceIO();
        }

        /// <summary>
        /// Callback routine in response to the About menu item selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClick_About(object sender, EventArgs e)
        {
            AboutBox box = new AboutBox();
            box.StartPosition = FormStartPosition.CenterParent;
            // Shown modally with no owner argument.
            box.ShowDialog();
        }


        /// <summary>
        /// Callback routine in response to a search menu selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClick_Search(object sender, EventArgs e)
        {
            SearchForDevice();
        }

        /// <summary>
        /// Callback routine in response to a request to start or stop logging data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClick_LogData(object sender, EventArgs e)
        {
            // Uses the non-short-circuit & on two bools, so both sides are always evaluated.
            bool readyToLog = ((device != null) & commPort.isPortOpen);

            // Any click that cannot start logging lands in the else branch. For example, with the
            // port closed the click calls StopDataCapture (which does nothing when idle) and still
            // shows "Logging stopped".
            if (!dataCaptureRunning && readyToLog)
            {
               this.StartDataCapture();
                // A cancelled file dialog or a declined overwrite leaves logging off.
                if (dataCaptureRunning)
                {
                    UpdateStatusBar("Logging started");
                }
            }
            else
            {
                this.StopDataCapture();
                UpdateStatusBar("Logging stopped");
            }

            // Swaps the log button icon and tooltip to match the new dataCaptureRunning state.
            UpdateGuiControls(GuiWidgets.Logging);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClick_Charting(object sender, EventArgs e)
        {
            // Toggles charting. Starting sets a one-second tick, clears the chart and primes
            // tickCount so that the first tick reads at once.
            if (!charting)
            {
                UpdateStatusBar("Charting started");
                getDataTimer.Interval = 1000;
                co2Chart.Reset();
                // With samplingDataRate 15 the first tick sees tickCount 15, shows 100% progress,
                // bumps the count to 16 (at least 15), resets it to 0 and reads; after that the
                // bar steps 0, 6, 13 and so on, with a read every 15 ticks.
                tickCount = samplingDataRate;
                this.getDataTimer.Start();
                // Selects the chart page by its control name.
                mainTabControl.SelectTab("chartTabPage");
                charting = true;
            }
            else
            {
                // Stopping only halts the timer; the chart keeps its points until the next start
                // calls Reset.
                this.getDataTimer.Stop();
                UpdateStatusBar("Charting stopped");
                charting = false;
            }

            // Swaps chart icons, the tooltip and the Start/Stop text to match the new charting
            // state.
            UpdateGuiControls(GuiWidgets.Charts);
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClick_RescanButton(object sender, EventArgs e)
        {
            // Re-reads the identity and calibration fields of the current device into the settings
            // tab.
            UpdateSettingsTab(device);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnValidating_sngPtPpmTextBox(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Validates the single-point ppm entry only for a real device; with a NullDevice any
            // text is accepted.
            string text = sngPtPpmTextBox.Text;
            Boolean formatMatch = true;

            if (device.isRealDevice)
            {
                // The device's regex gate runs first; when it rejects the text, formatMatch stays
                // false and the range message is shown.
                if (!(formatMatch = device.uInt16RegEx.IsMatch(text)))
                {
                    e.Cancel = true;
                }
                else
                {
                    try
                    {
                        // A text that passes the regex but that Convert.ToUInt16 cannot parse
                        // throws, and the catch shows the exception message instead of the range
                        // text.
                        UInt16 ppm = Convert.ToUInt16(text);

                        if ((ppm < device.singlePointPpmMinLimit) || (ppm > device.singlePointPpmMaxLimit))
                        {
                            formatMatch = false;
                            e.Cancel = true;
                        }
                        else
                        {
                            // Only an in-range value is stored on the device, which makes it the
                            // value to restore after a later bad entry.
                            device.singlePointCalPpm = ppm;
                            e.Cancel = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        text = ex.Message;
                        e.Cancel = true;
                    }
                }

                // Cancelling keeps focus in the box; the message explains why, and the box is
                // reset to the last accepted ppm.
                if (e.Cancel)
                {
                    if (!formatMatch)
                    {
                        text = string.Format("ppm must be in the range {0} to {1}", 
                            device.singlePointPpmMinLimit, device.singlePointPpmMaxLimit);
                    }
                    

                    MessageBox.Show(text,
                            "Error",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                    
                    sngPtPpmTextBox.Text =  Convert.ToString(device.singlePointCalPpm);
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClick_StartSinglePointCalibration(object sender, EventArgs e)
        {
            // Created once and reused for every calibration.
            if (calDlg == null)
            {
                calDlg = new CalibrationDlg();
            }

            calDlg.StartPosition = FormStartPosition.CenterParent;
            // Locks the tabs for the length of the calibration; FinishedCalibrationCallback
            // re-enables them.
            mainTabControl.Enabled = false;

            // Toggling the charting handler stops the polling timer before calibration begins, so
            // the one-second reads do not run alongside it.
            if (charting)
            {
                OnClick_Charting(sender, e);
            }

            // BeginInvoke runs device.SinglePointCalibration on a thread-pool thread;
            // FinishedCalibrationCallback runs on that thread once it returns.
            CalibrationStartDelegate del = new CalibrationStartDelegate(device.SinglePointCalibration);
            AsyncCallback check = new AsyncCallback(FinishedCalibrationCallback);
            del.BeginInvoke(check, null);

            // Blocks this handler while the dialog's message loop runs; the callback's re-posted
            // Close is handled by that loop.
            calDlg.ShowDialog(this);
        }

         

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnValidating_spanGasTextBox(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same checks as the single-point validator, using the span-gas limits and the
            // span-gas ppm property.
            string text = spanGasTextBox.Text;
            Boolean formatMatch = true;

            if (device.isRealDevice)
            {
                if (!(formatMatch = device.uInt16RegEx.IsMatch(text)))
                {
                    e.Cancel = true;
                }
                else
                {
                    try
                    {
                        UInt16 ppm = Convert.ToUInt16(text);

                        if ((ppm < device.spanGasPpmMinLimit) || (ppm > device.spanGasPpmMaxLimit))
                        {
                            formatMatch = false;
                            e.Cancel = true;
                        }
                        else
                        {
                            // Stores the accepted span ppm on the device; a rejected entry
                            // restores this value.
                            device.spanGasCalPpm = ppm;
                            e.Cancel = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        text = ex.Message;
                        e.Cancel = true;
                    }
                }

                if (e.Cancel)
                {
                    if (!formatMatch)
                    {
                        text = string.Format("ppm must be in the range {0} to {1}",
                            device.spanGasPpmMinLimit, device.spanGasPpmMaxLimit);
                    }


                    MessageBox.Show(text,
                        "Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);

                    spanGasTextBox.Text = Convert.ToString(device.spanGasCalPpm);
                }
            }
        }
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClick_StartSpanGasCalibration(object sender, EventArgs e)
        {
            // Same sequence as the single-point start, running device.SpanGasCalibration in the
            // background instead.
            if (calDlg == null)
            {
                calDlg = new CalibrationDlg();
            }

            calDlg.StartPosition = FormStartPosition.CenterParent;
            // The tabs stay disabled until the calibration method returns and
            // FinishedCalibrationCallback re-enables them.
            mainTabControl.Enabled = false;

            if (charting)
            {
                OnClick_Charting(sender, e);
            }

            // The span calibration runs on a thread-pool thread while the modal dialog below keeps
            // the UI responsive.
            CalibrationStartDelegate del = new CalibrationStartDelegate(device.SpanGasCalibration);
            AsyncCallback check = new AsyncCallback(FinishedCalibrationCallback);
            del.BeginInvoke(check, null);

            calDlg.ShowDialog(this);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sampleRateComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {    
            try
            {
                // Maps the selected text back to its dictionary key; for example "60" sets
                // samplingDataRate to 60.
                string userText = (string)sampleRateComboBox.SelectedItem;

                if (this.samplingRateSelections.ContainsValue(userText))
                {
                    foreach (KeyValuePair<int, string> kvp in this.samplingRateSelections)
                    {
                        if (userText == kvp.Value)
                        {
                            this.samplingDataRate = kvp.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // Text not found among the values falls back to the smallest key, 5 seconds.
                    this.samplingDataRate = this.samplingRateSelections.Keys.Min();
                }
            }
            catch (Exception)
            {
                // Any failure, such as a selected item that is not a string, also falls back to
                // the smallest key.
                this.samplingDataRate = this.samplingRateSelections.Keys.Min();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClick_chartPropertiesMenuItem(object sender, EventArgs e)
        {
            if (chartPropertiesDlg == null)
            {
                chartPropertiesDlg = new ChartScalingDlg();
            }

            // Preloads the dialog with the chart area's visibility and the chart's current scaling
            // and absolute limits.
            chartPropertiesDlg.co2ChartEnabled       = this.mainChart.ChartAreas["co2"].Visible;
            chartPropertiesDlg.co2AutoScalingEnabled = this.co2Chart.autoScaleEnabled;
            chartPropertiesDlg.co2Minimum            = this.co2Chart.ymin;
            chartPropertiesDlg.co2Maxium             = this.co2Chart.ymax;

            chartPropertiesDlg.absCo2Minimum         = this.co2Chart.absYmin;
            chartPropertiesDlg.absCo2Maxium          = this.co2Chart.absYmax;

            chartPropertiesDlg.StartPosition         = FormStartPosition.CenterScreen;

            // Only on OK are the auto-scale flag and the y limits copied back, and Rescale then
            // redraws the chart with them.
            if (chartPropertiesDlg.ShowDialog() == DialogResult.OK)
            {
                this.co2Chart.autoScaleEnabled       = chartPropertiesDlg.co2AutoScalingEnabled;
                this.co2Chart.ymin                   = chartPropertiesDlg.co2Minimum; 
                this.co2Chart.ymax                   = chartPropertiesDlg.co2Maxium;
   
                this.co2Chart.Rescale();
            }
        }

        #endregion

        /// <summary>
        /// This nested enum hides System.Windows.Forms.TabPage inside MainForm, so here the bare
        /// name TabPage means the enum and the control type needs its namespace.
        /// </summary>
        private enum TabPage
        {
            Chart, Settings, Terminal
        }

        /// <summary>
        /// Shows a page by adding it to TabPages or hides it by removing it; the page objects stay
        /// alive, so they can be re-added, but an added page goes to the end of the tab order.
        /// </summary>
        private void ShowTabPage(MainForm.TabPage tabPage, Boolean show)
        {
            if (show)
            {
                switch (tabPage)
                {
                    case MainForm.TabPage.Chart:
                        // Contains checks make repeated show or hide calls harmless, with no
                        // duplicate pages and no missing-item removal.
                        if (!mainTabControl.TabPages.Contains(chartTabPage))
                        {
                            mainTabControl.TabPages.Add(chartTabPage);
                        }
                        break;

                    case MainForm.TabPage.Settings:
                        if (!mainTabControl.TabPages.Contains(settingsTabPage))
                        {
                            mainTabControl.TabPages.Add(settingsTabPage);
                        }
                        break;

                    case MainForm.TabPage.Terminal:
                        if (!mainTabControl.TabPages.Contains(terminalTabPage))
                        {
                            mainTabControl.TabPages.Add(terminalTabPage);
                        }
                        terminalTabPageShowing = true;
                        break;


                    default:
                        break;
                }
            }
            else // hide
            {
                switch (tabPage)
                {
                    case MainForm.TabPage.Chart:
                        if (mainTabControl.TabPages.Contains(chartTabPage))
                        {
                            // Selects the settings page before removing the chart page, so the
                            // chart page is not the selected one when it goes.
                            mainTabControl.SelectedTab = settingsTabPage;
                            mainTabControl.TabPages.Remove(chartTabPage);
                        }
                        break;

                    case MainForm.TabPage.Settings:
                        if (mainTabControl.TabPages.Contains(settingsTabPage))
                        {
                            mainTabControl.TabPages.Remove(settingsTabPage);
                        }
                        break;

                    case MainForm.TabPage.Terminal:
                        if (mainTabControl.TabPages.Contains(terminalTabPage))
                        {
                            mainTabControl.TabPages.Remove(terminalTabPage);
                        }
                        // Cleared even if the page was already absent, so the flag follows the
                        // request.
                        terminalTabPageShowing = false;

                        break;


                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Updates gui controls to be consistent with run-time state
        /// <seealso cref="GuiWidgets"/>
        /// </summary>
        /// <param name="widgets"></param>
        private void UpdateGuiControls(GuiWidgets widgets)
        {
            // Brings menus, tool buttons and tabs in line with the port, device, charting and
            // logging state for the chosen widget group.
            StringBuilder status      = new StringBuilder();
            bool          isComOpen   = commPort.isPortOpen;
            // Logging needs both a real device and an open port; for example, a NullDevice with
            // the port open still shows the search button.
            bool          showDataLog = (device.isRealDevice & isComOpen);

            {
                // This block runs for every widgets value, so the search and log buttons are
                // swapped on each call.
                toolBarSearchButton.Visible = !showDataLog;
                fileSearchMenuItem .Enabled = !showDataLog;

                toolBarLogButton   .Visible = showDataLog;
                fileLogMenuItem    .Enabled = showDataLog;
            }

            if ((GuiWidgets.Device == widgets) || (GuiWidgets.All == widgets))
            {
                if (device.isRealDevice)
                {
                    // Chart controls appear only when the identified device reports measurements.
                    toolBarChartButton .Visible = (device.hasMeasurements);
                    fileChartMenuItem  .Enabled = (device.hasMeasurements);
                    reScanButton       .Enabled = true;
                    filepageSetupMenuItem .Enabled = true;
                    filePrintPreviewMenuItem.Enabled = true;
                    filePrintMenuItem     .Enabled = true;

                    // Adds or removes the chart page according to hasMeasurements.
                    ShowTabPage(MainForm.TabPage.Chart, device.hasMeasurements);
                }
                else
                {
                    toolBarChartButton.Visible = false;
                    fileChartMenuItem .Enabled = false;
                    reScanButton      .Enabled = false;
                    filepageSetupMenuItem .Enabled = false;
                    filePrintPreviewMenuItem.Enabled = false;
                    filePrintMenuItem     .Enabled = false;

                    ShowTabPage(MainForm.TabPage.Chart, false);
                }
            }

            if ((GuiWidgets.SerialPort == widgets) || (GuiWidgets.All == widgets))
            {
                if (isComOpen)
                {
                    toolsSerialPortConfigureMenuItem.Enabled = false;
                    toolsSerialPortCloseMenuItem.    Enabled = true;
                    toolsSerialPortOpenMenuItem.     Enabled = false;
                    // The status strip shows the port name while connected.
                    status.AppendFormat("Connected: {0}", commPort.parameters.portName);
                    serialPortStatus.Text = status.ToString();
                }
                else
                {
                    toolsSerialPortConfigureMenuItem.Enabled = true;
                    toolsSerialPortCloseMenuItem.    Enabled = false;
                    toolsSerialPortOpenMenuItem.     Enabled = true;
                    status.Append("Disconnected");
                    serialPortStatus.Text = status.ToString();

                    // Closing the port also clears the identity fields and disables the
                    // calibration groups.
                    ResetSettingsTab();
                }
            }


            if ((GuiWidgets.Charts == widgets) || (GuiWidgets.All == widgets))
            {
                if (this.charting)
                {
                    // While charting, the chart button offers "Stop".
                    toolBarChartButton.Image = global::QuataVan.Properties.Resources.graphhs_OffLine;
                    fileChartMenuItem.Image  = global::QuataVan.Properties.Resources.graphhs_OffLine;
                    toolBarChartButton.ToolTipText = "Stop charting data";
                    startChartingButton.Text = "Stop";
                }
                else
                {
                    toolBarChartButton.Image = global::QuataVan.Properties.Resources.graphhs_OnLine;
                    fileChartMenuItem.Image  = global::QuataVan.Properties.Resources.graphhs_OnLine;
                    toolBarChartButton.ToolTipText = "Start charting data";
                    startChartingButton.Text = "Start";
                }
            }

            if ((GuiWidgets.Logging == widgets) || (GuiWidgets.All == widgets))
            {
                if (dataCaptureRunning)
                {
                    // While logging, the log button shows the not-save icon and offers stopping.
                    toolBarLogButton.Image = global::QuataVan.Properties.Resources.notSaveHS;
                    fileLogMenuItem.Image  = global::QuataVan.Properties.Resources.notSaveHS;
                    toolBarLogButton.ToolTipText = "Stop logging the session";
                }
                else
                {
                    toolBarLogButton.Image = global::QuataVan.Properties.Resources.saveHS;
                    fileLogMenuItem.Image  = global::QuataVan.Properties.Resources.saveHS;
                    toolBarLogButton.ToolTipText = "Start logging the session";
                }
            }
        }
        /// <summary>
        /// handler for onClosing event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormClosing_mainForm(object sender, FormClosingEventArgs e)
        {
            // Shuts down polling, logging, the device and the port in this order before the window
            // closes.
            if (this.charting)
            {
                getDataTimer.Stop();
                this.charting = false;
            }
 
            // Closing the writer here flushes buffered measurements to the capture file.
            if (dataCaptureRunning)
                this.StopDataCapture();

            device.CleanUp();
            commPort.ClosePort();

            // The close is never vetoed.
            e.Cancel = false;               // continue with closing
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormClosed_mainForm(object sender, FormClosedEventArgs e)
        {
            // Runs after FormClosing has already shut down I/O, and saves the window size and the
            // other settings.
            WriteToPreferences();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoad_mainForm(object sender, EventArgs e)
        {
            // Loads the saved rate and text styles, and creates co2Chart, which must exist before
            // charting or scaling is used.
            ReadFromPreferences();

            try
            {
                // Setting SelectedIndex raises the selection handler, which writes
                // samplingDataRate from the chosen item.
                if (this.samplingRateSelections.ContainsKey(this.samplingDataRate))
                {
                    this.sampleRateComboBox.SelectedIndex = this.sampleRateComboBox.Items.IndexOf(
                            this.samplingRateSelections[samplingDataRate]);
                }
                else
                {
                    // An unknown saved rate selects index 0, the first item added in the
                    // constructor.
                    this.sampleRateComboBox.SelectedIndex = 0;
                }
            }
            catch (Exception)
            {
                this.sampleRateComboBox.SelectedIndex = 0;
            }

            // Brings every control group in line with the starting state: no device and a closed
            // port.
            UpdateGuiControls(GuiWidgets.All);
        }

        /// <summary>
        /// called once every 1 second
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTick_getDataTimer(object sender, System.EventArgs e)
        {
            // ReadMeasurements fills this object through the ref parameter.
            UnitMeasurementData umd = new UnitMeasurementData();
            // Percentage of the current sampling cycle; for example, tickCount 3 of 15 gives 20.
            double perRunCounts        = (tickCount * 100.0 / samplingDataRate);
 
            UpdateProgressBar((int)perRunCounts);

            // Reads the device once every samplingDataRate ticks and restarts the count.
            if ( ++tickCount >= samplingDataRate )
            {
                tickCount = 0;

                if (device.ReadMeasurements(ref umd))
                {
                    UpdateUserData(umd);
                }
                else
                {
                    // A failed read only posts a status message; polling continues on the next
                    // cycle.
                    UpdateStatusBar("Device failed to respond");
                }
            }
        }

        /// <summary>
        /// called once every 15 seconds after status line update
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTick_statusClearTimer(object sender, System.EventArgs e)
        {
            // Works as a one-shot timer: it clears the message and stops, and UpdateStatusBar
            // restarts it. The designer enables it, so the startup text is cleared after 15
            // seconds.
            statusClearTimer.Stop();
            programStatus.Text = "";
        }

        #region private methods

        /// <summary>
        /// close the calibration dialog window
        /// </summary>
        private void CloseCalibrationDialog()
        {
            // Asked of the main form, whose handle always exists: the dialog has none until it
            // shows, and then answers false even on the worker thread.
            if (this.InvokeRequired)
            {
                // Re-posts this method to the UI thread without waiting for it.
                CloseCalibrationDialogDelegate del =
                    new CloseCalibrationDialogDelegate(CloseCalibrationDialog);
                BeginInvoke(del);
            }
            else
            {
                // Runs on the UI thread, where closing the modal dialog ends its ShowDialog call.
                calDlg.Close();
            }
        }
        /// <summary>
        /// Allows other functions to close out the serial port and leave
        /// the device in a null state
        /// </summary>
        private void CloseDownDeviceIO()
        {
            // An enabled timer means charting is running, so the flag is cleared together with the
            // timer.
            if (this.getDataTimer.Enabled)
            {
                this.getDataTimer.Stop();
                this.charting = false;
            }

            if (dataCaptureRunning)
                this.StopDataCapture();

            // The device cleans up while the port is still open.
            device.CleanUp();

            // Closes the port if it is open or if the port object reports itself activated.
            if (commPort.isPortOpen || commPort.activated)
            {
                commPort.ClosePort();
            }

            // Drops back to a NullDevice so later GUI checks see that no device is present.
            device = new NullDevice(this.commPort);
            UpdateGuiControls(GuiWidgets.All);
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="x"></param>
        private void FinishedCalibrationCallback(IAsyncResult x)
        {
            // Runs on the thread-pool thread; both calls re-post themselves to the UI thread.
            this.CloseCalibrationDialog();
            this.MainTabControlEnable(true);
        }


        /// <summary>
        /// Required routine to call to at some point to identify a device 
        /// on the serial port
        /// </summary>
        /// <param name="commPort"></param>
        /// <returns></returns>
        private bool Identify(CommPort commPort)
        {
            // Probes the open port with V1DutIo and then V2DutIo; the first whose GetIdentity
            // succeeds is kept in device and fills the settings tab.
            bool result =  false;

            // result starts false, so the first probe always runs.
            if( ! result )
            {
                device = new V1DutIo(commPort);

                if (result = device.GetIdentity())
                {
                    UpdateSettingsTab(device);
                }
            }

            // If both probes fail, device is left holding the second probe object; callers decide
            // from device.isRealDevice afterwards.
            if( ! result )
            {
                device = new V2DutIo(commPort);

                if (result = device.GetIdentity())
                {
                    UpdateSettingsTab(device);
                }
            }

            return result;
         }
        /// <summary>
        /// 
        /// </summary>
        private void InitializeCharts()
        {
           // Wraps mainChart using "co2", which the designer gives to both the chart area and its
           // series.
           this.co2Chart    = new Co2Chart(this.mainChart, "co2");
        }
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="enable"></param>
        public void MainTabControlEnable(bool enable)
        {
            // May be called from the calibration worker thread; BeginInvoke passes enable as the
            // single argument.
            if (mainTabControl.InvokeRequired)
            {
                MainTabControlEnableDelegate del =
                        new MainTabControlEnableDelegate(MainTabControlEnable) ;

                this.BeginInvoke(del, new object[] { enable });
            }
            else
            {
                this.mainTabControl.Enabled = enable;
            }
        }

        /// <summary>
        /// The instrument has completed its search, determined what is needed to match a specific device
        /// </summary>
        private void MatchChartsToDevice()
        {
            // Shows or hides the CO2 chart area depending on whether the device measures CO2, and
            // recounts the visible charts.
            this.visibleChartCount = 0;

            // strategy here is to have the measure method determine which of the chart windows will be visible
            // and how many are involved

            bool visible = this.device.measuresCo2;
            // The assignment sets the area's visibility and also serves as the test.
            if (this.mainChart.ChartAreas["co2"].Visible = visible)
            {
                this.visibleChartCount++;
            }
            // The reading label is disabled, not hidden, while the value box is hidden.
            this.co2DataLabel.Enabled     = visible;
            this.co2DataTextBox.Visible = visible;
        }


        /// <summary>
        /// Store reference data recorded in program preferences file
        /// </summary>
        private void ReadFromPreferences()
        {
            // Overwritten later by the sample-rate selection in OnLoad_mainForm.
            this.samplingDataRate = global::QuataVan.Properties.Settings.Default.samplingRateOption;

            this.receiveTextBoxFont      = global::QuataVan.Properties.Settings.Default.receiveTextBoxFont;
            this.receiveTextBoxForeColor = global::QuataVan.Properties.Settings.Default.receiveTextBoxForeColor;
            this.receiveTextBoxBackColor = global::QuataVan.Properties.Settings.Default.receiveTextBoxBackColor;

            this.sendTextBoxFont      = global::QuataVan.Properties.Settings.Default.sendTextBoxFont;
            this.sendTextBoxForeColor = global::QuataVan.Properties.Settings.Default.sendTextBoxForeColor;
            this.sendTextBoxBackColor = global::QuataVan.Properties.Settings.Default.sendTextBoxBackColor;

            // Creating the chart here ties its existence to Load.
            this.InitializeCharts();
        }

        
        /// <summary>
        /// at program startup or when a device is not detected reset tab to its initial state
        /// </summary>
        private void ResetSettingsTab()
        {
            // Clears the identity fields and disables calibration; called before each refill and
            // whenever the port is found closed.
            singlePointCalGroupBox.Enabled = false;
            spanCalGroupBox.Enabled        = false;
            subVolTextBox.Text             = "";
            subVolLabel.Enabled            = false;
            compileDateTextBox.Text        = "";
            compileDateLabel.Enabled       = false;
            serialNumberTextBox.Text       = "" ;
            serialNumberLabel.Enabled      = false;
        }


        /// <summary>
        /// Programmatic means to determine whether an instrument is attached to this port
        /// </summary>
        private void SearchForDevice()
        {
            try
            {
                // With the port already open, only that port is probed.
                if (commPort.isPortOpen)
                {
                    UpdateStatusBar(string.Format("Looking for device on {0}", commPort.parameters.portName));
                    this.Identify(commPort);
                }
                else
                {
                    // Otherwise each candidate port name is tried in turn, last-listed first
                    // because of the Reverse.
                    CommPortOptions options = new CommPortOptions();

                    List<string> ports = new List<string>(options.portNameOptions);
                    ports.Reverse();

                    // Progress goes up by the bar maximum divided by the port count; with a
                    // Maximum of 100 and four ports it shows 25, 50, 75 and 100. An empty list
                    // skips the loop, so the division never runs.
                    int     max      = ports.Count();
                    int     maxValue = this.mainProgressBar.Maximum;

                    int count = 0;
                    foreach (String port in ports)
                    {
                        UpdateStatusBar(string.Format("Looking for device on {0}", port));
                        this.UpdateProgressBar((++count) * maxValue / max);

                        commPort.parameters.portName = port;
                        // The name must be set before OpenPort, which opens whatever name the
                        // parameters hold.
                        commPort.OpenPort();

                        if (commPort.isPortOpen)
                        {
                            // Stops at the first port that answers to an identity probe and leaves
                            // it open.
                            if (this.Identify(commPort))
                            {
                                break; // identified the device so exit the foreach loop
                            }
                            else
                            {
                                // Closes the port after a failed identity probe, so the next name
                                // starts from a closed port.
                                commPort.ClosePort();
                            }
                        }
                        else if (commPort.errorOccured)
                        {
                            // A port that would not open reports its last error in the status bar,
                            // and the search continues.
                            this.UpdateStatusBar(string.Format("{0}", commPort.LastError));
                        }
                    }
                }
 
                // After the search, a real device sets up the charts; otherwise the leftover probe
                // object is replaced with a NullDevice.
                if (device.isRealDevice)
                {
                    this.MatchChartsToDevice();
                }
                else
                {
                    device = new NullDevice(commPort);
                    UpdateStatusBar("No device found");
                }
             }
            catch (Exception e)
            {
                // Any exception is shown with its stack trace, then the port is closed and a real
                // device is dropped.
                MessageBox.Show(string.Format("The following exception occurred while looking for a device:\n {0}\n{1}",
                    e.Message, e.StackTrace), 
                    "Exception",
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Exclamation);
                
                if (commPort.isPortOpen)
                {
                    commPort.ClosePort();
                }

                if(device.isRealDevice)
                {
                    device = new NullDevice(commPort);
                }
            }
            finally
            {
                // Runs on success and on failure, so the controls always match the final state and
                // the bar returns to zero.
                UpdateGuiControls(MainForm.GuiWidgets.All);
                UpdateProgressBar(0);
            }
         }

         /// <summary>
         /// Called by child threads to notify the parent form that some exception happened and it's time to close
         /// </summary>
        public void SerialPortErrorExit()
        {
            // Tears down polling, logging, the device and the port, then reports the disconnect in
            // a modal message box owned by the form.
            this.CloseDownDeviceIO();

            MessageBox.Show(this, "Unexpected disconnect of communications interface. Port closed!", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// updates the chart, the terminal and the capture file with a new measurement
        /// </summary>
        /// <param name="umd"></param>
        private void UpdateUserData(UnitMeasurementData umd)
        {
            // Only a device that measures CO2 adds a chart point and updates the reading box; F1
            // shows one decimal, such as 412.3.
            if (device.measuresCo2)
            {
                this.co2Chart.Update(umd.dateTime, umd.co2);
                co2DataTextBox.Text = umd.co2.ToString("F1");
            }

            StringBuilder temp = new StringBuilder();

            // The text line is built only if the terminal or the capture file will use it.
            if (terminalTabPageShowing || dataCaptureRunning)
            {
                temp.AppendFormat("{0}{1}", umd.ToString(), Environment.NewLine);
            }

            if (terminalTabPageShowing)
            {
                UpdateReceiveTextBox(temp.ToString());
            }

            if (dataCaptureRunning)
            {
                // StreamWriter buffers its output, so lines reach the file when the writer flushes
                // or is closed by StopDataCapture.
                captureFileWriter.Write(temp.ToString());
            }
        }

        /// <summary>
        /// controls the progress bar in the status strip
        /// </summary>
        /// <param name="value"></param>
        public void UpdateProgressBar(int value)
        {
            // May be called from other threads, and re-posts itself through BeginInvoke.
            if (mainStatusStrip.InvokeRequired)
            {
                UpdateProgressBarCaller del = new UpdateProgressBarCaller(UpdateProgressBar);
                BeginInvoke(del, new object[] { value });
            }
            else
            {
                // Values are clamped into the bar's range; for example, 120 becomes the Maximum.
                if (value > mainProgressBar.Maximum)
                {
                    value = mainProgressBar.Maximum;
                }

                if (value < mainProgressBar.Minimum)
                {
                    value = mainProgressBar.Minimum;
                }

                mainProgressBar.Value = value;
                // Processes pending messages so the bar and status text repaint while the UI
                // thread is busy, for example during the port search loop.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// used to populate the settings tab once a device is found
        /// </summary>
        /// <param name="device"></param>
        private void UpdateSettingsTab(Device device)
        {
            // The parameter shadows the device field; Rescan and Identify both pass the current
            // device.
            int percentComplete = 0;

            // Resets the device before its properties are read, then clears the tab so fields the
            // device lacks stay empty.
            device.Reset();
            this.ResetSettingsTab();
            UpdateStatusBar("Updating settings...");
            // Each of the five steps adds 8, so the bar goes 8, 16, 24, 32 and 40.
            percentComplete += 8;
            UpdateProgressBar(percentComplete);

            if (device.hasSerialNumber)
            {
                serialNumberLabel.Enabled = true;
                serialNumberTextBox.Text = device.serialNumber;
            }
            percentComplete += 8;
            UpdateProgressBar(percentComplete);

            if (device.hasSubVol)
            {
                subVolLabel.Enabled = true;
                subVolTextBox.Text = device.subVol;
            }

            percentComplete += 8;
            UpdateProgressBar(percentComplete);

            if (device.hasCompileDate)
            {
                compileDateLabel.Enabled = true;
                compileDateTextBox.Text = device.compileDate;
            }

            percentComplete += 8;
            UpdateProgressBar(percentComplete);

            if (device.hasSinglePointCalibration)
            {
                singlePointCalGroupBox.Enabled = true;

                // Shows the device's current single-point ppm, which the validator restores after
                // a bad entry.
                sngPtPpmTextBox.Text = Convert.ToString(device.singlePointCalPpm);
            }

            percentComplete += 8;
            UpdateProgressBar(percentComplete);

            if (device.hasSpanCalibration)
            {
                spanCalGroupBox.Enabled = true;

                spanGasTextBox.Text = Convert.ToString(device.spanGasCalPpm);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="text"></param>
        public void UpdateStatusBar(string text)
        {
            // May be called from other threads, and re-posts itself through BeginInvoke.
            if (mainStatusStrip.InvokeRequired)
            {
                UpdateStatusLabelCaller del = new UpdateStatusLabelCaller(UpdateStatusBar);
                BeginInvoke(del, new object[] { text });
            }
            else
            {
                programStatus.Text = text;
                // Stopping and then starting restarts the 15-second countdown, so each new message
                // stays up for the full interval.
                if (statusClearTimer.Enabled)
                {
                    statusClearTimer.Stop();
                }

                this.statusClearTimer.Start();
            }
        }

        /// <summary>
        /// Update storage to remember reference information when program exits
        /// </summary>
        private void WriteToPreferences()
        {
            // Copies the window and text-box state into Settings; the port parameters are written
            // next, before Save persists everything.
            Settings.Default.appsize           = this.Size;
            Settings.Default.samplingRateOption = this.samplingDataRate;
            
            Settings.Default.receiveTextBoxFont = this.receiveTextBoxFont;            
            Settings.Default.receiveTextBoxForeColor = this.receiveTextBoxForeColor;
            Settings.Default.receiveTextBoxBackColor = this.receiveTextBoxBackColor;
            
            Settings.Default.sendTextBoxFont = this.sendTextBoxFont;
            Settings.Default.sendTextBoxForeColor = this.sendTextBoxForeColor;
            Settings.Default.sendTextBoxBackColor = this.sendTextBoxBackColor;

            commPort.parameters.WriteToPreferences();
            // Nothing assigned above is kept across runs until Save is called.
            Settings.Default.Save();
        }


        #region GUI update routines

        /// <summary>
        /// routines to update GUI for static text
        /// </summary>
        /// <param name="text"></param>
        public void UpdateReceiveTextBox(string text)
        {
            // Uses the synchronous Invoke, so a calling thread waits until the text is appended.
            if (receiveTextBox.InvokeRequired)
            {
                UpdateReceiveTextBoxCaller del = new UpdateReceiveTextBoxCaller(UpdateReceiveTextBox);
                Invoke(del, new object[] { text });
            }
            else
            {
                receiveTextBox.AppendText(text);
                receiveTextBox.ScrollToCaret();
                // Once the text passes 50000 characters the box is cleared completely; for
                // example, an append that reaches 50010 leaves it empty.
                if (receiveTextBox.Text.Length > 50000)
                {
                    receiveTextBox.Clear();
                }
            }
        }

        #endregion

        /// <summary>
        /// user requested logging
        /// </summary>
        private void StartDataCapture()
        {
            // Builds a suggested file name from the current culture's short date, then asks for
            // the capture file.
            StringBuilder temp = new StringBuilder();

            try
            {
                char[] splitChars = { '/' };
                CultureInfo provider = new CultureInfo("en");
                // Format "d" uses the current culture; the result is split on '/' into the three
                // fields used below.
                string shortDateString = DateTime.Now.ToString("d");
                string[] dateFields = shortDateString.Split(splitChars);

                // The fields are zero-padded to 2, 2 and 4 digits in the order the culture writes
                // them.
                temp.AppendFormat("CAPTURE_{0:D2}{1:D2}{2:D4}.CSV",
                    Convert.ToUInt16(dateFields[0]),
                    Convert.ToUInt16(dateFields[1]),
                    Convert.ToUInt16(dateFields[2]));

            }
            catch (Exception)
            {
                // A short date that does not give three numeric fields split on '/' throws, and
                // the name falls back to CAPTURE.TXT.
                temp.Append("CAPTURE.TXT");
            }

            // The shared dialog is reconfigured here, because its designer title differs.
            openFileDialog.Title = "Open Capture File";
            openFileDialog.DefaultExt = "CSV";
            openFileDialog.Filter = "CSV files|*.csv|Text files|*.txt|All files|*.*";

            openFileDialog.FileName = temp.ToString();

            // The designer sets CheckFileExists false, so a new file name is accepted.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Create the file.
                    string fullPath = openFileDialog.FileName;
                    if (File.Exists(fullPath))
                    {
                        DialogResult result = MessageBox.Show(
                            this, "The file already exists. Do you want to overwrite it?",
                            "File Exists",
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

                        // No or Cancel returns with dataCaptureRunning still false, so
                        // OnClick_LogData does not report that logging started.
                        if (result != DialogResult.Yes)
                        {
                            return;
                        }
                    }

                    // The file is deleted first because OpenOrCreate on an existing file does not
                    // truncate it, which would leave old bytes after the new data.
                    File.Delete(fullPath);
                    captureFileStream = new FileStream(fullPath, FileMode.OpenOrCreate, FileAccess.Write);
                    captureFileWriter = new StreamWriter(captureFileStream);
                    captureFileWriter.NewLine = Environment.NewLine;

                    StringBuilder header = new StringBuilder();
                    // The first header line holds the full date and time in pattern "F", followed
                    // by the column names.
                    header.AppendFormat("# {0:F}", DateTime.Now);
                    captureFileWriter.WriteLine(header.ToString());
                    captureFileWriter.WriteLine("# DateTime, CO2, RH, TEMP");
                    // The flag is set only after the file exists and its headers are written.
                    this.dataCaptureRunning = true;
                }
                catch (Exception ex)
                {
                    // A failure to create the file is reported, and logging stays off.
                    MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        private void StopDataCapture()
        {
            try
            {
                // Does nothing unless capture is running, so calling it while idle is harmless.
                if (this.dataCaptureRunning)
                {
                    if (captureFileWriter != null)
                    {
                        // Closing the writer flushes it and also closes the underlying stream, so
                        // the stream's own Close that follows has nothing left to do.
                        captureFileWriter.Close();
                        captureFileWriter = null;
                    }

                    if (captureFileStream != null)
                    {
                        captureFileStream.Close();
                        captureFileStream = null;
                    }

                    // Cleared only after both objects are closed and set to null.
                    this.dataCaptureRunning = false;
                }
            }
            catch (Exception ex)
            {
                // An error while closing is reported in a message box and not rethrown.
                MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        #endregion
    }
}
