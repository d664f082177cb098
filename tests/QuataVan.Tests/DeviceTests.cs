/*
 * Drives the main window against a sensor served by a V1Line or V2Line fixture. Each test opens
 * the port through the Tools menu and searches through the File menu, then checks the status
 * labels, the settings tab and the device type the search picked. A class fixture shares one line
 * across a test class, while FormTest gives each test a fresh window. The closed-port case passes
 * no line and expects the search to end with a NullDevice. The V2 test also reads the line's
 * request log to check the order of mode changes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SensorStandIn;
using Xunit;

namespace QuataVan.Tests
{
    public class V1DeviceTests : FormTest, IClassFixture<V1Line>
    {
        public V1DeviceTests(V1Line line) : base(line) { }

        [Fact]
        public void OpenConnectsAndSavesThenCloseDisconnects()
        {
            OpenPort();
            Assert.Equal("Connected: " + line.AppEnd, PortStatus);
            // Opening saves the port name to user settings, and the saved name is the line's
            // AppEnd.
            Assert.Equal(line.AppEnd, QuataVan.Properties.Settings.Default.port);

            Click("toolsSerialPortCloseMenuItem");
            Assert.Equal("Disconnected", PortStatus);
            // Closing the port also clears the serial number box.
            Assert.Equal("", Text("serialNumberTextBox"));
        }

        [Fact]
        public void OpeningAPortThatDoesNotExistFindsNoDevice()
        {
            // The parameters are set on the UI thread with a port name that does not exist, so
            // opening fails and the search status reports no device.
            Ui.Run(() => { form.comm.parameters = line.Parameters(); form.comm.parameters.portName = "/tmp/qvt-no-such-port"; });
            Click("toolsSerialPortOpenMenuItem");
            Assert.Equal("No device found", Status);
            Assert.Equal("Disconnected", PortStatus);
        }

        [Fact]
        public void SearchFindsTheV1SensorAndFillsTheSettingsTab()
        {
            OpenAndSearch();
            Assert.IsType<V1DutIo>(device);
            Sensor sensor = new Sensor();
            // The expected values come from a fresh Sensor's defaults, plus "400" and "1000" for
            // the single-point and span ppm boxes.
            Assert.Equal(new[] { sensor.serialNumber, sensor.subVol, sensor.compileDate, "400", "1000" }, SettingsTab);
            Ui.Run(() =>
            {
                Assert.True(Ui.Field<GroupBox>(form, "singlePointCalGroupBox").Enabled);
                Assert.True(Ui.Field<GroupBox>(form, "spanCalGroupBox").Enabled);
                Assert.True(Ui.Field<ToolStripButton>(form, "toolBarLogButton").Visible);
                Assert.Contains(Ui.Field<TabPage>(form, "chartTabPage"), Ui.Field<TabControl>(form, "mainTabControl").TabPages.Cast<TabPage>());
            });
        }

        [Fact]
        public void RescanRereadsTheDevice()
        {
            OpenAndSearch();
            // Clearing the box first shows that Rescan refilled it, rather than the earlier value
            // simply remaining.
            Ui.Run(() => Ui.Field<TextBox>(form, "serialNumberTextBox").Text = "");
            Ui.Run(() => Ui.Field<TabControl>(form, "mainTabControl").SelectTab("settingsTabPage"));
            Click("reScanButton");
            Assert.Equal(new Sensor().serialNumber, Text("serialNumberTextBox"));
        }

        [Fact]
        public void AReadingGivesTheSensorsCo2()
        {
            OpenAndSearch();
            UnitMeasurementData umd = new UnitMeasurementData();
            Assert.True(Ui.Run(() => device.ReadMeasurements(ref umd)));
            // The lower bound is floored, so a Co2 of 412.7 accepts readings from 407 to 417.7.
            Assert.InRange(umd.co2, Math.Floor(new Sensor().Co2) - 5, new Sensor().Co2 + 5);
        }
    }

    public class ClosedPortSearchTests : FormTest
    {
        /// <summary>
        /// No line is given, so the port is never opened and the search probes the listed ports
        /// with it closed.
        /// </summary>
        public ClosedPortSearchTests() : base(null) { }

        [Fact]
        public void SearchWithThePortClosedProbesTheListedPortsAndFindsNothing()
        {
            Click("fileSearchMenuItem");
            Assert.Equal("No device found", Status);
            Assert.Equal("Disconnected", PortStatus);
            Assert.IsType<NullDevice>(device);
        }
    }

    public class V2DeviceTests : FormTest, IClassFixture<V2Line>
    {
        public V2DeviceTests(V2Line line) : base(line) { }

        [Fact]
        public void SearchFindsTheV2SensorReadsInRunAndRescansInStop()
        {
            OpenAndSearch();

            Assert.IsType<V2DutIo>(device);
            Sensor sensor = new Sensor();
            Assert.Equal(new[] { sensor.serialNumber, sensor.subVol, sensor.compileDate, "400", "1000" }, SettingsTab);
            Assert.True(Ui.Run(() => Ui.Field<GroupBox>(form, "spanCalGroupBox").Enabled));

            // Readings need RUN: the device leaves STOP for them.
            UnitMeasurementData umd = new UnitMeasurementData();
            Assert.True(Ui.Run(() => device.ReadMeasurements(ref umd)));
            Assert.InRange(umd.co2, sensor.Co2 - 5, sensor.Co2 + 5);
            Assert.InRange(umd.rh, sensor.Rh - 2, sensor.Rh + 2);
            Assert.InRange(umd.temp, sensor.Temp - 1, sensor.Temp + 1);

            // Configuration reads need STOP again.
            Ui.Run(() => Ui.Field<TextBox>(form, "subVolTextBox").Text = "");
            Click("reScanButton");
            Assert.Equal(sensor.subVol, Text("subVolTextBox"));
            // Only mode requests are kept. $31 (STOP) comes from the search, $30 (RUN) from the
            // reading and $31 again from the rescan.
            Assert.Equal(new[] { "request $31", "request $30", "request $31" }, line.Log.Where(l => l == "request $31" || l == "request $30"));
        }
    }
}
