/*
 * Wraps the serial link in CommIo with text send and receive calls that return a Boolean and leave
 * a readable message in lastError on failure. Reads poll the port every 50 ms until enough data is
 * buffered or maxTimeOut milliseconds of waiting have built up, then take the text from the port
 * buffer. The two combined calls run AsciiWrite first and read only if the write succeeded, so no
 * reply is awaited for a command that did not go out. Exceptions thrown inside the read and write
 * methods are caught and become a false result carrying the exception message.
 */
using System;
using System.Text;
using System.Threading;

namespace QuataVan
{
    internal class AsciiIo : CommIo
    {
        /// <summary>
        /// Returns the result of comm.WriteData; when it is false, lastError names the port and, if
        /// the port flagged an error, adds its LastError on a second line.
        /// </summary>
        public Boolean AsciiWrite(String send)
        {
            Boolean result;
            try
            {
                if (!(result = comm.WriteData(send)))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("Error writing to {0}", comm.parameters.portName);
                    if (comm.errorOccured)
                    {
                        sb.AppendFormat("\n{0}", comm.LastError);
                    }
                    lastError = sb.ToString();
                }
            }
            catch (Exception e)
            {
                lastError = e.Message;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Succeeds only when at least count bytes are buffered before the timeout; receive then
        /// holds the buffer text, otherwise it holds the same message as lastError. For example,
        /// with a maxTimeOut of 1000 the loop sleeps and checks at most 20 times, stopping at the
        /// first check that sees count or more bytes.
        /// </summary>
        public Boolean AsciiRead(out String receive, int count)
        {
            Boolean result = true;

            int totalTime = 0;
            int bytesRead = 0;

            try
            {
                //wait for expected data
                do
                {
                    // The sleep comes before each check, so even data already waiting is taken
                    // only after 50 ms.
                    Thread.Sleep(50);
                    bytesRead = comm.BytesAtPort();
                    if (bytesRead >= count)
                    {
                        break;
                    }
                    else
                    {
                        totalTime += 50;
                    }
                }
                while (totalTime < maxTimeOut);

                //it timed out
                if (bytesRead < count)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("Error reading from {0} - timed out waiting for data", comm.parameters.portName);
                    if (comm.errorOccured)
                    {
                        sb.AppendFormat("\n{0}", comm.LastError);
                    }
                    lastError = sb.ToString();
                    receive = lastError;
                    result = false;
                }

                //received expected data
                if ((bytesRead >= count) && (result != false))
                {
                    receive = comm.ReadBuffer();
                }
                else
                {
                    // A timeout also reaches this branch, so the "Couldn't read" text replaces the
                    // timeout message in lastError and receive.
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("Couldn't read {0} bytes from {1}", count, comm.parameters.portName);
                    if (comm.errorOccured)
                    {
                        sb.AppendFormat("\n{0}", comm.LastError);
                    }
                    lastError = sb.ToString();
                    receive = lastError;
                    result = false;
                }
            }
            catch (Exception e)
            {
                lastError = e.Message;
                receive = lastError;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Waits like AsciiRead, but for a positive result from comm.FindNewLine, which is then
        /// passed to comm.ReadBuffer as its argument.
        /// </summary>
        public Boolean AsciiReadLine(out String receive)
        {
            Boolean result = true;

            int totalTime = 0;
            int bytesRead = 0;

            try
            {
                //wait for expected data
                do
                {
                    Thread.Sleep(50);
                    bytesRead = comm.FindNewLine();
                    if (bytesRead > 0)
                    {
                        break;
                    }
                    else
                    {
                        totalTime += 50;
                    }
                }
                while (totalTime < maxTimeOut);

                //it timed out
                if (bytesRead == 0)
                {
                    // Only a result of exactly zero gets the timeout text; a negative result skips
                    // it, and in both cases the EOS message below is what remains in lastError and
                    // receive.
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("Error reading from {0} - timed out waiting for data", comm.parameters.portName);
                    if (comm.errorOccured)
                    {
                        sb.AppendFormat("\n{0}", comm.LastError);
                    }
                    lastError = sb.ToString();
                    receive = lastError;
                    result = false;
                }

                //received expected data
                if ((bytesRead > 0) && (result != false))
                {
                    receive = comm.ReadBuffer(bytesRead);
                }
                else
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("Didn't find EOS in input buffer of {0}", comm.parameters.portName);
                    if (comm.errorOccured)
                    {
                        sb.AppendFormat("\n{0}", comm.LastError);
                    }
                    lastError = sb.ToString();
                    receive = lastError;
                    result = false;
                }
            }
            catch (Exception e)
            {
                lastError = e.Message;
                receive = lastError;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// On a failed write, receive gets the write error from lastError and no read is attempted;
        /// on a failed read, receive already holds the error set by AsciiRead.
        /// </summary>
        public Boolean AsciiWriteThenRead(String send, out String receive, int count)
        {
            Boolean result;

            //1 write
            if (!(result = AsciiWrite(send)))
            {
                receive = lastError;
                return result;
            }

            //2 read
            if (!(result = AsciiRead(out receive, count)))
            {
                return result;
            }

            return result;
        }

        /// <summary>
        /// Same sequence as AsciiWriteThenRead, with AsciiReadLine as the read step instead of a
        /// byte count.
        /// </summary>
        public Boolean AsciiWriteThenReadToNewLine(String send, out String receive)
        {
            Boolean result;

            //1 write
            if (!(result = AsciiWrite(send)))
            {
                receive = lastError;
                return result;
            }

            //2 read
            if (!(result = AsciiReadLine(out receive)))
            {
                return result;
            }

            return result;
        }

        /// <summary>
        /// constructor
        /// </summary>
        public AsciiIo(CommPort commPort)
            : base(commPort)
        {

        }
    }
}
