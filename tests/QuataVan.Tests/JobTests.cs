/*
 * Runs jobs from the main window against a sensor found by FoundSensorTest's constructor. The
 * helpers calibrate through the settings tab and start logging through the capture-file dialog.
 * Each helper registers a dialog answer before the click that shows the dialog, then checks that
 * answer afterwards. V1 and V2 tests cover calibration, charting, chart scaling, logging, About,
 * and exit, where the saved settings are read back by a second window. CalibrationDialogTests runs
 * the completion callback on a worker thread before the dialog is shown.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using QuataVan.Properties;
using SensorStandIn;
using Xunit;

namespace QuataVan.Tests
{
    /// <summary>
    /// Jobs that run from the main window against a found sensor.
    /// </summary>
    public abstract class FoundSensorTest : FormTest
    {
        protected FoundSensorTest(SensorLine line) : base(line)
        {
            // The port is opened and the device found before any test body runs.
            OpenAndSearch();
        }

        /// <summary>
        /// Types a target ppm and starts the calibration; returns once the calibration dialog,
        /// which must have shown, has closed by itself.
        /// </summary>
        protected void Calibrate(string box, string startButton, string ppm)
        {
            Ui.Run(() => Ui.Field<TabControl>(form, "mainTabControl").SelectTab("settingsTabPage"));
            // Typing ends by moving focus to the start button, so the box's validation runs before
            // the click.
            Ui.Run(() => Ui.Type(Ui.Field<TextBox>(form, box), ppm, Ui.Field<Button>(form, startButton)));
            // The answer is registered before the click, since the dialog shows during it. The
            // empty handler does nothing, so the dialog has to close on its own.
            Ui.Answered dialog = Ui.Answer("Calibration", d => { });
            Click(startButton);
            dialog.Check();
            // The tab control must be enabled again within 5.
            Assert.True(Ui.WaitFor(() => Ui.Field<TabControl>(form, "mainTabControl").Enabled, 5));
        }

        protected void StartLogging(string path, bool overwrite)
        {
            Ui.Answered proposed = Ui.Answer("Open Capture File", d =>
            {
                // The dialog proposes CAPTURE_ plus eight digits and .CSV; the proposed name is
                // replaced with the given path.
                ComboBox fileName = Ui.All<ComboBox>(d).First(c => c.Text.StartsWith("CAPTURE"));
                Assert.Matches(@"^CAPTURE_\d{8}\.CSV$", fileName.Text);
                fileName.Text = path;
                Ui.All<Button>(d).First(b => b.Text == "Open").PerformClick();
            });
            // The overwrite prompt is only answered when the caller expects the file to exist.
            // Otherwise this stays null and is not checked.
            Ui.Answered exists = overwrite ? Ui.AnswerMessageBox("File Exists", "Yes") : null;
            Click("toolBarLogButton");
            proposed.Check();
            if (exists != null) exists.Check();
        }

        protected int Points
        {
            get { return Ui.Run(() => Ui.Field<Chart>(form, "mainChart").Series["co2"].Points.Count); }
        }
    }

    public class V1JobTests : FoundSensorTest, IClassFixture<V1Line>
    {
        public V1JobTests(V1Line line) : base(line) { }

        [Fact]
        public void SinglePointCalibrationWritesTheNewTarget()
        {
            Calibrate("sngPtPpmTextBox", "sngPtCalStartButton", "500");
            Assert.Equal(500, Ui.Run(() => { device.Reset(); return device.singlePointCalPpm; }));
        }

        [Fact]
        public void SpanCalibrationStopsChartingAndWritesTheNewTarget()
        {
            // Charting is started first so the test can see the calibration stop it.
            Click("toolBarChartButton");
            Calibrate("spanGasTextBox", "spanCalStartButton", "1200");
            Assert.Equal(1200, Ui.Run(() => { device.Reset(); return device.spanGasCalPpm; }));
            Assert.False(Ui.Run(() => Ui.Field<Timer>(form, "getDataTimer").Enabled));
            Assert.Equal("Start", Text("startChartingButton"));
        }

        [Fact]
        public void ChartingReadsEverySampleAndStops()
        {
            // At a 5 s rate the first point must appear within 4 s and the second within a further
            // 7.
            Ui.Run(() => Ui.Field<ComboBox>(form, "sampleRateComboBox").SelectedItem = "5");
            Click("toolBarChartButton");
            Assert.True(Ui.WaitFor(() => Text("co2DataTextBox") != "", 4));
            Assert.Equal(1, Points);
            Assert.InRange(double.Parse(Text("co2DataTextBox")), new Sensor().Co2 - 5, new Sensor().Co2 + 5);
            Assert.True(Ui.WaitFor(() => Points == 2, 7));

            // The same button stops charting and then reads Start again.
            Click("startChartingButton");
            Assert.False(Ui.Run(() => Ui.Field<Timer>(form, "getDataTimer").Enabled));
            Assert.Equal("Start", Text("startChartingButton"));
        }

        [Fact]
        public void ClosingThePortWhileChartingFromTheChartsTabKeepsTheSettingsTab()
        {
            // Charting is started from the charts tab with focus on its button. Closing the port
            // must still leave the settings tab as the only page.
            Ui.Run(() => Ui.Field<TabControl>(form, "mainTabControl").SelectTab("chartTabPage"));
            Click("startChartingButton");
            Ui.Run(() => Assert.True(Ui.Field<Button>(form, "startChartingButton").Focus()));

            Click("toolsSerialPortCloseMenuItem");
            Assert.False(form.comm.isPortOpen);
            Assert.Equal(new[] { "settingsTabPage" }, Ui.Run(() => Ui.Field<TabControl>(form, "mainTabControl").TabPages.Cast<TabPage>().Select(p => p.Name).ToArray()));
            Assert.Equal("Disconnected", PortStatus);
        }

        [Fact]
        public void ChartScalingAppliesTheNewLimitsToTheYAxis()
        {
            Ui.Answered answered = Ui.Answer("Chart Scaling", d =>
            {
                TextBox[] boxes = Ui.All<TextBox>(d).ToArray();
                TextBox min = boxes.First(b => b.Name == "co2MinTextBox");
                TextBox max = boxes.First(b => b.Name == "co2MaxTextBox");
                Button ok = Ui.All<Button>(d).First(b => b.Text == "OK");
                Assert.True(min.Enabled);
                Ui.Type(min, "100", max);
                Ui.Type(max, "1500", ok);
                ok.PerformClick();
            });
            // The chart context menu's first item opens the Chart Scaling dialog.
            Ui.Run(() => Ui.Field<ContextMenuStrip>(form, "chartContextMenu").Items[0].PerformClick());
            answered.Check();
            Ui.Run(() =>
            {
                Axis y = Ui.Field<Chart>(form, "mainChart").ChartAreas["co2"].AxisY;
                Assert.Equal(new[] { 100.0, 1500.0 }, new[] { y.Minimum, y.Maximum });
            });
        }

        [Fact]
        public void LoggingOverwritesOnYesAndWritesAReadingPerLine()
        {
            string path = Path.Combine(Path.GetTempPath(), "qvt-capture.csv");
            // Old content makes the file exist, so the overwrite prompt shows and is answered Yes.
            File.WriteAllText(path, "old content\n");
            StartLogging(path, true);
            Ui.Run(() => Ui.Field<ComboBox>(form, "sampleRateComboBox").SelectedItem = "5");
            Click("toolBarChartButton");
            Assert.True(Ui.WaitFor(() => Points == 2, 9));
            // A second click stops logging before the file is read.
            Click("toolBarLogButton");

            string[] lines = File.ReadAllLines(path);
            Assert.StartsWith("# ", lines[0]);
            Assert.Equal("# DateTime, CO2, RH, TEMP", lines[1]);
            // Two header lines are followed by two or three readings. The V1 readings carry 0 for
            // RH and TEMP.
            Assert.InRange(lines.Length, 4, 5);
            Assert.All(lines.Skip(2), l => Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d, \d+, 0, 0$", l));
        }

        [Fact]
        public void AboutShowsTheProductAndVersion()
        {
            Ui.Answered answered = Ui.Answer("About", d =>
            {
                Label[] labels = Ui.All<Label>(d).ToArray();
                Assert.Equal("QuataVan", labels.First(l => l.Name == "productLabelTarget").Text);
                Assert.Equal("1.0.0.0", labels.First(l => l.Name == "versionLabelTarget").Text);
                Assert.NotEqual("", labels.First(l => l.Name == "companyLabelTarget").Text);
                Ui.All<Button>(d).First(b => b.Text == "OK").PerformClick();
            });
            Click("helpAboutMenuItem");
            answered.Check();
        }
    }

    public class CalibrationDialogTests : FormTest
    {
        public CalibrationDialogTests() : base(null) { }

        [Fact]
        public void ACalibrationThatEndsBeforeItsDialogShowsStillClosesIt()
        {
            Assert.True(Ui.Run(() =>
            {
                // A fresh dialog must exist before the callback runs, since the callback acts on
                // form.calDlg.
                form.calDlg = new CalibrationDlg();
                // The calibration's completion callback runs on its worker thread before the
                // dialog has shown.
                System.Threading.Thread worker = new System.Threading.Thread(() => Ui.Call(form, "FinishedCalibrationCallback", (object)null));
                worker.Start();
                // Joining ensures the callback has finished before ShowDialog is reached.
                worker.Join();

                bool closedByItself = true;
                // After 3 s the guard closes the dialog and records that it did not close by
                // itself, which turns a hang into a failed assertion.
                Timer guard = new Timer { Interval = 3000 };
                guard.Tick += (s, e) => { guard.Stop(); closedByItself = false; form.calDlg.Close(); };
                guard.Start();
                form.calDlg.ShowDialog(form);
                guard.Stop();
                return closedByItself;
            }));
        }
    }

    public class V2JobTests : FoundSensorTest, IClassFixture<V2Line>
    {
        public V2JobTests(V2Line line) : base(line) { }

        [Fact]
        public void SinglePointCalibrationWritesTheNewTarget()
        {
            Calibrate("sngPtPpmTextBox", "sngPtCalStartButton", "450");
            Assert.Equal(450, Ui.Run(() => { device.Reset(); return device.singlePointCalPpm; }));
        }

        [Fact]
        public void ExitStopsChartingAndLoggingRunsTheSensorClosesThePortAndSaves()
        {
            string path = Path.Combine(Path.GetTempPath(), "qvt-exit.csv");
            File.Delete(path);
            StartLogging(path, false);
            // The 30 s rate and the 900×600 size are the values exit should save and the next
            // window should restore.
            Ui.Run(() => Ui.Field<ComboBox>(form, "sampleRateComboBox").SelectedItem = "30");
            Click("toolBarChartButton");
            Ui.Run(() => form.Size = new System.Drawing.Size(900, 600));

            Click("fileExitMenuItem");
            Assert.False(form.comm.isPortOpen);
            Assert.False(Ui.Run(() => Ui.Field<Timer>(form, "getDataTimer").Enabled));
            // Opening the file with FileShare.None succeeds only once logging has released it.
            using (File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
            // The last mode request must be $30, so the sensor is left in RUN.
            Assert.Equal("request $30", line.Log.Last(l => l != null && l.StartsWith("request $3")));

            // Reload reads the stored settings, so the check does not pass on in-memory values
            // alone.
            Settings.Default.Reload();
            Assert.Equal(line.AppEnd, Settings.Default.port);
            MainForm next = Ui.StartMainForm();
            try
            {
                Assert.Equal(new System.Drawing.Size(900, 600), Ui.Run(() => next.Size));
                Assert.Equal("30", Ui.Run(() => Ui.Field<ComboBox>(next, "sampleRateComboBox").Text));
            }
            finally
            {
                Ui.Close(next);
            }
        }
    }
}
