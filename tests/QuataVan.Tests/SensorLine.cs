using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace QuataVan.Tests
{
    /// <summary>
    /// A socat pty pair: the program's end is AppEnd; on the other end runs the sensor stand-in
    /// for the protocol given, or nothing, so that a test can play the sensor through SensorEnd.
    /// </summary>
    public class SensorLine : IDisposable
    {
        private readonly Process socat;
        private readonly Process sensor;
        public readonly string AppEnd;
        public readonly string SensorEnd;
        public readonly System.Collections.Generic.List<string> Log = new System.Collections.Generic.List<string>();

        public SensorLine(string protocol)
        {
            string stem = string.Format("/tmp/qvt-{0}-{1}", Process.GetCurrentProcess().Id, protocol ?? "raw");
            AppEnd = stem + "-app";
            SensorEnd = stem + "-sensor";
            socat = Start("socat", string.Format("pty,raw,echo=0,link={0} pty,raw,echo=0,link={1}", AppEnd, SensorEnd));
            for (int i = 0; i < 50 && !(File.Exists(AppEnd) && File.Exists(SensorEnd)); i++) Thread.Sleep(100);
            if (protocol != null)
            {
                string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SensorStandIn.exe");
                sensor = Start("mono", string.Format("{0} {1} {2}", exe, protocol, SensorEnd));
                // The stand-in says which line it serves once it has opened it.
                for (int i = 0; i < 100 && Log.Count == 0; i++) Thread.Sleep(100);
            }
        }

        private Process Start(string file, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true };
            Process process = Process.Start(info);
            process.OutputDataReceived += (s, e) => { lock (Log) Log.Add(e.Data); };
            process.BeginOutputReadLine();
            return process;
        }

        /// <summary>
        /// The program's port settings for this line, as the configure dialog would leave them.
        /// </summary>
        public CommPortParameters Parameters()
        {
            CommPortParameters parameters = new CommPortParameters();
            parameters.portName = AppEnd;
            parameters.baud = "9600";
            parameters.dataBits = "8";
            parameters.parity = "None";
            parameters.stopBits = "One";
            parameters.flowControl = "None";
            return parameters;
        }

        public void Dispose()
        {
            foreach (Process p in new[] { sensor, socat })
            {
                if (p != null && !p.HasExited) p.Kill();
            }
        }
    }

    public class V1Line : SensorLine
    {
        public V1Line() : base("v1") { }
    }

    public class V2Line : SensorLine
    {
        public V2Line() : base("v2") { }
    }

    public class RawLine : SensorLine
    {
        public RawLine() : base(null) { }
    }
}
