/*
 * Checks single rules apart from full jobs. It runs the calibration sequence with scripted
 * delegates, tests ppm box validation and sample-rate mapping on a found V1 sensor, and exercises
 * ChartScalingDlg limits, including under a comma-decimal culture. It also covers the byte and hex
 * conversion helpers and Co2Chart's time-axis widening and autoscale. CalibrationSequenceTests
 * counts how often each delegate runs, to pin down the retry limits.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace QuataVan.Tests
{
    public class CalibrationSequenceTests
    {
        /// <summary>
        /// Only TelaireDeviceCalibration is called on this device, so the port is never opened.
        /// </summary>
        private readonly Device device = new NullDevice(new CommPort());
        /// <summary>
        /// Each counter records how many times one delegate ran, covering readback, target update
        /// and calibration command.
        /// </summary>
        private int reads, updates, commands;

        /// <summary>
        /// The readback returns read() and succeeds as readOk says. The update and command always
        /// succeed, and the status returns the given value, with 500 as the target.
        /// </summary>
        private bool Run(Func<ushort> read, bool readOk, ushort status, out string error)
        {
            return device.TelaireDeviceCalibration(
                (ref ushort ppm) => { reads++; ppm = read(); return readOk; },
                ppm => { updates++; return true; },
                () => { commands++; return true; },
                (out ushort s) => { s = status; return true; },
                500, out error);
        }

        [Fact]
        public void ATargetAlreadySetIsNotWrittenAgainAndCalibrates()
        {
            string error;
            Assert.True(Run(() => 500, true, 0, out error));
            // A readback of 500 already matches the target, giving one read, no write and one
            // command.
            Assert.Equal(new[] { 1, 0, 1 }, new[] { reads, updates, commands });
            Assert.Equal("", error);
        }

        [Fact]
        public void AReadbackThatNeverMatchesIsWrittenThreeTimesThenGivesUp()
        {
            string error;
            Assert.False(Run(() => 400, true, 0, out error));
            // A readback of 400 never matches 500. There is one first read, then a write and a
            // reread three times: 4 reads, 3 writes, no command.
            Assert.Equal(new[] { 4, 3, 0 }, new[] { reads, updates, commands });
            Assert.Equal("Can't communicate with the device. Calibration will now exit.", error);
        }

        [Fact]
        public void ABusyDeviceIsNotCalibrated()
        {
            string error;
            // Status 0x1A is non-zero, so no command is sent and the message shows the status in
            // hex.
            Assert.False(Run(() => 500, true, 0x1A, out error));
            Assert.Equal(0, commands);
            Assert.Equal("Device is busy. Status returns 1A. Calibration will now exit", error);
        }

        [Fact]
        public void ThreeFailedReadsEndTheCalibration()
        {
            string error;
            Assert.False(Run(() => 500, false, 0, out error));
            // Three failed reads end the calibration before any write.
            Assert.Equal(new[] { 3, 0, 0 }, new[] { reads, updates, commands });
            Assert.Equal("Can't communicate with the device. Calibration will now exit.", error);
        }
    }

    public class MainFormRuleTests : FoundSensorTest, IClassFixture<V1Line>
    {
        public MainFormRuleTests(V1Line line) : base(line) { }

        [Fact]
        public void PpmBoxesRejectTextAndOutOfRangeValuesAndPutTheLastValueBack()
        {
            // Each entry gives a box, rejected text and the value expected back: "abc" is not a
            // number and 2001 is above 2000.
            foreach (string[] entry in new[] { new[] { "sngPtPpmTextBox", "abc", "400" }, new[] { "spanGasTextBox", "2001", "1000" } })
            {
                Ui.Answered message = Ui.AnswerMessageBox("Error", "OK");
                // Moving focus to reScanButton runs the box's validation, and its error box is
                // answered OK.
                Ui.Run(() => Ui.Type(Ui.Field<TextBox>(form, entry[0]), entry[1], Ui.Field<Button>(form, "reScanButton")));
                message.Check();
                Assert.Contains("ppm must be in the range 0 to 2000", message.Message);
                Assert.Equal(entry[2], Text(entry[0]));
            }
        }

        [Fact]
        public void TheSampleRateBoxMapsItsTextToSecondsAndAnythingElseToFive()
        {
            // samplingDataRate is a non-public instance property, so it is read through
            // reflection.
            System.Reflection.PropertyInfo rate = form.GetType().GetProperty("samplingDataRate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Ui.Run(() =>
            {
                ComboBox box = Ui.Field<ComboBox>(form, "sampleRateComboBox");
                box.SelectedItem = "60";
                Assert.Equal(60, rate.GetValue(form));
                // With nothing selected the rate falls back to 5.
                box.SelectedIndex = -1;
                Assert.Equal(5, rate.GetValue(form));
            });
        }
    }

    public class ChartScalingDlgTests
    {
        [Fact]
        public void LimitsAreCheckedAgainstTheAbsoluteRangeAndEachOtherAndResetRestoresThem()
        {
            ChartScalingDlg dialog = Ui.Run(() => new ChartScalingDlg
            {
                co2ChartEnabled = true, co2Minimum = 0, co2Maxium = 2000, absCo2Minimum = 0, absCo2Maxium = 2000,
            });
            Ui.Answered answered = Ui.Answer("Chart Scaling", d =>
            {
                TextBox min = Ui.All<TextBox>(d).First(b => b.Name == "co2MinTextBox");
                TextBox max = Ui.All<TextBox>(d).First(b => b.Name == "co2MaxTextBox");
                Button ok = Ui.All<Button>(d).First(b => b.Text == "OK");
                // A minimum of 2000 is not below the maximum of 2000, so it is put back to 0. Then
                // 2500 and -1 fall outside the absolute 0 to 2000 range.
                Ui.Type(min, "2000", max);
                Assert.Equal("0", min.Text);
                Ui.Type(max, "2500", ok);
                Assert.Equal("2000", max.Text);
                Ui.Type(max, "-1", ok);
                Assert.Equal("2000", max.Text);
                Ui.Type(min, "300.5", max);
                // A maximum of 300 is below the new 300.5 minimum and is put back, leaving 300.5
                // and 2000.
                Ui.Type(max, "300", ok);
                Assert.Equal(new[] { 300.5, 2000 }, new[] { dialog.co2Minimum, dialog.co2Maxium });

                Ui.All<Button>(d).First(b => b.Text == "Reset").PerformClick();
                Assert.Equal(new[] { "0", "2000" }, new[] { min.Text, max.Text });
                // A click on the check box toggles it and raises Click.
                typeof(CheckBox).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(Ui.All<CheckBox>(d).First(), new object[] { EventArgs.Empty });
                // Turning on auto scaling disables the limit boxes, and the dialog reports auto
                // scaling after OK.
                Assert.False(min.Enabled);
                ok.PerformClick();
            });
            Assert.Equal(DialogResult.OK, Ui.Run(() => dialog.ShowDialog()));
            answered.Check();
            Assert.True(dialog.co2AutoScalingEnabled);
        }

        [Fact]
        public void ACommaDecimalCultureStillReadsAndShowsAPoint()
        {
            // Set here, the culture flows to the work that Ui.Run hands the UI thread.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as its decimal separator, yet the dialog must still show "100.5"
            // and parse "1500.5".
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                ChartScalingDlg dialog = Ui.Run(() => new ChartScalingDlg
                {
                    co2ChartEnabled = true, co2Minimum = 100.5, co2Maxium = 2000, absCo2Minimum = 0, absCo2Maxium = 5000,
                });
                Ui.Answered answered = Ui.Answer("Chart Scaling", d =>
                {
                    TextBox max = Ui.All<TextBox>(d).First(b => b.Name == "co2MaxTextBox");
                    Button ok = Ui.All<Button>(d).First(b => b.Text == "OK");
                    Assert.Equal("100.5", Ui.All<TextBox>(d).First(b => b.Name == "co2MinTextBox").Text);
                    Ui.Type(max, "1500.5", ok);
                    ok.PerformClick();
                });
                Ui.Run(() => dialog.ShowDialog());
                answered.Check();
                Assert.Equal(new[] { 100.5, 1500.5 }, new[] { dialog.co2Minimum, dialog.co2Maxium });
            }
            finally
            {
                // The test thread's culture is restored even when an assertion fails.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }

    public class ConversionsTests
    {
        [Fact]
        public void ALittleEndianFieldEndingTheArrayIsReadFromItsOwnBytes()
        {
            // The field starts at index 1 and spans 2 bytes, so 0xAA is skipped; little-endian
            // 0x90, 0x01 gives 0x0190.
            Assert.Equal(0x0190, Conversions.ByteArrayToUInt(new byte[] { 0xAA, 0x90, 0x01 }, 1, 2, Conversions.Endian.Little));
        }

        [Fact]
        public void HexTooShortForTheValueFails()
        {
            double co2;
            ushort ppm;
            // Two bytes are too few for a float and "zz" is not hex, while big-endian $01$90 gives
            // 0x0190, which is 400.
            Assert.False(Conversions.AxToFloat("$01$02", out co2, Conversions.Endian.Little));
            Assert.False(Conversions.AxToUInt16("$zz", out ppm, Conversions.Endian.Big));
            Assert.True(Conversions.AxToUInt16("$01$90", out ppm, Conversions.Endian.Big));
            Assert.Equal(400, ppm);
        }
    }

    public class ChartTests
    {
        private readonly Chart chart = new Chart();
        private readonly Co2Chart co2;

        public ChartTests()
        {
            // Co2Chart is given a chart with an area and a series both named co2.
            chart.ChartAreas.Add(new ChartArea { Name = "co2" });
            chart.Series.Add(new Series { Name = "co2", ChartArea = "co2" });
            co2 = new Co2Chart(chart, "co2");
        }

        private DateTime Max
        {
            // The axis stores OLE Automation dates, so they are converted back for comparison.
            get { return DateTime.FromOADate(chart.ChartAreas["co2"].AxisX.Maximum); }
        }

        [Fact]
        public void APointPastTheEndWidensTheTimeAxisToTheNextBoundary()
        {
            Axis x = chart.ChartAreas["co2"].AxisX;
            DateTime start = new DateTime(2026, 3, 1, 10, 0, 0);
            x.Minimum = start.ToOADate();
            x.Maximum = start.AddMinutes(30).ToOADate();
            // The point at 10:31 passes a 10:30 end and widens the axis to 11:00. A point at 13:00
            // then gives 14:00, and one at 16:00 on 2 March gives midnight.
            co2.Update(start.AddMinutes(31), 600);
            Assert.Equal(start.AddHours(1), Max);
            Assert.Single(chart.Series["co2"].Points);

            x.Maximum = start.AddHours(3).ToOADate();
            co2.Update(start.AddHours(3), 600);
            Assert.Equal(start.AddHours(4), Max);

            x.Maximum = start.AddHours(30).ToOADate();
            co2.Update(start.AddHours(30), 600);
            Assert.Equal(new DateTime(2026, 3, 3), Max);
            Assert.Equal(3, chart.Series["co2"].Points.Count);
        }

        [Fact]
        public void AutoscaleMovesOneBoundOutwardToAWholeUnit()
        {
            // Autoscale takes 2400.2 up to 2401 and -3.5 down to -4; the 1000 inside those bounds
            // leaves them alone.
            co2.autoScaleEnabled = true;
            co2.Update(DateTime.Now, 2400.2);
            co2.Update(DateTime.Now, -3.5);
            co2.Update(DateTime.Now, 1000);
            Axis y = chart.ChartAreas["co2"].AxisY;
            Assert.Equal(new[] { -4.0, 2401 }, new[] { y.Minimum, y.Maximum });

            co2.autoScaleEnabled = false;
            // With autoscale off, 5000 leaves the maximum at 2401.
            co2.Update(DateTime.Now, 5000);
            Assert.Equal(2401, y.Maximum);
        }
    }
}
