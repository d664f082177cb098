using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace QuataVan.Tests
{
    /// <summary>
    /// The test plays the sensor on the other end of the pty.
    /// </summary>
    public class SerialLineTests : IClassFixture<RawLine>, IDisposable
    {
        private readonly RawLine line;
        private readonly CommPort port;
        /// <summary>
        /// Write-only stream on the sensor end, with a one-byte buffer, so each Send goes straight
        /// to the pty.
        /// </summary>
        private readonly FileStream sensor;

        public SerialLineTests(RawLine line)
        {
            this.line = line;
            port = new CommPort();
            port.parameters = line.Parameters();
            // A port that cannot be opened fails the test before any bytes are sent.
            Assert.True(port.OpenPort());
            sensor = new FileStream(line.SensorEnd, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
        }

        private void Send(params byte[] bytes)
        {
            sensor.Write(bytes, 0, bytes.Length);
            sensor.Flush();
            // The 300 ms pause lets the bytes cross socat into the port's receive buffer; every
            // assertion right after a Send relies on it.
            Thread.Sleep(300);
        }

        [Fact]
        public void BytesAndLinesArriveInTheReceiveBuffer()
        {
            Send(0x01, 0x02, 0xFF);
            Assert.Equal(3, port.BytesAtPort());
            byte[] bytes = new byte[3];
            Assert.Equal(3, port.ReadBuffer(ref bytes, 3));
            Assert.Equal(new byte[] { 0x01, 0x02, 0xFF }, bytes);

            Send(System.Text.Encoding.ASCII.GetBytes("12"));
            // "12" has no line end yet, so 0; after ".5\r\n" the buffer holds "12.5\r\n" and
            // FindNewLine gives 6, the count through the line end.
            Assert.Equal(0, port.FindNewLine());
            Send(System.Text.Encoding.ASCII.GetBytes(".5\r\n"));
            Assert.Equal(6, port.FindNewLine());
            Assert.Equal("12.5\r\n", port.ReadBuffer(6));
            Assert.Equal(0, port.BytesAtPort());
        }

        [Fact]
        public void V1FramesNeedTheirHeaderAndAllTheirBytes()
        {
            CommIo io = new CommIo(port);
            byte[] response = new byte[16];
            int count;

            // Header FF FA, length byte 02, then exactly two bytes, so the five bytes make a
            // complete frame.
            Send(0xFF, 0xFA, 0x02, 0x01, 0x90);
            Assert.True(io.BinaryRead(ref response, out count));
            Assert.Equal(new byte[] { 0xFF, 0xFA, 0x02, 0x01, 0x90 }, response.Take(5));

            // A frame shorter than its length byte says fails, and keeps no error text.
            io.lastError = "";
            // Emptied between cases so bytes left from one frame cannot feed the next read.
            port.ResetBuffers();
            // The length byte 05 promises five bytes but only two follow.
            Send(0xFF, 0xFA, 0x05, 0x01, 0x02);
            Assert.False(io.BinaryRead(ref response, out count));
            Assert.Equal("", io.lastError);

            // A bad header fails and empties the buffer.
            port.ResetBuffers();
            // 00 11 does not match the FF FA header.
            Send(0x00, 0x11, 0x22);
            Assert.False(io.BinaryRead(ref response, out count));
            Assert.Contains("bad response", io.lastError);
            Assert.Equal(0, port.BytesAtPort());
        }

        [Fact]
        public void AWriteThatGetsNoReplyIsRepeatedThenFails()
        {
            CommIo io = new CommIo(port);
            // Nothing answers on the raw line, so the short wait keeps the repeated attempts
            // brief.
            io.maxTimeOut = 200;
            Assert.False(io.BinaryWrite(new byte[] { 0xFF, 0xFE, 0x02, 0x02, 0x01 }, 5));
            Assert.Contains("cannot communicate with device", io.lastError);
        }

        [Fact]
        public void OpeningAppliesTheFlowControlSetting()
        {
            port.parameters.flowControl = "RequestToSend";
            Assert.True(port.OpenPort());
            // The private commPort field is read by reflection to see the Handshake the reopen
            // set.
            Assert.Equal(System.IO.Ports.Handshake.RequestToSend, Ui.Field<System.IO.Ports.SerialPort>(port, "commPort").Handshake);
        }

        public void Dispose()
        {
            sensor.Dispose();
            port.ClosePort();
        }
    }

    public class V2RefusalTests : IClassFixture<V2Line>
    {
        private readonly V2Line line;

        public V2RefusalTests(V2Line line)
        {
            this.line = line;
        }

        [Fact]
        public void SendCommandRetriesARefusalAndGivesUpAfterThree()
        {
            MainForm form = Ui.StartMainForm();
            try
            {
                CommPort port = form.comm;
                port.parameters = line.Parameters();
                Assert.True(port.OpenPort());
                V2DutIo device = new V2DutIo(port);

                // Bytes with no line end in front of the first request make the sensor refuse it once.
                port.WriteData(new byte[] { 0xFF, 0xFE, 0x02, 0x02, 0x01 }, 5);
                Assert.Equal(new SensorStandIn.Sensor().serialNumber, Ui.Run(() => device.serialNumber));

                // Invoked by reflection, so the reply comes back in args[1].
                object[] args = { "$39\r\n", null };
                Assert.False((bool)Ui.Call(device, "SendCommand", args));
                Assert.Equal("ERROR@\r\n", args[1]);
                // Three "request $39" lines show three attempts reached the sensor before
                // SendCommand gave up.
                Assert.Equal(3, line.Log.Count(l => l == "request $39"));
            }
            finally
            {
                Ui.Close(form);
            }
        }
    }
}
