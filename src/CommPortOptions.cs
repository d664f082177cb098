using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace QuataVan
{
    /// <summary>
    /// The choices offered for each port setting. The first item of each list is the default,
    /// except baud, where CommPortParameters takes the second.
    /// </summary>
    public class CommPortOptions
    {
        public List<string> baudRateOptions { get; private set; }
        public List<string> databitOptions { get; private set; }
        public List<string> flowControlOptions { get; private set; }
        public List<string> parityOptions { get; private set; }
        public List<string> stopbitOptions { get; private set; }
        public List<string> portNameOptions { get; private set; }

        public CommPortOptions()
        {
            baudRateOptions = new List<string> { "4800", "9600", "19200", "38400", "57600", "115200" };
            databitOptions = new List<string> { "8", "7" };
            flowControlOptions = new List<string>(Enum.GetNames(typeof(Handshake)));
            parityOptions = new List<string>(Enum.GetNames(typeof(Parity)));
            // SerialPort refuses StopBits.None.
            stopbitOptions = new List<string> { StopBits.One.ToString(), StopBits.Two.ToString(), StopBits.OnePointFive.ToString() };
            portNameOptions = new List<string>(SerialPort.GetPortNames());
            portNameOptions.Sort(new ComPortComparer());
        }
    }
}
