/*
 * Runs a bundled driver installer when this assembly is installed through the .NET installer
 * framework. Install passes the Driver folder under the "name" setup parameter to InstallDriver,
 * which starts dpinst silently and waits a bounded time.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;

namespace DriverInstaller
{
    [RunInstaller(true)]
    public class DriverInstaller : Installer
    {
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            // The driver files must sit in a Driver subfolder of the "name" parameter's directory.
            InstallDriver(Path.Combine(Context.Parameters["name"], "Driver"));
        }
        public static void InstallDriver(String path)
        {
            Debug.Print("Driver path: {0}", path);

            try
            {
                // The operating system's bitness decides which installer is used, also when this
                // process runs as 32-bit under WOW64.
                var command = String.Format("\"{0}\"", Path.Combine(path, Environment.Is64BitOperatingSystem ? "dpinst64.exe" : "dpinst32.exe"));
                // The same folder serves as both the executable's location and the /PATH package
                // source.
                var arguments = String.Format(@"/SW /SA /PATH ""{0}""", path);
                var processInfo = 
                    new ProcessStartInfo(command, arguments)
                    {
                        CreateNoWindow = true
                    };
                Debug.Print("Running process: {0} {1}", processInfo.FileName, processInfo.Arguments);
                Process installationProcess = Process.Start(processInfo);
                // Waits at most 120000 ms (two minutes), and the exit code is not read.
                installationProcess.WaitForExit(120000);
            }
            catch (Exception e)
            {
                // Any exception here is only logged, so Install still returns normally.
                Debug.Print(e.ToString());
            }
        }
    }
}
