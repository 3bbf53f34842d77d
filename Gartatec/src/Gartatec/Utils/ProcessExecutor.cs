using System.Collections.Generic;
using System.Diagnostics;

namespace GARTATEC.Utils
{
    /// <summary>
    /// Starts a built process and collects the lines of its redirected output in ReceivedData, raising
    /// DataReceived for each. With a timeout it waits up to that many milliseconds for the process to
    /// end before it returns; without one it returns at once.
    /// </summary>
    public class ProcessExecutor
    {
        public event DataReceivedEventHandler DataReceived;

        public Process Process { get; private set; }

        public List<string> ReceivedData { get; private set; }

        public ProcessExecutor(Process process, int timeoutMilliseconds = 0)
        {
            Process = process;
            ReceivedData = new List<string>();
            Process.OutputDataReceived += delegate(object sender, DataReceivedEventArgs e)
                {
                    if (e.Data != null)
                        lock (ReceivedData)
                            ReceivedData.Add(e.Data);
                    var handler = DataReceived;
                    if (handler != null)
                        handler(sender, e);
                };
            Process.Start();
            Process.BeginOutputReadLine();
            // After a timed wait that saw the end, the untimed one waits for the last output lines.
            if (timeoutMilliseconds > 0 && Process.WaitForExit(timeoutMilliseconds))
                Process.WaitForExit();
        }
    }
}
