using System;
using System.Text;
using System.Text.RegularExpressions;

namespace QuataVan
{
	/// <summary>
	/// Summary description for Device.
	/// </summary>
	public abstract class Device
	{
		/// <summary>
		/// different CO2 logic requires different codings
		/// </summary>
		public enum AbcLogic
		{
			/// <summary>
			/// unknown/invalid logic
			/// </summary>
			UNKNOWN = 0,

			/// <summary>
			/// device is using On-logic, positive value starts the cal
			/// </summary>
			ON,

			/// <summary>
			/// device is using Off-logic, positive value ends the cal
			/// </summary>
			OFF,

			/// <summary>
			/// trigger smart sensor reset
			/// </summary>
			RESET
		}

		/// <summary>
		/// used to specify the method to be used to read the six byte real number
		/// representing CO2 PPM
		/// </summary>
		/// <param name="ppm">destination for calibration PPM to be read</param>
		/// <returns>true on success, false on error</returns>
		public delegate bool ReadCalPpm(ref ushort ppm);

		/// <summary>
		/// used to specify the method to be used to read device status
		/// </summary>
		/// <param name="status">device status</param>
		/// <returns>true on success, false on error</returns>
		public delegate bool ReadStatus(out ushort status);

		/// <summary>
		/// used to specify the method to be used to write the six byte real number and
		/// then request calibration from the device
		/// </summary>
		/// <returns>true on success, false on error</returns>
		public delegate bool SendCalCommand();

		/// <summary>
		/// different units reported for temperature
		/// </summary>
		public enum TemperatureUnits
		{
			/// <summary>
			/// values delivered in Kelvin
			/// </summary>
			KELVIN = 0,

			/// <summary>
			/// value delivered in Fahrenheit
			/// </summary>
			FAHRENHEIT,

			/// <summary>
			/// values delivered in Celsius
			/// </summary>
			CELSIUS
		}

		/// <summary>
		/// used to specify the method to be used to write a ppm reference value
		/// to a device for calibration
		/// </summary>
		/// <param name="ppm">PPM to be used for calibration</param>
		/// <returns>true on success, false on error</returns>
		public delegate bool UpdateCalPpm(ushort ppm);

		private StringBuilder	lastError;

		protected char[] trimChars;

		protected CommPort commPort;

		public Regex realNumberRegEx;

		public Regex uInt16RegEx;

		/// <summary>
		/// get the identity of the device
		/// </summary>
		/// <returns>true means device has been identified, false means communication error occurred</returns>
		public abstract bool GetIdentity();

		/// <summary>
		/// get CO2, Humidity and Temperature measurements from the device
		/// </summary>
		/// <param name="umd">location of the returned measurements</param>
		/// <returns>true on success, false on error</returns>
		public abstract bool ReadMeasurements(ref UnitMeasurementData umd);
		
		
		/// <summary>
		/// method called by all specializations when a close is requested.
		/// can be overridden if a specialization has different clean up requirements
		/// </summary>
		public virtual void CleanUp()
		{
		}

		/// <summary>
		/// method called by all specializations when a RESET command is requested.
		/// can be overridden if a specialization has different reset requirements
		/// </summary>
		public virtual void Reset()
		{
		}

		/// <summary>
		/// method called by all specializations when a single point calibration is requested.
		/// can be overridden if a specialization has different calibration requirements
		/// </summary>
		public virtual void SinglePointCalibration()
		{
		}

		/// <summary>
		/// method called by all specializations when a span gas calibration is requested.
		/// can be overridden if a specialization has different calibration requirements
		/// </summary>
		public virtual void SpanGasCalibration()
		{
		}

		/// <summary>
		/// method to simulate access to a device in step mode.
		/// </summary>
		/// <param name="umd">destination for CO2, humidity and temperature measurements</param>
		protected void GenerateNewData(ref UnitMeasurementData umd)
		{
		}

		/// <summary>
		/// constructor ensures one or more communication ports exist and a connection
		/// with the device can be established and it is a valid device.
		/// </summary>
		public Device(CommPort commPort)
		{
			this.commPort = commPort;

			lastError = new StringBuilder();

			// These are the characters meant to be stripped from device replies: NUL, space, CR
			// and LF.
			this.trimChars = new char[]{'\x00', '\x20', '\r', '\n'};

			// This accepts unsigned decimals such as "12", "0.5" and ".5". It rejects signs,
			// exponents and a trailing point such as "5.".
			realNumberRegEx = new Regex(@"^([0-9]*\.)?[0-9]+$");
			// This accepts only unsigned digit strings. The range is not checked, so "70000" still
			// matches.
			uInt16RegEx = new Regex(@"^\d+$");
		}

