/*
 * Tests the main window's start state, the serial port dialog, how saved port settings fall back,
 * and how port names sort. Windows come up on the shared UI thread through Ui.StartMainForm.
 * Private controls are read by reflection inside Ui.Run, and each dialog is answered by a timer
 * set up before the click that opens it. Saved settings are changed before the form or
 * CommPortParameters is built, so construction picks up the changed values. Every window is closed
 * in a finally block, so a failing test does not leave it open for the next one.
 */
using System.Linq;
using System.Windows.Forms;
using QuataVan.Properties;
using Xunit;

namespace QuataVan.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithSettingsTabDisconnectedAndSavedRate()
        {
            // Set before the form exists, so seeing "15" in the rate box shows the form read the
            // saved value at start.
            Settings.Default.samplingRateOption = 15;
            MainForm form = Ui.StartMainForm();
            try
            {
                Ui.Run(() =>
                {
                    TabControl tabs = Ui.Field<TabControl>(form, "mainTabControl");
                    // At start the only tab page is the settings page.
                    Assert.Equal(new[] { "settingsTabPage" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Name));
                    Assert.Equal("Disconnected", Ui.Field<ToolStripStatusLabel>(form, "serialPortStatus").Text);
                    Assert.True(Ui.Field<ToolStripButton>(form, "toolBarSearchButton").Visible);
                    Assert.False(Ui.Field<ToolStripButton>(form, "toolBarLogButton").Visible);
                    Assert.Equal("15", Ui.Field<ComboBox>(form, "sampleRateComboBox").Text);
                });
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void ConfigureHandsChoicesBackOnOkAndKeepsThemOnCancel()
        {
            MainForm form = Ui.StartMainForm();
            try
            {
                CommPortParameters parameters = form.comm.parameters;
                // These values seed the dialog; "/tmp/none" is then checked as the port text it
                // shows.
                Ui.Run(() => { parameters.portName = "/tmp/none"; parameters.baud = "9600"; parameters.parity = "None"; });
                ToolStripMenuItem configure = Ui.Field<ToolStripMenuItem>(form, "toolsSerialPortConfigureMenuItem");

                // Registered before the click so its timer already polls when the dialog appears;
                // Check then fails if no "Serial Port" dialog showed or the answer threw.
                Ui.Answered answered = Ui.Answer("Serial Port", dialog =>
                {
                    ComboBox port = Ui.All<ComboBox>(dialog).First(c => c.Name == "portNameComboBox");
                    ComboBox baud = Ui.All<ComboBox>(dialog).First(c => c.Name == "baudComboBox");
                    ComboBox parity = Ui.All<ComboBox>(dialog).First(c => c.Name == "parityComboBox");
                    Assert.Equal("/tmp/none", port.Text);
                    Assert.Equal(new CommPortOptions().baudRateOptions, baud.Items.Cast<string>());
                    port.Text = "/tmp/qv-app";
                    baud.SelectedItem = "19200";
                    parity.SelectedItem = "Even";
                    Ui.All<Button>(dialog).First(b => b.Text == "OK").PerformClick();
                });
                Ui.Run(() => configure.PerformClick());
                answered.Check();
                // OK hands all three choices back to form.comm.parameters.
                Assert.Equal(new[] { "/tmp/qv-app", "19200", "Even" }, new[] { form.comm.parameters.portName, form.comm.parameters.baud, form.comm.parameters.parity });

                answered = Ui.Answer("Serial Port", dialog =>
                {
                    Ui.All<ComboBox>(dialog).First(c => c.Name == "baudComboBox").SelectedItem = "4800";
                    Ui.All<Button>(dialog).First(b => b.Text == "Cancel").PerformClick();
                });
                Ui.Run(() => configure.PerformClick());
                answered.Check();
                // 4800 was picked and then cancelled, so the baud stays at the 19200 chosen under
                // OK.
                Assert.Equal("19200", form.comm.parameters.baud);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void UnsetSavedPortSettingsFallBackToTheOptionsDefaults()
        {
            foreach (string name in new[] { "baud", "data", "flowCtrl", "parity", "port", "stop" })
            {
                // "na" in each saved port setting should make the parameters fall back to the
                // option defaults 9600, 8, None, None and One.
                Settings.Default[name] = "na";
            }
            CommPortParameters parameters = new CommPortParameters();
            CommPortOptions options = new CommPortOptions();

            Assert.Equal("9600", parameters.baud);
            Assert.Equal(new[] { "8", "None", "None", "One" }, new[] { parameters.dataBits, parameters.flowControl, parameters.parity, parameters.stopBits });
            // The port name falls back to the first listed port, or stays "na" when no ports are
            // listed.
            Assert.Equal(options.portNameOptions.Count > 0 ? options.portNameOptions[0] : "na", parameters.portName);
        }

        [Fact]
        public void PortNamesSortByTheirNumber()
        {
            System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string> { "COM10", "COM3", "COM1" };
            // A plain string sort gives COM1, COM10, COM3; ordering by the numbers 1, 3 and 10
            // gives COM1, COM3, COM10.
            names.Sort(new ComPortComparer());
            Assert.Equal(new[] { "COM1", "COM3", "COM10" }, names);
        }
    }
}
