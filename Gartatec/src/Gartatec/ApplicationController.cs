/*
 * Builds and owns the application's long-lived services and keeps a once-a-second auto-connect
 * loop for pipettors running. The constructor wires them in a fixed order: the injected database
 * manager, the database-backed configuration, localization, event logging, import/export, and then
 * the hardware interface with its RS-232 port manager. After that the main view replaces the
 * optional splash screen as MainForm. Each timer pass stops the timer, resyncs the serial ports
 * against the configured blacklist and restarts the timer only while auto-connect is on. Static
 * properties hand out folder paths under the startup directory, which are built and created on
 * first use and then cached.
 */
using System;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BusinessObject;
using DatabaseInterface;
using DevComponents.DotNetBar;
using HardwareInterface;
using HardwareInterface.SerialPorts;
using GARTATEC.Config;
using GARTATEC.Database;
using GARTATEC.Database.Update;
using GARTATEC.HelperClasses;
using GARTATEC.View;
using GARTATEC.View.MainView;
using GARTATEC.View.Navigation.Pipettor;
using Timer = System.Windows.Forms.Timer;

namespace GARTATEC
{
    /// <summary>
    /// As the ApplicationContext given to Application.Run, it keeps the message loop alive until
    /// its MainForm closes. MainForm is first the optional splash screen and then the main view.
    /// </summary>
    public class ApplicationController : ApplicationContext
    {
        /// <summary>
        /// These are folder names below Application.StartupPath. The exception is
        /// DefaultStartupPicturesDirName, which ImagePath uses as a path relative to the current
        /// working directory.
        /// </summary>
        private const string UpdateDirName = "Update";
        private const string ManualDirName = "Manual";
        private const string ApplicationDirName = "Application";
        private const string FirmwareDirName = "Firmware";
        private const string LanguageDirName = "Language";
        private const string CustomProgramDirName = "CustomProgram";
        private const string DefaultStartupPicturesDirName = "DefaultStartupPictures";
        private const string DatabaseDirName = "Database";
        private const string DfuDirName = "DfuTool";

        private const string DatabaseFileName = "GartatecDatabase.db3";
        private const string DFUCmdExeName = "DFUCmd.exe";

        /// <summary>
        /// This is the tick period of the auto-connect timer. ConnectPipettors stops the timer
        /// while it works, so the second is counted again from each restart.
        /// </summary>
        private const int ConnectTimerTimeFromMilliSeconds = 1000;

        private Timer _connectTimer;

        private PortManagerRS232 _comPortManager;

        private DbConfig _databaseConfig;
        /// <summary>
        /// ConnectPipettors reads this at the end of each pass to decide whether the timer resumes.
        /// </summary>
        private bool _autoConnect;
        /// <summary>
        /// For each path cache below, a null or empty value means not built yet, so its getter
        /// builds it again on the next read.
        /// </summary>
        private static string _temporaryPath;
        private static string _databaseFullFilename = String.Empty;

        private static string _imagePath;
        private static string _customProgramPath;
        private static string _updatePath;
        private static string _databasePath;
        private static string _dfuToolPath;
        private static string _languagePath;
        private static string _manualPath;
        private static string _applicationPath;
        private static string _firmwarePath;

        /// <summary>
        /// The timer is created on first use with its Tick handler attached once. Every start and
        /// stop goes through this property, so the handler is never attached twice.
        /// </summary>
        Timer ConnectTimer
        {
            get
            {
                if (_connectTimer == null)
                {
                    _connectTimer = new Timer { Interval = ConnectTimerTimeFromMilliSeconds };
                    _connectTimer.Tick += OnPipettorConnectTimerTick;
                }
                return _connectTimer;
            }
        }

        /// <summary>
        /// Joins DatabasePath, whose getter creates the Database folder if it is missing, with the
        /// file name, once. For example, a startup folder X gives X\Database\GartatecDatabase.db3.
        /// </summary>
        public static string DatabaseFullFilename
        {
            get
            {
                if (string.IsNullOrEmpty(_databaseFullFilename))
                {
                    _databaseFullFilename = Path.Combine(DatabasePath, DatabaseFileName);
                }
                return _databaseFullFilename;
            }
        }

        public static String ApplicationName { get { return Application.ProductName; } }
        public static String VersionString
        {
            get
            {
                return Globals.IsBeta() ? Application.ProductVersion : $"{Version.Major}.{Version.Minor}.{Version.Build}";
            }
        }

