using System;
using System.Globalization;

namespace QuataVan
{
    /// <summary>
    /// One reading from the device: CO2 in ppm, relative humidity in % and temperature, taken at
    /// dateTime.
    /// </summary>
    public class UnitMeasurementData
    {
        public DateTime dateTime;
        public double co2;
        public double rh;
        public double temp;

        public UnitMeasurementData()
        {
            dateTime = DateTime.Now;
        }

        /// <summary>
        /// One capture-file line in the order of its header: DateTime, CO2, RH, TEMP.
        /// </summary>
        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}, {1}, {2}, {3}", dateTime, co2, rh, temp);
        }
    }
}
