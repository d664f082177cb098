using System.Text;

namespace QuataVan
{
	internal class CommIo
	{
		protected CommPort	comm;
		protected StringBuilder	sbuf;

		protected byte[] inputBuffer;

		/// <summary>
		/// After writing, the port is polled every 100 ms until at least 2 bytes are waiting or
		/// maxTimeOut elapses. With the default 1000 that is 10 polls. With no reply the write is
		/// repeated, up to maxAttempts times in all.
		/// </summary>
		public bool BinaryWrite(byte[] send, int count)
		{
			bool	returnValue = false;
			int		retries = 0;

			do
			{
				comm.WriteData(send, count);
				retries++;
				int totalTime = 0;
				int bytesAtPortCount = 0;

				do
				{
					System.Threading.Thread.Sleep(100);
					bytesAtPortCount = comm.BytesAtPort();

					if (bytesAtPortCount >= 2)
					{
						returnValue = true;
						break;
					}

					totalTime += 100;
				} while (totalTime < maxTimeOut);
			} while ((returnValue == false) && (retries < maxAttempts));

			// if max retry reached without a response, build error string and fail method
			if (!returnValue)
			{
				string	s = string.Format("Error reading from {0} - cannot communicate with device.",
					comm.parameters.portName);

				if (comm.errorOccured)
				{
					s = string.Format("{0}\n{1}", s, comm.LastError);
				}

				lastError = s;

			}

			return returnValue;
		}

		/// <summary>
		/// The port is polled every 50 ms, 20 polls at the default 1000, until more than 2 bytes
		/// are waiting.
		/// </summary>
		public bool BinaryRead(ref byte[] response, out int count)
		{
			bool	returnValue = false;
			int		totalTime = 0;

			count = 0;

			do
			{
				System.Threading.Thread.Sleep(50);
				count = comm.BytesAtPort();

				if (count > 2)
				{
					break;
				}

				totalTime += 50;
			} while (totalTime < maxTimeOut);
			
			// The counter only reaches maxTimeOut when the loop ran out without the break, so
			// being below it means data arrived.
			if (totalTime < maxTimeOut)
			{
				// read in the data
				comm.ReadBuffer(ref inputBuffer, count);

				if ((inputBuffer[0] == 0xFF) && (inputBuffer[1] == 0xFA))
				{
					// The third byte holds the payload length, and a full frame is that length
					// plus 3 header bytes. For example, a length of 4 means 7 bytes are copied
					// into response, which must be large enough to hold them.
					int contentBytesSent = inputBuffer[2];

					// if all the bytes sent were read from the port
					if ((contentBytesSent + 3) <= count)
					{
						for (int i = 0; i < (contentBytesSent + 3); i++)
						{
							response[i] = inputBuffer[i];
						}

						returnValue = true;
					}
					else // not enough data was read
					{
						// A short frame fails without clearing the port buffers or setting
						// lastError.
						returnValue = false;
					}
				}
				else
				{
					// The port buffers are cleared after a bad header so that later reads start
					// from fresh data.
					comm.ResetBuffers();

					string	s = string.Format("Error reading from {0} - bad response from device.",
						comm.parameters.portName);

					if (comm.errorOccured)
					{
						s = string.Format("{0}\n{1}", s, comm.LastError);
					}

					lastError = s;

					returnValue = false;
				}
			}
			else // time out without getting response
			{
				returnValue = false;
				string	s = string.Format(
					"Error reading from {0} - timed out waiting for response.",
					comm.parameters.portName);

				if (comm.errorOccured)
				{
					s = string.Format("{0}\n{1}", s, comm.LastError);
				}

				lastError = s;
			}

			return returnValue;
		}

		public CommIo(CommPort commPort)
		{
			comm = commPort;
			sbuf = new StringBuilder();

			// With these defaults each wait lasts about one second, and three attempts are
			// allowed.
			maxTimeOut = 1000;
			maxAttempts = 3;

			// Replies are read into this buffer, the size of the port's receive buffer, before
			// they are copied to the caller's array.
			inputBuffer = new byte[CommPort.MAXBUFFERSIZE];
		}

		public int maxTimeOut
		{
			get; set;
		}
		public int maxAttempts
		{
			get; set;
		}

		public string lastError
		{
			get
			{
				return sbuf.ToString();
			}
			set
			{
				// The setter replaces the previous message instead of appending to it.
				sbuf.Remove(0, sbuf.Length);
				sbuf.Append(value);
			}
		}
	}

	internal class TsunamiIo : CommIo
	{
		public bool TsunamiWriteThenRead(byte[] send, int sendCount, ref byte[] receive)
		{
			bool	writeSuccess = false;
			bool	readSuccess = false;

			// The send count is wrapped to the input buffer size. For example, 2050 becomes 2.
			sendCount %= inputBuffer.Length;
			int count = 0;

			writeSuccess = BinaryWrite(send, sendCount);

			if (writeSuccess)
			{
				readSuccess = BinaryRead(ref receive, out count);

				if (readSuccess)
				{
					// This requires both header bytes, 0xFF and then 0xFA, before the reply counts
					// as valid.
					if ((receive[0] != 0xFF) || (receive[1] != 0xFA))
					{
						readSuccess = false;
					}
				}
			}

			bool returnValue = (readSuccess && writeSuccess);

			if (!returnValue)
			{
				// Any failure is shown on the main form's status bar using the last I/O error
				// text.
				Program.mainForm.UpdateStatusBar(lastError);
			}

			return returnValue;
		}

		public TsunamiIo(CommPort commPort) : base(commPort)
		{
		}
	}
}
