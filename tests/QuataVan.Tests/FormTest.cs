using System;
using System.Linq;
using System.Windows.Forms;

namespace QuataVan.Tests
{
    /// <summary>
    /// A main window per test, driven through its own menus and buttons, closed afterwards.
    /// </summary>
    public abstract class FormTest : IDisposable
    {
        protected readonly SensorLine line;
        protected readonly MainForm form;

        protected FormTest(SensorLine line)
        {
            this.line = line;
            form = Ui.StartMainForm();
        }

        protected Device device
        {
            get { return Ui.Field<Device>(form, "device"); }
        }

        protected string Text(string control)
        {
            return Ui.Run(() => Ui.Field<Control>(form, control).Text);
        }

        /// <summary>
        /// The settings tab's serial number, sub-volume, compile date and both calibration targets.
        /// </summary>
        protected string[] SettingsTab
        {
            get { return new[] { "serialNumberTextBox", "subVolTextBox", "compileDateTextBox", "sngPtPpmTextBox", "spanGasTextBox" }.Select(Text).ToArray(); }
        }

        protected string Status
        {
            get { return Ui.Run(() => Ui.Field<ToolStripStatusLabel>(form, "programStatus").Text); }
        }

        protected string PortStatus
        {
            get { return Ui.Run(() => Ui.Field<ToolStripStatusLabel>(form, "serialPortStatus").Text); }
        }

        /// <summary>
        /// Clicks a menu item, tool bar button or button as a user would.
        /// </summary>
        protected void Click(string item)
        {
            Ui.Run(() =>
            {
                object control = Ui.Field<object>(form, item);
                if (control is ToolStripItem) ((ToolStripItem)control).PerformClick();
                else ((Button)control).PerformClick();
            });
        }

        protected void OpenPort()
        {
            Ui.Run(() => form.comm.parameters = line.Parameters());
            Click("toolsSerialPortOpenMenuItem");
        }

        protected void OpenAndSearch()
        {
            OpenPort();
            Click("fileSearchMenuItem");
        }

        public void Dispose()
        {
            Ui.Close(form);
        }
    }
}
