// Stand-in for the CO2 sensor, a device this machine lacks. Started as
//   SensorStandIn v1|v2 <pty path>
// on the other end of a socat pty pair, it holds a sensor's state and answers the requests that
// QuataVan's V1DutIo (binary frames) or V2DutIo (ASCII lines) send, printing one line per
// request and reply. Readings are computed from the clock.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace SensorStandIn
{
    public class Sensor
    {
        public string serialNumber = "QV0012345";
        public string subVol = "B01";
        public string compileDate = "Jan 05 2026";
        public ushort singlePointPpm = 400;
        public ushort spanGasPpm = 1000;
        public bool running = true;
        private DateTime busyUntil = DateTime.MinValue;

        private static double Seconds { get { return (DateTime.UtcNow - new DateTime(2026, 1, 1)).TotalSeconds; } }
        public double Co2 { get { return Math.Round(600 + 150 * Math.Sin(Seconds / 60), 1); } }
        public double Rh { get { return Math.Round(45 + 10 * Math.Sin(Seconds / 90), 1); } }
        public double Temp { get { return Math.Round(22 + 2 * Math.Sin(Seconds / 120), 1); } }

        /// <summary>
        /// Non-zero for two seconds after a calibrate command.
        /// </summary>
        public byte Status { get { return (byte)(DateTime.UtcNow < busyUntil ? 0x02 : 0x00); } }

        /// <summary>
        /// The payload of the v1 reply to the bytes after a request's count byte, or null for no reply.
        /// </summary>
        public byte[] AnswerV1(byte[] cmd)
        {
            string key = BitConverter.ToString(cmd.Take(2).ToArray());
            switch (key)
            {
                case "02-01": return Encoding.ASCII.GetBytes(serialNumber);
                case "02-0D": return Encoding.ASCII.GetBytes(subVol);
                case "02-0C": return Encoding.ASCII.GetBytes(compileDate);
                case "02-03": return BigEndian((ushort)Co2);
                case "B6": return new byte[] { Status };
                case "02-11": return BigEndian(singlePointPpm);
                case "02-10": return BigEndian(spanGasPpm);
                case "9D":
                case "9A":
                    busyUntil = DateTime.UtcNow.AddSeconds(2);
                    return new byte[0];
            }
            if (cmd.Length == 4 && (key == "03-11" || key == "03-10"))
            {
                ushort ppm = (ushort)((cmd[2] << 8) | cmd[3]);
                if (key == "03-11") singlePointPpm = ppm; else spanGasPpm = ppm;
                return new byte[0];
            }
            return null;
        }

        public static byte[] FrameV1(byte[] payload)
        {
            return new byte[] { 0xFF, 0xFA, (byte)payload.Length }.Concat(payload).ToArray();
        }

        /// <summary>
        /// The v2 reply line (without its line end) to one request line.
        /// </summary>
        public string AnswerV2(string line)
        {
            const string refused = "ERROR@";
            if (line == "$34$1410$10")
            {
                return Hex(Encoding.ASCII.GetBytes(serialNumber.PadRight(16, '\0')));
            }
            if (line == "$31" || line == "$30")
            {
                running = line == "$30";
                return "OK";
            }
            if (line.StartsWith("$33$8"))
            {
                double[] readings = { Co2, Rh, Temp };
                int which = "$33$80 $33$81 $33$82".Split(' ').ToList().IndexOf(line);
                return (running && which >= 0) ? readings[which].ToString("F1", CultureInfo.InvariantCulture) : refused;
            }
            if (line.StartsWith("$38") && !running)
            {
                byte[] request = FromHex(line.Substring(3));
                if (request != null && request.Length > 3 && request[0] == 0xFF && request[1] == 0xFE && request[2] == request.Length - 3)
                {
                    byte[] payload = AnswerV1(request.Skip(3).ToArray());
                    if (payload != null) return Hex(FrameV1(payload));
                }
            }
            return refused;
        }

        private static byte[] BigEndian(ushort value)
        {
            return new byte[] { (byte)(value >> 8), (byte)value };
        }

        public static string Hex(IEnumerable<byte> bytes)
        {
            return string.Concat(bytes.Select(b => "$" + b.ToString("X2")));
        }

        private static byte[] FromHex(string text)
        {
            string[] groups = text.Split('$');
            if (groups[0] != "" || groups.Skip(1).Any(g => g.Length != 2)) return null;
            try
            {
                return groups.Skip(1).Select(g => Convert.ToByte(g, 16)).ToArray();
            }
            catch (FormatException)
            {
                return null;
            }
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2 || (args[0] != "v1" && args[0] != "v2"))
            {
                Console.Error.WriteLine("usage: SensorStandIn v1|v2 <pty path>");
                return 2;
            }
            Sensor sensor = new Sensor();
            // Separate streams for the two directions: one read-write FileStream sends read bytes back.
            using (FileStream input = new FileStream(args[1], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
            using (FileStream output = new FileStream(args[1], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
            {
                Console.WriteLine("{0} sensor on {1}", args[0], args[1]);
                if (args[0] == "v1") ServeV1(sensor, input, output); else ServeV2(sensor, input, output);
            }
            return 0;
        }

        private static int Next(Stream port)
        {
            int b = port.ReadByte();
            if (b < 0) throw new EndOfStreamException();
            return b;
        }

        private static void Reply(Stream port, byte[] reply)
        {
            port.Write(reply, 0, reply.Length);
            port.Flush();
        }

        private static void ServeV1(Sensor sensor, Stream port, Stream output)
        {
            while (true)
            {
                if (Next(port) != 0xFF) continue;
                int second = Next(port);
                if (second != 0xFE) continue;
                byte[] cmd = new byte[Next(port)];
                for (int i = 0; i < cmd.Length; i++) cmd[i] = (byte)Next(port);
                Console.WriteLine("request FF-FE-{0:X2}-{1}", cmd.Length, BitConverter.ToString(cmd));
                byte[] payload = sensor.AnswerV1(cmd);
                if (payload == null)
                {
                    Console.WriteLine("no reply");
                    continue;
                }
                byte[] reply = Sensor.FrameV1(payload);
                Console.WriteLine("reply   {0}", BitConverter.ToString(reply));
                Reply(output, reply);
            }
        }

        private static void ServeV2(Sensor sensor, Stream port, Stream output)
        {
            List<byte> line = new List<byte>();
            while (true)
            {
                int b = Next(port);
                if (b != '\n')
                {
                    if (b != '\r') line.Add((byte)b);
                    continue;
                }
                string request = new string(line.Select(c => (char)c).ToArray());
                line.Clear();
                string reply = sensor.AnswerV2(request);
                Console.WriteLine("request {0}", request.Replace("\0", "\\0"));
                Console.WriteLine("reply   {0}", reply);
                Reply(output, Encoding.ASCII.GetBytes(reply + "\r\n"));
            }
        }
    }
}