		/// <summary>
		/// Runs the calibration as a state machine. Each pass of the loop handles one state, and
		/// state 0 ends the loop. Errors go through 999 or the default case, which set errMsg and
		/// return false.
		/// </summary>
		public bool TelaireDeviceCalibration(ReadCalPpm readCalPpm, UpdateCalPpm updateCalPpm,
			SendCalCommand sendCalCmd, ReadStatus readStatus,  ushort refPpm, out string errMsg)
		{
			// Only the busy, communication and unknown-state exits set this to false. Reaching
			// state 0 from 140 keeps it true.
			bool					returnValue = true;
			int						state = 10;

			// retryCommIoCount counts consecutive I/O failures within one step and is reset to 3
			// whenever a step succeeds. retryWriteCount counts readbacks that do not match refPpm.
			int						retryCommIoCount = 3;
			int						retryWriteCount = 3;

			ushort					ppm = 0;
			ushort					status = 0;

			errMsg = "";

			do
			{
				switch(state)
				{
					case 10:
					{
						retryCommIoCount = 3;
						retryWriteCount = 3;
						state = 20;
						break;
					}

					case 20: // read current calibration PPM value from device
					{
						// If the device already holds refPpm, the write and readback are skipped
						// and the sequence goes straight to the status check.
						if (readCalPpm(ref ppm))
						{
							// if current == ref ppm then we're done
							if (ppm == refPpm)
							{
								state = 100;
							}
							else
							{
								retryCommIoCount = 3;
								state = 30;
							}
						}
						else // could not communicate, try again
						{
							// The counter is decremented before it is compared, so 3 means three
							// attempts in total with two 500 ms pauses between them.
							if ((--retryCommIoCount) > 0)
							{
								System.Threading.Thread.Sleep(500);
								state = 20;
							}
							else
							{
								// have now attempted three times to read ppm without success
								state = 999; // bail out
							}
						}

						break;
					}

					case 30: // ppm is different, submit new ppm
					{
						// On success the comm counter is reset, so the readback in state 40 gets
						// its own three attempts.
						if (updateCalPpm(refPpm))
						{
							retryCommIoCount = 3;
							state  = 40;
						}
						else
						{
							if ((--retryCommIoCount) > 0)
							{
								System.Threading.Thread.Sleep(500);
								state = 30;
							}
							else
							{
								// have now attempted three times to submit ppm without success
								state = 999; // bail out
							}
						}
						
						break;
					}

					case 40: // re-read back calibration ppm value from the device
					{
						if (readCalPpm(ref ppm))
						{
							// if current == ref ppm then we're done
							if (ppm == refPpm)
							{
								state = 100;
							}
							else // it's still wrong
							{
								// A mismatched readback sends the sequence back to the write in
								// state 30 with no pause. The counter starting at 3 allows up to
								// three writes before giving up.
								if ((--retryWriteCount) > 0)
								{
									state = 30; // try submitting new ppm again
								}
								else
								{
									// have now attempted three times to submit ppm without success
									state = 999; // bail out
								}
							}
						}
						else // comm error - try again
						{
							if ((--retryCommIoCount) > 0)
							{
								System.Threading.Thread.Sleep(500);
								state = 40;
							}
							else
							{
								// have now attempted three times to submit ppm without success
								state = 999; // bail out
							}
						}

						break;
					}

					case 100: // after successful ppm submission, times to do cal
					{
						// Both counters start fresh for the calibration steps.
						retryCommIoCount = 3;
						retryWriteCount = 3;
						state  = 110;
						break;
					}

					case 110: // query the device status to make sure it's OK to proceed
					{
						if (readStatus(out status))
						{
							// A nonzero status is not retried. Calibration stops with a busy
							// message that shows the status in hex, for example 0x1A shows as
							// "1A".
							if (status == 0)
							{
								state = 120;
								retryCommIoCount = 3;
							}
							else
							{
								errMsg = string.Format(
									"Device is busy. Status returns {0:X2}. Calibration " +
									"will now exit", status);
								returnValue = false;
								state = 0;
							}
						}
						else
						{
							if ((--retryCommIoCount) > 0)
							{
								System.Threading.Thread.Sleep(500);
								state = 110;
							}
							else
							{
								// have now attempted three times to submit command without success
								state = 999; // bail out
							}
						}

						break;
					}

					case 120:
					{
						// Calibration is only started after the device has reported status 0.
						if (sendCalCmd())
						{
							retryCommIoCount = 3;
							state = 130;
						}
						else
						{
							if ((--retryCommIoCount) > 0)
							{
								System.Threading.Thread.Sleep(500);
								state = 120;
							}
							else
							{
								// have now attempted three times to submit command without success
								state = 999; // bail out
							}
						}

						break;
					}

					case 130:
					{
						// This fixed 5 second wait comes before the first status poll after the
						// calibration command.
						System.Threading.Thread.Sleep(5000);
						state = 140;
						break;
					}

					case 140:
					{
						if (readStatus(out status))
						{
							// While the status is nonzero the device is polled every 5 seconds
							// with no upper limit. The comm counter is reset after every good
							// read, so only three consecutive read failures end the loop.
							if (status != 0)
							{
								System.Threading.Thread.Sleep(5000);
								state = 140;
								retryCommIoCount = 3;
							}
							else // clear to exit
							{
								// Status 0 after calibration is the normal successful exit, and
								// returnValue stays true.
								state = 0;
							}
						}
						else
						{
							if ((--retryCommIoCount) > 0)
							{
								System.Threading.Thread.Sleep(500);
								state = 140;
							}
							else
							{
								// have now attempted three times to submit command without success
								state  = 999; // bail out
							}
						}

						break;
					}

					// All exhausted communication retries end here with a single generic message.
					case 999:
					{
						errMsg = 
							"Can't communicate with the device. Calibration will now exit.";
						returnValue = false;
						state = 0;
						break;
					}

					// An unrecognised state value ends the sequence with an error instead of
					// looping.
					default:
					{
						errMsg = "Unknown error. Calibration will now exit.";
						returnValue = false;
						state = 0;
						break;
					}
				}
			} while (state > 0);

			return returnValue;
		}

