using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.IO.Ports;
using System.Windows.Forms;


namespace QuataVan
{
    /*
    CommPort
    
    This class encapsulates all functionality related to the serial port.

    - includes buffering - receives on interrupt
  
    */


    public class CommPort
    {
        /// <summary>
        /// Capacity of the receive ring buffer; one slot always stays empty, so at most 2047 unread
        /// bytes can be held.
        /// </summary>
        public const Int32 MAXBUFFERSIZE = 2048;

        // comm port member variables

        private SerialPort commPort;
        private Stream baseStream = null;
        private CommPortParameters commPortParameters;

        // public properties

        public bool isPortOpen { get { return commPort.IsOpen; } }
        public CommPortParameters parameters { get { return commPortParameters; } set { commPortParameters = value; } }

        public bool activated { get; set; }
        
        public bool errorOccured { get; set; }
        public String LastError
        {
            // Reading the message clears the error flag, so a second read still returns the text
            // but errorOccured is already false.
            get { errorOccured = false; return lastError.ToString(); }
            set
            {
                // The builder is emptied before appending so only the most recent error is kept.
                if (lastError.Length > 0) lastError.Remove(0, lastError.Length);
                lastError.Append(value);
                errorOccured = true;
            }
        }

        // receive buffer stuff

        private int[] inputBuffer;      // used to hold the data as it arrives in the port
        private int[] outputBuffer;

        /// <summary>
        /// Tail is advanced only by the receive handler, which runs on a port thread rather than
        /// the UI thread.
        /// </summary>
        private int inputBufferTail;       // used to get data from the port
        private int inputBufferHead;       // used to give data to the user

        // error handling

        StringBuilder lastError = new StringBuilder();
        /// <summary>
        /// Order matters: the constructor maps each SerialError value to these entries by index.
        /// </summary>
        private static String[] errorStrings = new string[]
        {
            //Received character when receive buffer was full
            "An input buffer overflow has occurred. There is either no room in the input buffer, or a character was received after the end-of-file (EOF) character.", 
            
            //Received more characters than could be read, buffer may be lost
            "A character-buffer overrun has occurred. The next character is lost.",  
            
            //Detected parity error
            "The hardware detected a parity error.", 
            
            //Detected framing error
            "The hardware detected a framing error.", 
            
            //Take care not to write to port when buffer is full
            "The application tried to transmit a character, but the output buffer was full." 
        };

        private Dictionary<SerialError, String> serialErrorMessages;

        private int pollCount;

        // construction ////////////////////////////////////////////////////////////////////////////////////////////////////////////////

		public CommPort()
		{
			commPort = new SerialPort();
			commPortParameters = new CommPortParameters();

			inputBuffer = new int[MAXBUFFERSIZE];
			outputBuffer = new int[MAXBUFFERSIZE];

			inputBufferTail = 0;
			inputBufferHead = 0;

            lastError.Append("Unknown error");

            serialErrorMessages = new Dictionary<SerialError, String>();
            serialErrorMessages.Add(SerialError.RXOver, errorStrings[0]);
            serialErrorMessages.Add(SerialError.Overrun, errorStrings[1]);
            serialErrorMessages.Add(SerialError.RXParity, errorStrings[2]);
            serialErrorMessages.Add(SerialError.Frame, errorStrings[3]);
            serialErrorMessages.Add(SerialError.TXFull, errorStrings[4]);

            commPort.DataReceived += new SerialDataReceivedEventHandler(DataReceived);
            commPort.ErrorReceived += new SerialErrorReceivedEventHandler(ErrorReceived);
		}