        public static Version Version
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version;
            }
        }

        /// <summary>
        /// Created in the constructor on the UI thread, after the main view is shown. Show depends
        /// on it, so Show must not be called before that point.
        /// </summary>
        public SynchronizationContext GuiSyncContext { get; private set; }

        /// <summary>
        /// Send runs the message box on the GUI thread and blocks the caller until the user
        /// answers, so the returned value is the actual choice. MainForm is the owner.
        /// </summary>
        public DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            DialogResult result = DialogResult.None;
            GuiSyncContext.Send(_ =>
            {
                result = MessageBoxEx.Show(MainForm, text, caption, buttons, icon);
            }, null);
            return result;
        }

        internal LocalizationManager LanguageManager { get; private set; }
        internal EventManager EventManager { get; private set; }
        public IGartatecDatabaseManager DatabaseManager { get; private set; }
        public MainViewModel MainViewModel { get; private set; }

        public InterfaceManager HardwareManager { get; private set; }

        public ImportExportManager ImportExportManager { get; private set; }

        /// <summary>
        /// Created on first access and synchronized against Configuration.SerialPortBlackList, so
        /// Configuration must already be set. The constructor keeps that order by creating
        /// Configuration before AddPortManager reads this property.
        /// </summary>
        public PortManagerRS232 ComPortManager
        {
            get
            {
                if (_comPortManager == null)
                {
                    _comPortManager = new PortManagerRS232(false, 10);
                    _comPortManager.SynchronizePorts(Configuration.SerialPortBlackList);
                }
                return _comPortManager;
            }
        }

        public static IGartatecConfig Configuration { get; private set; }

        internal CommandLineParser CommandLineParser { get; }

        /// <summary>
        /// Created on first use. After the message loop ends, Run reads its ResetDatabase flag.
        /// </summary>
        public DbConfig DataBaseConfig
        {
            get
            {
                if (_databaseConfig == null)
                {
                    _databaseConfig = new DbConfig();
                }

                return _databaseConfig;
            }
        }

        /// <summary>
        /// Asks the database manager whether re-indexing is due. Only on Yes does it show the
        /// progress dialog and re-index on the calling thread; No and Cancel both skip it.
        /// </summary>
        private void DoReindexingIfUserWantsTo()
        {
            // Created before the try so the finally can close it on every path: shown, never
            // shown, or when re-indexing throws.
            var updateDialog = new UpdateDialog
            {
                StartPosition = FormStartPosition.CenterScreen,
                Message = "Re-Indexing Database in progress... (This may take several minutes.)"
            };

            try
            {
                long numberOfRowsDbShouldHave;
                // The cast assumes the injected manager is a GartatecDatabaseManager.
                if ((DatabaseManager as GartatecDatabaseManager).ReIndexNecessity(out numberOfRowsDbShouldHave))
                {
                    if (Show("The database should be re-indexed soon. Perform now?",
                            "Warning", MessageBoxButtons.YesNoCancel,
                            MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        updateDialog.Show();
                        (DatabaseManager as GartatecDatabaseManager).ReindexingDatabase();
                    }
                }
            }
            finally
            {
                updateDialog.Close();
            }
        }

        /// <summary>
        /// Order matters here. Configuration must exist before LanguageManager is built and before
        /// ComPortManager syncs the blacklist. GuiSyncContext must exist before the message boxes
        /// in TestVialabIsOpen and DoReindexingIfUserWantsTo.
        /// </summary>
        public ApplicationController(IGartatecDatabaseManager databaseManager)
        {
            // The splash is MainForm while the managers below are built; ShowUserInterface closes
            // it.
            if (Properties.Settings.Default.ShowSplashScreen)
            {
                MainForm = new SplashScreen();
            }

            Application.ApplicationExit += OnApplicationExit;

            Application.AddMessageFilter(new MouseWheelMessageFilter());

            // The raw command line, which includes the executable path, is split on single spaces.
            CommandLineParser = new CommandLineParser().Parse(Environment.CommandLine.Split(' '));

            DatabaseManager = databaseManager;

            Configuration = new GartatecConfigDb(this, ConfigurationId.Default);
            // UpdateUrl defaults to empty, so the update URI is only overridden when
            // --set-update-url or -s was given.
            if (CommandLineParser.UpdateUrl != string.Empty)
            {
                (Configuration as GartatecConfigDb).SetGartatecUpdateUri(CommandLineParser.UpdateUrl);
            }

            LanguageManager = new LocalizationManager(Configuration, DatabaseManager);
            EventManager = new EventManager(DatabaseManager, LanguageManager);

            ImportExportManager = new ImportExportManager(DatabaseManager.VolumeTypes, DatabaseManager.PipettorTypes);

            HardwareManager = new InterfaceManager();
            HardwareManager.AddPortManager(ComPortManager);

            MainViewModel = new MainViewModel(this);
            ShowUserInterface();

            // Created here on the thread that will run the message loop, so Show marshals to that
            // thread.
            GuiSyncContext = new WindowsFormsSynchronizationContext();

            TestVialabIsOpen();

            // Starts the one-second timer. Its ticks are delivered by the UI thread's message
            // loop.
            AutoConnectEnable();

            // Runs last, with the main view already up, so its prompt and progress dialog appear
            // over it.
            DoReindexingIfUserWantsTo();
        }

        /// <summary>
        /// Executes the home command before the view is shown, so the view opens on the home page.
        /// MainForm then switches from the splash to the main view, so the message loop lasts as
        /// long as that view.
        /// </summary>
        private void ShowUserInterface()
        {
            var mainView = MainViewModel.View;
            MainViewModel.MenuHomeCommand.Execute();
            if (Properties.Settings.Default.ShowSplashScreen)
            {
                MainForm.Close();
            }
            MainForm = (Form)mainView;
            MainForm.Show();
        }

        /// <summary>
        /// Shows an information message if any process with the checked name is running. The name
        /// is compared without its extension.
        /// </summary>
        private void TestVialabIsOpen()
        {
            if (Process.GetProcessesByName("VIALAB").Length > 0)
            {
                Show(LanguageManager[LANGUAGE.TEXT.TEXT_ItIsPossibleThatSomeInterfacesAreBlocked], "GARTATEC",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Deactivates and disposes the view model, stops auto-connect, clears each pipettor's
        /// custom programs and then disposes the hardware manager.
        /// </summary>
        private void OnApplicationExit(object sender, EventArgs e)
        {
            var success = false;
            MainViewModel?.Deactivate(ref success);
            MainViewModel?.Dispose();
            // Stops the timer and waits up to about 3 s for a running pass before the hardware is
            // disposed.
            AutoConnectDisable();

            foreach (var element in MainViewModel.Pipettors)
            {
                element.CustomPrograms.Clear();
            }

            // A failure while disposing the hardware is written to the log database instead of
            // escaping the exit handler.
            try
            {
                HardwareManager.Dispose();
            }
            catch (Exception exception)
            {
                EventManager.LogException(exception, EventManager.Event.Exception);
            }
        }

        /// <summary>
        /// True only while ConnectPipettors is doing its port sync and connect work;
        /// AutoConnectDisable polls it.
        /// </summary>
        public bool IsConnecting { get; private set; }

        /// <summary>
        /// Returns true as soon as no pass is running. Otherwise it polls every 100 ms: timeout
        /// values 1 to 30 keep waiting and 31 returns false, so it gives up after about 3.1 s.
        /// </summary>
        public bool AutoConnectDisable()
        {
            _autoConnect = false;
            StopConnectTimerThreadSafe();

            int timeout = 0;
            while (IsConnecting)
            {
                Thread.Sleep(100);

                timeout++;
                if (timeout > 30)
                {
                    return false;
                }
            }

            return true;
        }

        public void AutoConnectEnable()
        {
            _autoConnect = true;
            StartConnectTimerThreadSafe();
        }

        /// <summary>
        /// Invoke calls this method again on the thread that owns the view, where it takes the
        /// direct path. The Forms timer is therefore always started on the UI thread.
        /// </summary>
        private void StartConnectTimerThreadSafe()
        {
            if (MainViewModel.View.InvokeRequired)
            {
                MainViewModel.View.Invoke(new MethodInvoker(this.StartConnectTimerThreadSafe));
                return;
            }

            ConnectTimer.Start();
        }

        private void StopConnectTimerThreadSafe()
        {
            if (MainViewModel.View.InvokeRequired)
            {
                MainViewModel.View.Invoke(new MethodInvoker(this.StopConnectTimerThreadSafe));
                return;
            }

            ConnectTimer.Stop();
        }

        /// <summary>
        /// The timer is stopped for the whole pass, so no tick can start a second pass meanwhile.
        /// The serial ports are resynced with the current blacklist before connecting, and the
        /// timer resumes only if auto-connect is still on.
        /// </summary>
        public void ConnectPipettors()
        {
            ConnectTimer.Stop();
            IsConnecting = true;
            ComPortManager.SynchronizePorts(Configuration.SerialPortBlackList);
            HardwareManager.ConnectPipettors();
            IsConnecting = false;

            if (_autoConnect)
            {
                ConnectTimer.Start();
            }
        }

        private void OnPipettorConnectTimerTick(object sender, EventArgs e)
        {
            ConnectPipettors();
        }

        /// <summary>
        /// On the first read in a process it resolves to LocalApplicationData\Temp\Gartatec\ and
        /// creates that folder if it is missing. If the folder exists, every subfolder in it is
        /// deleted. Loose files are kept, and subfolders that cannot be deleted are skipped. Later
        /// reads return the cached string.
        /// </summary>
        public static string TemporaryPath
        {
            get
            {
                if (string.IsNullOrEmpty(_temporaryPath))
                {
                    _temporaryPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Temp\\Gartatec\\");
                    if (!Directory.Exists(_temporaryPath))
                    {
                        Directory.CreateDirectory(_temporaryPath);
                    }
                    else
                    {
                        var directories = Directory.GetDirectories(_temporaryPath);
                        foreach (var directory in directories)
                        {
                            try
                            {
                                Directory.Delete(directory, true);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }

                return _temporaryPath;
            }
        }

        /// <summary>
        /// The relative name resolves against the current working directory, not the startup
        /// folder.
        /// </summary>
        public static string ImagePath
        {
            get
            {

                if (string.IsNullOrEmpty(_imagePath))
                {
                    _imagePath = DefaultStartupPicturesDirName;
                    if (!Directory.Exists(_imagePath))
                    {
                        Directory.CreateDirectory(_imagePath);
                    }
                }

                return _imagePath;
            }
        }

        /// <summary>
        /// Defaults to &lt;startup&gt;\CustomProgram and creates it if missing. A value set from
        /// outside is returned as given and is not created. Setting null or empty makes the next
        /// read rebuild the default.
        /// </summary>
        public static string CustomProgramPath
        {
            get
            {
                if (string.IsNullOrEmpty(_customProgramPath))
                {
                    _customProgramPath = Application.StartupPath + "\\" + CustomProgramDirName;
                    if (!Directory.Exists(_customProgramPath))
                    {
                        Directory.CreateDirectory(_customProgramPath);
                    }
                }

                return _customProgramPath;
            }

            set { _customProgramPath = value; }
        }

        /// <summary>
        /// Same pattern as the other path properties: &lt;startup&gt;\Update, created on the first
        /// read.
        /// </summary>
        public static string UpdatePath
        {
            get
            {
                if (string.IsNullOrEmpty(_updatePath))
                {
                    _updatePath = Application.StartupPath + "\\" + UpdateDirName;
                    if (!Directory.Exists(_updatePath))
                    {
                        Directory.CreateDirectory(_updatePath);
                    }
                }

                return _updatePath;
            }
        }

        /// <summary>
        /// DatabaseFullFilename uses this, so reading that property also creates the Database
        /// folder.
        /// </summary>
        public static string DatabasePath
        {
            get
            {
                if (string.IsNullOrEmpty(_databasePath))
                {
                    _databasePath = Application.StartupPath + "\\" + DatabaseDirName;
                    if (!Directory.Exists(_databasePath))
                    {
                        Directory.CreateDirectory(_databasePath);
                    }
                }

                return _databasePath;
            }
        }

        /// <summary>
        /// Points at the DFU command-line executable itself, so no folder is created and the file's
        /// existence is not checked.
        /// </summary>
        public static string DfuToolPath
        {
            get
            {
                if (string.IsNullOrEmpty(_dfuToolPath))
                {
                    _dfuToolPath = Application.StartupPath + "\\" + DfuDirName + @"\" + DFUCmdExeName;
                }

                return _dfuToolPath;
            }
        }

        public static String LanguagePath
        {
            get
            {
                if (string.IsNullOrEmpty(_languagePath))
                {
                    _languagePath = Application.StartupPath + "\\" + LanguageDirName;
                    if (!Directory.Exists(_languagePath))
                    {
                        Directory.CreateDirectory(_languagePath);
                    }
                }

                return _languagePath;
            }
        }

        public static string ManualPath
        {
            get
            {
                if (string.IsNullOrEmpty(_manualPath))
                {
                    _manualPath = Application.StartupPath + "\\" + ManualDirName;
                    if (!Directory.Exists(_manualPath))
                    {
                        Directory.CreateDirectory(_manualPath);
                    }
                }

                return _manualPath;
            }
        }
        public static string ApplicationPath
        {
            get
            {

                if (string.IsNullOrEmpty(_applicationPath))
                {
                    _applicationPath = Application.StartupPath + "\\" + ApplicationDirName;
                    if (!Directory.Exists(_applicationPath))
                    {
                        Directory.CreateDirectory(_applicationPath);
                    }
                }

                return _applicationPath;
            }
        }
        /// <summary>
        /// Works like CustomProgramPath: the setter overrides the default folder, and null or empty
        /// restores it on the next read.
        /// </summary>
        public static string FirmwarePath
        {
            get
            {
                if (string.IsNullOrEmpty(_firmwarePath))
                {
                    _firmwarePath = Application.StartupPath + "\\" + FirmwareDirName;
                    if (!Directory.Exists(_firmwarePath))
                    {
                        Directory.CreateDirectory(_firmwarePath);
                    }
                }

                return _firmwarePath;
            }
            set { _firmwarePath = value; }
        }

        /// <summary>
        /// When disposing, it runs the same cleanup as the exit event, so disposing the controller
        /// also stops the timer and releases the hardware.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                OnApplicationExit(this, null);
            }
        }
    }
}
