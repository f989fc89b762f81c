using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace TCD_Utility.Tests
{
    /// <summary>
    /// Runs the logger stand-in (stubs/logger.py) with the given registers while a test talks to it,
    /// and keeps the lines it prints.
    /// </summary>
    public sealed class Logger : IDisposable
    {
        public const string Port = "/dev/ttyUSB7";
        private readonly string port;
        private readonly Process process;
        private readonly List<string> Lines = new List<string>();

        public Logger(params string[] registers) : this(Port, registers)
        {
        }

        public Logger(string port, string[] registers)
        {
            this.port = port;
            string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../stubs/logger.py"));
            process = new Process();
            process.StartInfo = new ProcessStartInfo("python3", "\"" + script + "\" --port " + port + " " + string.Join(" ", registers))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (Lines) Lines.Add(e.Data); };
            process.Start();
            process.BeginOutputReadLine();
            for (int i = 0; i < 100 && !Printed("logger on"); i++)
                Thread.Sleep(50);
        }

        public bool Printed(string line)
        {
            lock (Lines)
                return Lines.Any(l => l.StartsWith(line));
        }

        /// <summary>
        /// Sends a signal to the stand-in: STOP makes it a logger that does not answer, CONT
        /// lets it go on.
        /// </summary>
        public void Signal(string name)
        {
            Process.Start("kill", "-" + name + " " + process.Id).WaitForExit();
        }

        public void Dispose()
        {
            Signal("TERM");
            Signal("CONT");
            process.WaitForExit();
            for (int i = 0; i < 100 && File.Exists(port); i++)
                Thread.Sleep(50);
        }
    }
}
