using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// Runs the pager stand-in stubs/pager/pager.py on the DeviceIP and DevicePort of the tests'
    /// settings, serving a folder; WaitFor waits for a line that it prints.
    /// </summary>
    public sealed class PagerStandIn : IDisposable
    {
        private readonly Process process = new Process();
        private readonly List<string> output = new List<string>();

        public PagerStandIn(string folder, string options = "")
        {
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "pager", "pager.py");
            process.StartInfo = new ProcessStartInfo("python3", string.Format("-u \"{0}\" \"{1}\" --host {2} --port {3} {4}",
                script, folder, ConfigurationManager.AppSettings["DeviceIP"], ConfigurationManager.AppSettings["DevicePort"], options))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            process.OutputDataReceived += (s, e) => { lock (output) if (e.Data != null) output.Add(e.Data); };
            process.Start();
            process.BeginOutputReadLine();
            WaitFor("listening");
        }

        public void WaitFor(string text)
        {
            Until(() => { lock (output) return output.Exists(line => line.Contains(text)); });
        }

        /// <summary>
        /// Waits up to 30 s for the condition.
        /// </summary>
        public static void Until(Func<bool> condition)
        {
            for (int i = 0; !condition(); i++)
            {
                if (i == 300)
                    throw new TimeoutException();
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }
}
