/*
 * Drives an external DFU command-line tool, found at ApplicationController.DfuToolPath, to flash a
 * firmware file onto an attached device chosen by name. UpdateFirmwareViaDfu runs the tool with
 * "-c" up to MAX_RETRY times and passes the first output line through GetAvailableDevices and then
 * AvailableDevicesHandler to get a numeric device id. It then starts the download and routes each
 * output line through DownloadHandler into EvaluateReceivedDataToReportProgress. It polls once a
 * second until the tool exits, the token is cancelled or 240 seconds pass. Results go out only
 * through SuccessEvent, ErrorEvent and ProgressChangedEvent. ErrorNumber carries the output
 * parser's verdict back to the main method.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using HardwareInterface.Exceptions;
using UTILS.Logging;
using GARTATEC;
using GARTATEC.Utils;

namespace Gartatec.FirmwareUpdate
{
    class DfuToolDriver
    {
        /// <summary>
        /// Set to 2 by EvaluateReceivedDataToReportProgress when a download output line contains
        /// "ERROR". UpdateFirmwareViaDfu reads it after the tool exits to choose between the reset
        /// step and the generic error report. No member of this class sets it back to 0, so it
        /// keeps its value across calls on one instance.
        /// </summary>
        public int ErrorNumber { get; private set; }

        public event Success SuccessEvent;
        public event Error ErrorEvent;
        public event ProgressChanged ProgressChangedEvent;

        /// <summary>
        /// Set to true on every path by which UpdateFirmwareViaDfu returns normally.
        /// </summary>
        public bool Terminated { get; set; }
        public DfuToolDriver()
        {
        }

        /// <summary>
        /// Parses one line of the tool's "-c" output. The first "(digits)" gives the count n, the
        /// i-th "[digits]" gives the i-th Id and the i-th "&lt;...&gt;" gives the i-th Name, each
        /// with its delimiters stripped. Example: "(2) [3]&lt;A&gt; [5]&lt;B&gt;" yields {Id "3",
        /// Name "A"} and {Id "5", Name "B"}. Without a "(digits)" the parse fails, and the list
        /// stays empty, just as it does for a count of 0.
        /// </summary>
        public List<AttachedDfuDevice> GetAvailableDevices(String item)
        {
            Regex countPattern = new Regex(@"\(\d+\)");
            Regex idPattern = new Regex(@"\[\d+\]");
            Regex namePattern = new Regex(@"\<.*?\>");

            List<AttachedDfuDevice> detectedDevices = new List<AttachedDfuDevice>();
            
            Logger.Instance().Write(LogLevel.Debug, "AvailableDevicesHandler | " + item);

            int count;
            if (Int32.TryParse(countPattern.Match(item).Value.Replace("(", "").Replace(")", ""), out count))
            {
                if (count > 0)
                {
                    MatchCollection ids = idPattern.Matches(item);
                    MatchCollection names = namePattern.Matches(item);

                    for (int i = 0; i < count; i++)
                    {
                        detectedDevices.Add(new AttachedDfuDevice()
                        {
                            Id = ids[i].Value.Replace("[", "").Replace("]", ""),
                            Name = names[i].Value.Replace("<", "").Replace(">", "")
                        });
                    }
                }
            }

            return detectedDevices;
        }

        /// <summary>
        /// Takes the first device whose Name equals the requested name exactly (ordinal,
        /// case-sensitive) and parses its Id. Returns false when no name matches or the Id is not
        /// an integer, and in that case deviceId is 0.
        /// </summary>
        public bool AvailableDevicesHandler(List<AttachedDfuDevice> detectedDevices, string deviceNameToLookFor, out int deviceId)
        {
            deviceId = 0;
            AttachedDfuDevice firstMatch = detectedDevices.FirstOrDefault(d => d.Name == deviceNameToLookFor);

            if (firstMatch != null && Int32.TryParse(firstMatch.Id, out deviceId))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Blocks the calling thread for the whole update: the device search, then up to 240
        /// seconds of download polling, then the reset step. The token is checked only during and
        /// after download polling, not during the device search.
        /// </summary>
        public void UpdateFirmwareViaDfu(String deviceNameToUpdate, FileInfo firmware, CancellationToken token)
        {
            // try 3 times to search for attached device
            Int32 devId = 0;
            bool deviceFound = false;

            for (int index = 0; index < MAX_RETRY; index += 1)
            {
                ProcessBuilder pbContStatus = new ProcessBuilder();
                pbContStatus.SetProcessPath(ApplicationController.DfuToolPath)
                    .SetProcessArguments("-c")
                    .UseShellExecute(false)
                    .ShowWindow(false)
                    .RedirectStandardOutput(true);
                // Runs the tool with "-c" and uses only the first line of its collected output.
                ProcessExecutor contStatusExecutor = new ProcessExecutor(pbContStatus.Build(), 3000);

                if (contStatusExecutor.ReceivedData.Count > 0)
                {
                    List<AttachedDfuDevice> detectedDevices = GetAvailableDevices(contStatusExecutor.ReceivedData.ElementAtOrDefault(0));

                    if (AvailableDevicesHandler(detectedDevices, deviceNameToUpdate, out devId) && index <= 3)
                    {
                        deviceFound = true;
                        break;
                    }

                    if (index >= 3)
                    {
                        if (ErrorEvent != null)
                        {
                            ErrorEvent(this, 0, "No device attached");
                        }
                        Terminated = true;
                    }
                }

                // Pauses one second after each attempt, including the last, so the search alone
                // takes at least about three seconds when the device is missing.
                Thread.Sleep(1000);
            }

            // The download is started only when the named device was found.
            if (!deviceFound)
            {
                if (ErrorEvent != null)
                {
                    ErrorEvent(this, 0, "No device attached");
                }
                Terminated = true;
                return;
            }

            // Passes the found id with --de and quotes the full firmware path so a path with
            // spaces stays one argument. Example: id 3 gives -c --de 3 -d --v --fn "<full path>".
            ProcessBuilder pbDownload = new ProcessBuilder();
            pbDownload.SetProcessPath(ApplicationController.DfuToolPath)
                .SetProcessArguments(String.Format("-c --de {0} -d --v --fn \"{1}\"", devId, firmware.FullName))
                .UseShellExecute(false)
                .ShowWindow(false)
                .RedirectStandardOutput(true)
                .RaiseExitEvent(true);


            ProcessExecutor downloadProcessExecutor = new ProcessExecutor(pbDownload.Build());

            // Each download output line goes to DownloadHandler, which can raise events and set
            // ErrorNumber while the loop below waits.
            downloadProcessExecutor.DataReceived += DownloadHandler;
            Stopwatch stopWatch = Stopwatch.StartNew();
            // Polls once a second, so an exit or a cancellation is noticed up to about one second
            // late. The 240-second limit counts from here.
            while (stopWatch.Elapsed.TotalSeconds < 240 && (!token.IsCancellationRequested && !downloadProcessExecutor.Process.HasExited))
            {
                Thread.Sleep(1000);
            }

            // Cancellation and a process still running after 240 seconds are both handled here.
            if (token.IsCancellationRequested || !downloadProcessExecutor.Process.HasExited)
            {
                try
                {
                    // Any exception from Kill is only logged, so the abort report below is still
                    // raised.
                    downloadProcessExecutor.Process.Kill();
                }
                catch
                {
                    Logger.Instance().Write(LogLevel.Debug, "Process could not be killed, probably already terminated");
                }

                if (ErrorEvent != null)
                {
                    ErrorEvent(this, 0, "User abort or timeout occured during DFU");
                }
                Terminated = true;
                return;
            }

            // Reached only when the tool exited in time. ErrorNumber is nonzero if any output line
            // contained "ERROR". In that case the output handler has already raised its own
            // ErrorEvent, and the else branch raises a second, generic one.
            if (ErrorNumber == 0 && !token.IsCancellationRequested)
            {
                ProcessBuilder contResetStatus = new ProcessBuilder();
                // Runs the tool again with the fixed device index 0 and "-x". Its output can turn
                // the result into an error.
                contResetStatus.SetProcessPath(ApplicationController.DfuToolPath)
                    .SetProcessArguments("-c --de 0 -x")
                    .UseShellExecute(false)
                    .ShowWindow(false)
                    .RedirectStandardOutput(true);
                downloadProcessExecutor = new ProcessExecutor(contResetStatus.Build(), 5000);

                // A single output line is checked for a request to replug the device; any other
                // output is treated as success.
                if (downloadProcessExecutor.ReceivedData.Count == 1)
                {
                    Regex needReconnectOfDevice = new Regex(@"Plug in.*Device");

                    if (needReconnectOfDevice.IsMatch(downloadProcessExecutor.ReceivedData[0]))
                    {
                        if (ErrorEvent != null)
                        {
                            // ErrorNumber is 0 here because this branch requires it, so
                            // subscribers get code 0 with an empty message.
                            ErrorEvent(this, ErrorNumber, String.Empty);
                        }
                        Terminated = true;
                        return;
                    }
                }

                // Subscribers can get SuccessEvent twice: once from a "SUCCESSFUL !" output line
                // during the download and once here.
                if (SuccessEvent != null)
                {
                    SuccessEvent(this);
                }
                Terminated = true;
            }
            else
            {
                if (ErrorEvent != null)
                {
                    ErrorEvent(this, 0, "Error occured during update!");
                }
                Terminated = true;
            }
        }

        /// <summary>
        /// Classifies one output line, ignoring letter case in both text checks. A line containing
        /// "ERROR" sets ErrorNumber to 2 and raises ErrorEvent, even if it also contains
        /// "SUCCESSFUL !". Otherwise a line with "SUCCESSFUL !" raises SuccessEvent. Otherwise the
        /// first "(digits)" becomes the percentage and the first "[...]" becomes the label.
        /// Example: "[Sector 1] (42)" raises ProgressChangedEvent(42, "Sector 1... (42%)"), and
        /// with no brackets the label is just "... (42%)". Lines without "(digits)" raise nothing,
        /// and null lines are skipped.
        /// </summary>
        internal void EvaluateReceivedDataToReportProgress(String data)
        {
            Regex percentagePattern = new Regex(@"\(\d+\)");
            Regex messagePattern = new Regex(@"\[.*?\]");

            try
            {
                if (data != null)
                {
                    Logger.Instance().Write(LogLevel.Debug, "DownloadOutputDataReceived | " + data);

                    if (data.ToUpper().Contains("ERROR"))
                    {
                        ErrorNumber = 2;
                        if (ErrorEvent != null)
                        {
                            ErrorEvent(this, ErrorNumber, String.Empty);
                        }
                    }
                    else if (data.ToUpper().Contains("SUCCESSFUL !"))
                    {
                        if (SuccessEvent != null)
                        {
                            SuccessEvent(this);
                        }
                    }
                    else
                    {
                        Match sectorProgress = messagePattern.Match(data);

                        String deviceProgress = percentagePattern.Match(data).Value.Replace("(", "").Replace(")", "");
                        String sector = sectorProgress.Value.Replace("[", "").Replace("]", "");

                        int progress;
                        if (Int32.TryParse(deviceProgress, out progress))
                        {
                            if (ProgressChangedEvent != null)
                            {
                                ProgressChangedEvent(progress, sector + String.Format("... ({0}%)", progress));
                            }
                        }
                    }
                }
            }
            catch (CommandCanceledException)
            {
                // A CommandCanceledException thrown inside the try, for example by a subscriber,
                // is reported as success. When there is no subscriber it is swallowed.
                if (SuccessEvent != null)
                {
                    SuccessEvent(this);
                    return;
                }

            }
            catch (Exception)
            {
                // Any other exception becomes ErrorEvent with code 0 and an empty message, or is
                // swallowed when no one subscribes.
                if (ErrorEvent != null)
                {
                    ErrorEvent(this, 0, String.Empty);
                    return;
                }
            }
        }

        /// <summary>
        /// Adapter for the process DataReceived event. A null argument or the end-of-stream
        /// notification passes null, which the parser ignores.
        /// </summary>
        private void DownloadHandler(Object cookie, DataReceivedEventArgs e)
        {
            String data = e?.Data;

            EvaluateReceivedDataToReportProgress(data);
        }

        /// <summary>
        /// Number of device-search attempts in UpdateFirmwareViaDfu.
        /// </summary>
        const int MAX_RETRY = 3;

        /// <summary>
        /// One device entry parsed from the tool's list output. Id stays text until
        /// AvailableDevicesHandler parses it.
        /// </summary>
        public class AttachedDfuDevice : IEquatable<AttachedDfuDevice>
        {
            public String Name { get; set; }
            public String Id { get; set; }

            /// <summary>
            /// Explicit implementation, so it is used by IEquatable-based comparisons such as
            /// List&lt;T&gt;.Contains. A direct a.Equals(b) call binds to object.Equals, which
            /// compares references.
            /// </summary>
            bool IEquatable<AttachedDfuDevice>.Equals(AttachedDfuDevice other)
            {
                return (Name == other.Name && Id == other.Id);
            }
        }
    }
}
