/*
 * Starts the program. It writes a run banner and component versions to the log, sends a startup
 * event through the analytics helper and refuses to start while another copy runs. It then checks
 * the database and runs the controller's message loop. Other copies are counted by process name
 * and, under Mono, also by command line. The database manager is opened once to validate the file
 * and again, fresh, for the controller; Run disposes it after the loop ends.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using UTILS.Logging;

namespace GARTATEC
{
    public class ApplicationRunner
    {
        /// <summary>
        /// Returns the ProductVersion from the version resource of the loaded assembly's file.
        /// </summary>
        internal static string GetVersionAndBuildInfoOfAssembly(
            string assemblyPath,
            string assemblyFileName,
            string assemblyName)
        {
            var assembly = UTILS.AssemblyLoader.LoadAssembly(assemblyPath, assemblyFileName);

            var versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location);

            return versionInfo.ProductVersion;

        }
        /// <summary>
        /// The count of processes with this module's name includes this one, so more than one means
        /// another copy is running.
        /// </summary>
        public static bool checkProcessAllreadyRunning()
        {
            var name = System.IO.Path.GetFileNameWithoutExtension(System.Diagnostics.Process.GetCurrentProcess().MainModule.ModuleName);
            if (System.Diagnostics.Process.GetProcessesByName(name).Length + CountOtherMonoCopies(name) > 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Mono lists the other copies of a program under the runtime's name ("mono-sgen"), so they
        /// are found by their command lines; elsewhere there are none to add.
        /// </summary>
        private static int CountOtherMonoCopies(string name)
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                return 0;
            }

            // Under Mono, /proc/<id>/cmdline holds NUL-separated arguments. For the name App, a
            // command line of mono-sgen followed by /opt/App.exe counts: args[0] starts with
            // "mono" and a later argument has the file name App. This process is excluded, and any
            // process whose file cannot be read is not counted.
            var self = System.Diagnostics.Process.GetCurrentProcess().Id;
            return System.Diagnostics.Process.GetProcesses().Count(process =>
            {
                try
                {
                    var args = System.IO.File.ReadAllText("/proc/" + process.Id + "/cmdline").Split('\0');
                    return process.Id != self && System.IO.Path.GetFileName(args[0]).StartsWith("mono")
                           && args.Skip(1).Any(arg => System.IO.Path.GetFileNameWithoutExtension(arg) == name);
                }
                catch (Exception)
                {
                    return false;
                }
            });
        }
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for OLE features such
        /// as the clipboard and drag and drop.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Logger.Instance().Write(LogLevel.Info, "");
            Logger.Instance().Write(LogLevel.Info, "****************************************************");
            Logger.Instance().Write(LogLevel.Info, "New Run");
            Logger.Instance().Write(LogLevel.Info, "****************************************************");

            Logger.Instance().Write(LogLevel.Info,
                "Start application " + AppDomain.CurrentDomain.FriendlyName + " / " +
                $"v{Assembly.GetExecutingAssembly().GetName().Version} " +
                "(5.7.1-0-22870b0)");
            Logger.Instance().Write(LogLevel.Info,
                                "Using " + GetVersionAndBuildInfoOfAssembly(
                                    AppDomain.CurrentDomain.BaseDirectory, "BusinessObject.dll", "BusinessObject"));
            Logger.Instance().Write(LogLevel.Info,
                                "Using " + GetVersionAndBuildInfoOfAssembly(
                                    AppDomain.CurrentDomain.BaseDirectory, "DatabaseInterface.dll", "DatabaseInterface"));
            // The Test setting picks which tracking helper is used. Wait blocks startup until the
            // event call finishes, and any exception from it propagates out of Main.
            var googleAnalytics = (Properties.Settings.Default.Test)
                ? new Utils.GoogleAnalyticsHelper("YOUR_TEST_TRACKING_ID", "GARTATEC")
                : new Utils.GoogleAnalyticsHelper("YOUR_TRACKING_ID", "GARTATEC");
            googleAnalytics.TrackEvent("startup", "version", System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).ProductVersion).Wait();

            if (checkProcessAllreadyRunning()) //There can only be one instance of Gartatec
            {
                System.Threading.Thread.Sleep(500); // wait some moments
                                                    // this effectivly stops any runaway. So the Messagebox will only be created once
                if (checkProcessAllreadyRunning())
                {
                    MessageBox.Show(string.Format("There is an instance of {0} running.", ApplicationController.ApplicationName));
                    return;
                }
            }

            // This first instance is opened only to check the file. An invalid database ends the
            // start here, without a message from this method.
            var databaseManager = new Database.GartatecDatabaseManager(ApplicationController.DatabaseFullFilename, true);
            if (!databaseManager.DatabaseValid)
            {
                return;
            }

            // The check instance is disposed and a new one is built for the controller, which
            // holds it from here on.
            databaseManager.Dispose();
            databaseManager = new Database.GartatecDatabaseManager(ApplicationController.DatabaseFullFilename, true);

            Run(new ApplicationController(databaseManager));
         }

        /// <summary>
        /// Runs the controller, then disposes its database manager. A reset asked for on the service
        /// screen (DataBaseConfig.ResetDatabase) removes the database file, so the next start copies the
        /// default database.
        /// </summary>
        internal static void Run(ApplicationController controller)
        {
            Application.Run(controller);

            // Filename is read before Dispose so the path is still known for the delete.
            var filename = controller.DatabaseManager.Filename;
            controller.DatabaseManager?.Dispose();
            if (controller.DataBaseConfig.ResetDatabase)
            {
                System.IO.File.Delete(filename);
            }
        }
    }
}