		public string LastError
		{
			get
			{
				return lastError.ToString();
			}
			set
			{
				// The setter replaces the previous message instead of appending to it.
				if (lastError.Length > 0)
				{
					lastError.Remove(0, lastError.Length);
				}

				lastError.Append(value);
			}
		}

		/// <summary>
		/// identity of the device
		/// </summary>
		public string identity
		{
			get; set;
		}

		/// <summary>
		/// true if associated with a real this.device
		/// </summary>
		public bool isRealDevice
		{
			get
			{
				// A device counts as real only once identity holds a non-empty string.
				return !String.IsNullOrEmpty(identity);
			}
		}

		/// <summary>
		/// true if this specialization produces its own CO2, temperature and humidity
		/// measurements
		/// </summary>
		public bool measuresCo2
		{
			get; protected set;
		}

		/// <summary>
		/// true if this specialization produces its own CO2, temperature and humidity
		/// measurements
		/// </summary>
		public bool hasMeasurements
		{
			get
			{
				// This always mirrors measuresCo2.
				return this.measuresCo2;
			}
		}

		/// <summary>
		/// true if this specialization has a meaningful serial number
		/// </summary>
		public bool hasSerialNumber
		{
			get; protected set;
		}

		/// <summary>
		/// true if this specialization has a sub-volume value
		/// </summary>
		public bool hasSubVol
		{
			get; protected set;
		}

		/// <summary>
		/// true if this specialization has a valid compile date
		/// </summary>
		public bool hasCompileDate
		{
			get; set;
		}

		/// <summary>
		/// true if this specialization can do single point cals.
		/// </summary>
		public bool hasSinglePointCalibration
		{
			get; protected set;
		}

		/// <summary>
		/// true if this specialization can do can do span gas cals.
		/// </summary>
		public bool hasSpanCalibration
		{
			get; protected set;
		}

		/// <summary>
		/// serial number of the this.device. must override in specializations when serial
		/// number can be read.
		/// </summary>
		public virtual string serialNumber
		{
			get; protected set;
		}

		/// <summary>
		/// device's sub-volume value as read from device. must override in specializations that
		/// can do this.
		/// </summary>
		public virtual string subVol
		{
			get; protected set;
		}

		/// <summary>
		/// device's compile date. must override in specializations that
		/// can do this.
		/// </summary>
		public virtual string compileDate
		{
			get; protected set;
		}

		/// <summary>
		/// read from device during a single point cal. zero if not
		/// read or device does not produce single point cals.
		/// </summary>
		public virtual ushort singlePointCalPpm
		{
			get; set;
		}

		/// <summary>
		/// minimum limit of single point cal range.  Specializations that can do single
		/// point cals will override.
		/// </summary>
		public ushort singlePointPpmMinLimit
		{
			get; set;
		}

		/// <summary>
		/// maximum limit of single point cal range. Specializations that can do single
		/// point cals will override.
		/// </summary>
		public ushort singlePointPpmMaxLimit
		{
			get; set;
		}

		/// <summary>
		/// read from device during a span gas cal. zero if not
		/// read or device does not produce span gas cals.
		/// </summary>
		public virtual ushort spanGasCalPpm
		{
			get; set;
		}

		/// <summary>
		/// minimum limit of span gas cal range
		/// </summary>
		public ushort spanGasPpmMinLimit
		{
			get; protected set;
		}

		/// <summary>
		/// maximum limit of span gas cal range
		/// </summary>
		public ushort spanGasPpmMaxLimit
		{
			get; protected set;
		}

		/// <summary>
		/// ppm scale input minimum value read from device.
		/// </summary>
		public virtual double ppmScaleInputMin
		{
			get; set;
		}

		/// <summary>
		/// ppm scale input maximum value read from device.
		/// </summary>
		public virtual double ppmScaleInputMax
		{
			get; set;
		}

		/// <summary>
		/// minimum limit of ppm scale input range
		/// </summary>
		public double ppmScaleInputMinLimit
		{
			get; set;
		}

		/// <summary>
		/// maximum limit of ppm scale input range
		/// </summary>
		public double ppmScaleInputMaxLimit
		{
			get; set;
		}
	}
}
