using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Threading;
using ValnoLia.U3.BussinessLayer;

namespace Tests
{
    /// <summary>
    /// Runs the pager stand-in stubs/pager/pager.py on the DeviceIP and DevicePort of the tests'
    /// settings, serving a folder (or another Python stand-in: Run); WaitFor waits for a line that
    /// it prints.
    /// </summary>
    public sealed class PagerStandIn : IDisposable
    {
        private readonly Process process = new Process();
        private readonly List<string> output = new List<string>();

        public PagerStandIn(string folder, string options = "")
            : this(Python("pager", string.Format("\"{0}\" --host {1} --port {2} {3}",
                folder, ConfigurationManager.AppSettings["DeviceIP"], ConfigurationManager.AppSettings["DevicePort"], options)))
        {
        }

        /// <summary>
        /// Runs the stand-in stubs/NAME/NAME.py with the arguments.
        /// </summary>
        public static PagerStandIn Run(string name, string arguments)
        {
            return new PagerStandIn(Python(name, arguments));
        }

        private static ProcessStartInfo Python(string name, string arguments)
        {
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", name, name + ".py");
            return new ProcessStartInfo("python3", string.Format("-u \"{0}\" {1}", script, arguments))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
        }

        private PagerStandIn(ProcessStartInfo startInfo)
        {
            process.StartInfo = startInfo;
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
            // The device layer lets go of the pager before a next one starts on the same port.
            Until(() => U3DeviceList.Instance.NETDevices.Count == 0);
        }
    }
}
