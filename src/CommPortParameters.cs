/*
 * Holds the serial-port settings as strings and moves them between this object and the
 * application's stored settings. The constructor loads the stored values at once, so a new
 * instance already carries either the saved choices or defaults drawn from CommPortOptions.
 * WriteToPreferences puts the current values back and saves them.
 */
using System;

namespace QuataVan
{
    public class CommPortParameters
    {
        public String baud { get; set; }
        public String dataBits { get; set; }
        public String flowControl { get; set; }
        public String parity { get; set; }
        public String stopBits { get; set; }
        public String portName { get; set; }

        /// <summary>
        /// Each stored value equal to "na" is treated as unset and replaced by a default from a
        /// fresh CommPortOptions; any other value is taken as it is.
        /// </summary>
        public void ReadFromPreferences()
        {
            String s;
            CommPortOptions cpo = new CommPortOptions();
            
            s = QuataVan.Properties.Settings.Default.baud;
            // Baud falls back to the second entry of the baud options, while data bits falls back
            // to the first.
            baud = ( s.CompareTo("na") == 0 ) ?  cpo.baudRateOptions[1] : s;

            s = QuataVan.Properties.Settings.Default.data;
            dataBits = (s.CompareTo("na") == 0) ? cpo.databitOptions[0] : s; 

            s = QuataVan.Properties.Settings.Default.flowCtrl;
            if (s.CompareTo("na") == 0)
            {
                // When the options list is empty, the field keeps "na" itself.
                flowControl = (cpo.flowControlOptions.Count > 0) ? cpo.flowControlOptions[0] : s;
            } 
            else 
            {
                flowControl = s;
            }

            s = QuataVan.Properties.Settings.Default.parity;
            if (s.CompareTo("na") == 0)
            {
                parity = (cpo.parityOptions.Count > 0) ? cpo.parityOptions[0] : s;
            }
            else
            {
                parity = s;
            }

            s = QuataVan.Properties.Settings.Default.port;
            if (s.CompareTo("na") == 0)
            {
                portName = (cpo.portNameOptions.Count > 0) ? cpo.portNameOptions[0] : s;
            }
            else
            {
                portName = s;
            }

            s = QuataVan.Properties.Settings.Default.stop;
            if (s.CompareTo("na") == 0)
            {
                stopBits = (cpo.stopbitOptions.Count > 0) ? cpo.stopbitOptions[0] : s;
            }
            else 
            { 
                stopBits = s; 
            }
        }

        public void WriteToPreferences()
        {
            QuataVan.Properties.Settings.Default.baud = baud;
            QuataVan.Properties.Settings.Default.data = dataBits;
            // A null value is stored as "na" so the next load treats it as unset; baud and data
            // bits are stored as they are.
            QuataVan.Properties.Settings.Default.flowCtrl = (flowControl != null) ? flowControl : "na";
            QuataVan.Properties.Settings.Default.parity = (parity != null) ? parity : "na";
            QuataVan.Properties.Settings.Default.port = (portName != null) ? portName : "na";
            QuataVan.Properties.Settings.Default.stop = (stopBits != null) ? stopBits : "na";
            QuataVan.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Because the constructor loads the settings, every new instance, including the one
        /// CommPort builds, starts from the saved settings.
        /// </summary>
        public CommPortParameters()
        {
            ReadFromPreferences();
        }
    }
}