        /// <summary>
        /// Runs on a serial port worker thread and drains every waiting byte into the ring buffer.
        /// </summary>
        private void DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                while (commPort.BytesToRead > 0)
                {
                    // No full check is made, so if the tail catches up with the head the unread
                    // data is treated as empty and is lost.
                    inputBuffer[inputBufferTail] = commPort.ReadByte();
                    // Wraps the tail back to 0 after slot 2047.
                    inputBufferTail = ++inputBufferTail % MAXBUFFERSIZE;
                }

            }
            catch (Exception ee)
            { 
                // On a read failure all buffered data is dropped before recording the error.
                ResetBuffers(); 
                LastError = ee.ToString(); 
            }
        }

        /// <summary>
        /// Any line error discards everything buffered, both here and inside the driver, so a
        /// partial message is never handed on.
        /// </summary>
        private void ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            ResetBuffers();
            commPort.DiscardInBuffer();
            commPort.DiscardOutBuffer();
            // Throws if the event type is not one of the five mapped values.
            LastError = serialErrorMessages[e.EventType];
        }

        /// <summary>
        /// Runs until the port closes or a later open starts a newer poll.
        /// </summary>
        private void PollPort(object id)
        {
            while (commPort.IsOpen && (int)id == pollCount)
            {
                DataReceived(commPort, null);
                System.Threading.Thread.Sleep(5);
            }
        }

        // public methods  /////////////////////////////////////////////////////////////////

        public bool OpenPort()
        {
            try
            {
                // Closing first lets the method reapply changed settings to a port that is already
                // open.
                if (commPort.IsOpen) commPort.Close();

                // initialize the port parameters
                commPort.BaudRate = int.Parse(commPortParameters.baud);
                // The string settings must parse as numbers or enum names, otherwise the exception
                // is stored in LastError and false is returned.
                commPort.DataBits = int.Parse(commPortParameters.dataBits);
                commPort.StopBits = (StopBits)Enum.Parse(typeof(StopBits), commPortParameters.stopBits);
                commPort.Parity = (Parity)Enum.Parse(typeof(Parity), commPortParameters.parity);
                commPort.Handshake = (Handshake)Enum.Parse(typeof(Handshake), commPortParameters.flowControl);
                commPort.PortName = commPortParameters.portName;

                // open the port
                commPort.Open();
                // Reads and writes that block longer than 500 ms throw a timeout exception.
                commPort.ReadTimeout = 500;
                commPort.WriteTimeout = 500;
                
                baseStream = commPort.BaseStream;

                activated = commPort.IsOpen;

                // Bytes left over from an earlier session are discarded.
                ResetBuffers();

                // Mono's SerialPort never raises DataReceived, so under Mono a poll hands the
                // waiting bytes to the same handler while this port stays open.
                if (Type.GetType("Mono.Runtime") != null)
                {
                    System.Threading.Thread poll = new System.Threading.Thread(PollPort);
                    poll.IsBackground = true;
                    poll.Start(++pollCount);
                }
            }
            catch (Exception ee)
            {
                LastError = ee.Message;
            }

            // Returns the actual port state, so a failed open reports false.
            return commPort.IsOpen;
        }
        
        public bool ClosePort()
        {
            bool success = true;

            try
            {
                if (commPort.IsOpen == true)
                {
                    commPort.Close();
                }
                else if (baseStream != null)
                {
                    GC.SuppressFinalize(baseStream);
                }

                success = true;
            }
            catch(Exception ee)
            {
                LastError = ee.ToString();
                success = false;
            }

            // Cleared even when the close throws.
            activated = false;

            return success;
        }

        public int BytesAtPort()
        {
            // readers use head as the index; writers use tail, only accessed by the port checker thread

            int temp_iBufferHead = inputBufferHead;
            int temp_iBufferTail = inputBufferTail;
            
            // Example: head 2040 and tail 8 gives 2048 - 2032 = 16 bytes waiting.
            if (temp_iBufferTail < temp_iBufferHead)
                ///the tail has wrapped so take that into account
                return (MAXBUFFERSIZE - (temp_iBufferHead - temp_iBufferTail));
            else
                return (temp_iBufferTail - temp_iBufferHead);
        }

        /// <summary>
        /// Copies at most length bytes, stopping early when the buffer is empty; the array must
        /// hold length entries.
        /// </summary>
        public Int32 ReadBuffer(ref byte[] byteArray, Int32 length)
        {
            Int32 index = 0;

            while (length > 0)
            {
                // Head equal to tail means the buffer is empty.
                if (inputBufferHead == inputBufferTail) break;

                // Convert.ToByte throws if a stored value is outside 0 to 255.
                byteArray[index++] = Convert.ToByte(inputBuffer[inputBufferHead]);                 // read the data
                inputBufferHead = ++inputBufferHead % MAXBUFFERSIZE;         // goto next circular buffer place

                length--;
            }

            return index;
        }

        public Int32 ReadBuffer(ref char[] charArray, Int32 length)
        {
            Int32 index = 0;

            while (length > 0)
            {
                if (inputBufferHead == inputBufferTail) break;

                charArray[index++] = Convert.ToChar(inputBuffer[inputBufferHead]);                 // read the data
                inputBufferHead = ++inputBufferHead % MAXBUFFERSIZE;         // goto next circular buffer place

                length--;
            }

            return index;
        }

        public Int32 ReadBuffer( ref int[] intArray, Int32 length)
        {
            Int32 index = 0;

            while (length > 0)
            {
                if (inputBufferHead == inputBufferTail) break;

                intArray[index++] = inputBuffer[inputBufferHead];                 // read the data
                inputBufferHead = ++inputBufferHead % MAXBUFFERSIZE;         // goto next circular buffer place

                length--;
            }

            return index;
        }

        /// <summary>
        /// Takes a snapshot of the count, so bytes arriving during the read stay for the next call.
        /// </summary>
        public String ReadBuffer()
        {
            char[] cBuffer = new char[MAXBUFFERSIZE];                       // buffer the size of the receive buffer
            Int32 count = BytesAtPort();                                    // determine the bytes in the receive buffer       
            count = ReadBuffer(ref cBuffer, count);                         // read the buffer
            return new String(cBuffer, 0, count);                           // return the buffer as a string

        }

        /// <summary>
        /// Asking for more than MAXBUFFERSIZE characters overruns the local array once that many
        /// bytes are buffered.
        /// </summary>
        public String ReadBuffer(Int32 n)
        {
            char[] cBuffer = new char[MAXBUFFERSIZE];                       // buffer the size of the receive buffer
            n = ReadBuffer(ref cBuffer, n);                                 // read the buffer
            return new String(cBuffer, 0, n);                               // return the buffer as a string
        }

        /// <summary>
        /// Returns the number of all buffered bytes, not the position of the newline, when a line
        /// feed is present; otherwise 0.
        /// </summary>
        public Int32 FindNewLine()
        {
            int i = inputBufferHead;
            int tail  = inputBufferTail;
            Int32 count = 0;

            // Do-while checks the head slot even when the buffer is empty, so an old line feed
            // there can still be found.
            do
            {
                if (inputBuffer[i] == 0x0a)
                {
                    if (tail >= inputBufferHead)
                    {
                        count = tail - inputBufferHead;
                    }
                    else
                    {
                        count = MAXBUFFERSIZE - (inputBufferHead - tail);
                    }

                    break;
                }

                i = ++i % MAXBUFFERSIZE;
                
            } while (i !=  tail);

            return count;
        }

        public void ResetBuffers()
        {
            // Empties the buffer by moving both indices to 0; the stored data is not cleared.
            inputBufferHead = inputBufferTail = 0;
        }

        /// <summary>
        /// Returns true without sending anything when the port is closed; only an exception returns
        /// false.
        /// </summary>
        public bool WriteData(Byte[] data, Int32 length)
        {
            bool success = true;

            try
            {
                if (commPort.IsOpen == true)
                {
                    commPort.Write(data, 0, length);
                }
            }
            catch (Exception ee)
            {
                LastError = ee.ToString();
                success = false;
            }

            return success;
        }

        public bool WriteData(char[] data, Int32 length)
        {
            bool success = true;

            try
            {
                if (commPort.IsOpen == true)
                {
                    commPort.Write(data, 0, length);
                }
            }
            catch (Exception ee)
            {
                LastError = ee.ToString();
                success = false;
            }

            return success;
        }

        public bool WriteData(String s)
        {
            bool success = true;

            try
            {
                if (commPort.IsOpen == true)
                {
                    commPort.Write(s);
                }
            }
            catch (Exception ee)
            {
                LastError = ee.ToString();
                success = false;
            }

            return success;
        }

    }
}
