namespace QuataVan
{
	/// <summary>
	/// Summary description for NullDevice.
	/// </summary>
	internal class NullDevice : Device
	{
		/// <summary>
		/// This always reports that no device was identified.
		/// </summary>
		public override bool GetIdentity()
		{
			return false;
		}

		/// <summary>
		/// not used
		/// </summary>
		/// <param name="umd"></param>
		/// <returns></returns>
		public override bool ReadMeasurements(ref UnitMeasurementData umd)
		{
			// This never produces measurements.
			return false;
		}

		public NullDevice(CommPort commPort) : base(commPort)
		{
		}
	}
}
