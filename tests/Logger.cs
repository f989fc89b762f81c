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
        private readonly Process process;
        private readonly List<string> Lines = new List<string>();

        public Logger(params string[] registers)
        {
            string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../stubs/logger.py"));
            process = new Process();
            process.StartInfo = new ProcessStartInfo("python3", "\"" + script + "\" --port " + Port + " " + string.Join(" ", registers))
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

        public void Dispose()
        {
            Process.Start("kill", "-TERM " + process.Id).WaitForExit();
            process.WaitForExit();
            for (int i = 0; i < 100 && File.Exists(Port); i++)
                Thread.Sleep(50);
        }
    }
}
