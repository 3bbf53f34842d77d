/*
 * Acts as the view model behind the main window. It holds the pipettor and library navigation
 * lists, the one child view model shown in the content area, the status bar text and progress, and
 * the ribbon and menu commands. Commands and tab changes all end in ChildViewModel, whose setter
 * first asks the current child to deactivate and keeps it if the child cancels, so most menu
 * commands check CanDeactivate in PreviewExecuted. Pipettor connect events from the hardware
 * manager are moved onto the view's UI thread, then either attach the interface to a known pipette
 * or add a new element. Status and progress changes restart a five-second WinForms timer that
 * restores the default text and zero progress once no pipettor is busy, while secondary view
 * models and the manual download manager are created on first access and reused.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using BusinessObject.HelperClasses;
using HardwareInterface;
using HardwareInterface.SerialPorts;
using UTILS.Logging;
using GARTATEC.Images;
using GARTATEC.Library;
using GARTATEC.Config;
using GARTATEC.Download;
using GARTATEC.View.AboutView;
using GARTATEC.View.Navigation;
using GARTATEC.View.Navigation.Library;
using GARTATEC.View.Navigation.Pipettor;
using GARTATEC.View.ServiceView;
using GARTATEC.View.SettingsView;
using GARTATEC.View.UpdateView;
using GARTATEC.View.HtmlContentView;
using BusinessObject;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;
using ListChangedEventArgs = System.ComponentModel.ListChangedEventArgs;
using ListChangedType = System.ComponentModel.ListChangedType;

namespace GARTATEC.View.MainView
{
    /// <summary>
    /// ViewModel for the main view. The main view consists of a tabbed ribbon control at the top, 2 SuperTabControls on the left (Libraries, Pipetters) and 1 general tab control (Child view).
    /// </summary>
    public class MainViewModel : ViewModel
    {
        #region Constants

        /// <summary>
        /// Holds the index of the pipettor tab.
        /// </summary>
        public const int PipettorTabIndex = 0;

        /// <summary>
        /// Holds the index of the library tab.
        /// </summary>
        public const int LibraryTabIndex = 1;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MainViewModel"/> class.
        /// </summary>
        internal MainViewModel(ApplicationController controller)
            : base(controller)
        {
            // ...subscribe to hardware connected event
            Context.HardwareManager.PipettorConnected += new EventHandler<HardwareInterface.EventArgs.ConnectedEventArgs>(OnPipettorConnected);
        }

        #endregion

        #region ViewModel

        /// <summary>
        /// Refreshes every visible label from the language manager and also resets the status bar,
        /// because _statusDefaultText is replaced here and StatusText compares against it.
        /// </summary>
        public override void SetLanguage()
        {
            // ...update ribbon menu tab label
            RibbonMenuTabCommand.Text = Context.LanguageManager[UiTexts.MenuRibbon]; // Menu

            // ...update tab labels
            TabPipettorCommand.Text = Context.LanguageManager[UiTexts.TabPipettor]; // Pipettor
            TabLibraryCommand.Text = Context.LanguageManager[UiTexts.TabLibrary]; // Startup program files

            // ...update status bar texts
            _statusDefaultText = Context.LanguageManager[UiTexts.LabelReady]; // Ready
            // Assigning the new default does not start the reset timer, since StatusText only
            // restarts it for text that differs from _statusDefaultText.
            StatusText = _statusDefaultText;

            // ...update quick access section
            ExitCommand.Text = Context.LanguageManager[UiTexts.ComboExit]; // Exit
            MenuHomeCommand.Text = Context.LanguageManager[UiTexts.MenuHome]; // Home
            MenuSettingsCommand.Text = Context.LanguageManager[UiTexts.CommandSettings]; // Settings
            MenuAboutCommand.Text = Context.LanguageManager[UiTexts.CommandAbout]; // About
            // The tooltip joins the translated exit word and the application name with a single
            // space.
            ToolTipTextExit = string.Format("{0} {1}", Context.LanguageManager[UiTexts.ComboExit], ApplicationController.ApplicationName); // Exit Gartatec
        }
        #endregion

        #region Cursor

        /// <summary>
        /// Bound to the window cursor; the help command sets the wait cursor and both manual open
        /// handlers put the default back.
        /// </summary>
        private Cursor _cursor = Cursors.Default;
        /// <summary>
        /// Specifies the current cursor of the application.
        /// </summary>
        public Cursor Cursor
        {
            get { return _cursor; }
            set { Set(ref _cursor, value); }
        }

        #endregion

        #region IsFirmwareUpgradeRunning

        /// <summary>
        /// While true, the window is disabled through Enabled and OnPipettorConnected ignores
        /// connect events, so reconnects during the upgrade are not treated as pipette arrivals.
        /// </summary>
        private bool _isFirmwareUpgradeRunning;
        public bool IsFirmwareUpgradeRunning
        {
            get { return _isFirmwareUpgradeRunning; }
            set
            {
                if (_isFirmwareUpgradeRunning == value)
                {
                    return;
                }
                _isFirmwareUpgradeRunning = value;
                // Enabled is derived from this flag here, so setting it back to false also
                // re-enables the window.
                Enabled = !_isFirmwareUpgradeRunning;

                OnPropertyChanged(nameof(IsFirmwareUpgradeRunning));
            }
        }

        #endregion

        #region Enabled

        private bool _enabled = true;
        /// <summary>
        /// Bound enabled state of the whole window; besides direct assignment it is driven by
        /// IsFirmwareUpgradeRunning.
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;

                OnPropertyChanged(nameof(Enabled));
            }
        }

        #endregion

        #region Hardware Events

        /// <summary>
        /// Handles a pipettor connect event, which can arrive on a worker thread and is re-raised
        /// by the rescan task, so it first re-posts itself to the UI thread before touching the
        /// bound list. A known serial number gets the new interface attached; an unknown one gets a
        /// new PipetteElement appended and moved to the top. An interface that is not yet fully
        /// identified is not used; another attempt is scheduled after 800 ms instead.
        /// </summary>
        private void OnPipettorConnected(object sender, HardwareInterface.EventArgs.ConnectedEventArgs e)
        {
            if (IsFirmwareUpgradeRunning)
            {
                // ...bail out
                return;
            }

            // BeginInvoke queues this same handler with the same arguments on the view's thread
            // and returns at once; the real work happens in that queued call.
            if (View.InvokeRequired)
            {
                View.BeginInvoke(new EventHandler<HardwareInterface.EventArgs.ConnectedEventArgs>(OnPipettorConnected), sender, e);
                return;
            }

            // An interface is usable when it is generation 3 and already reports a pipettor
            // version, or when its generation is below 3, where no version is needed. Example:
            // generation 3 with a null version gives false; generation 2 gives true whatever the
            // version.
            Func<IInterface, bool> isSupported = iface =>
            {
                return (iface as InterfaceRS232).Generation == 3 && iface.PipettorVersion != null || (iface as InterfaceRS232).Generation < 3;
            };

            // Waits 800 ms on a thread-pool task, then calls the handler again with fresh event
            // args for the same interface; that call reaches the UI thread through the
            // InvokeRequired branch above.
            Action rescanAction = () =>
            {
                // ...try connecting to hw again
                Task.Factory.StartNew(() =>
                {
                    System.Threading.Thread.Sleep(800);
                    OnPipettorConnected(this, new HardwareInterface.EventArgs.ConnectedEventArgs(e.PipettorInterface));
                });
            };

            // ...check if list contains updated pipettor
            bool contained = false;
            // Elements are visited in list order until the first match, so stale interfaces are
            // cleared only on elements up to and including the matching one.
            foreach (PipetteElement pipetteElement in Pipettors)
            {
                // ...check if port is different from port on list (a pipette may reconnect on a different port)
                if (pipetteElement.HardwareInterface != null && pipetteElement.Pipettor.SerialNumber != pipetteElement.HardwareInterface.SerialNumber)
                {
                    // ...forget old hw
                    pipetteElement.HardwareInterface = null;
                }

                // Matching uses the serial number only, so a pipette that comes back on another
                // port is recognised as the same element.
                if (pipetteElement.Pipettor.SerialNumber == e.PipettorInterface.SerialNumber)
                {
                    contained = true;
                    // An unsupported interface on a known pipette is not attached; the handler
                    // leaves through the rescan, and the element keeps whatever interface it had,
                    // possibly the null set just above.
                    if (!isSupported(e.PipettorInterface))
                    {
                        // ...try once more
                        rescanAction();
                        return;
                    }

                    // Links the existing list element to the live hardware; the break means later
                    // elements with the same serial number are not updated.
                    pipetteElement.HardwareInterface = e.PipettorInterface;
                    break;
                }
            }

            // ...add upgraded pipette to list
            if (!contained)
            {
                PipetteElement pipetteElement = null;

                // New elements are only created for supported interfaces; the third constructor
                // argument is true for generation 3 devices or when the firmware id equals the
                // Intramag value.
                if (isSupported(e.PipettorInterface))
                {
                    pipetteElement = new PipetteElement(Context, e.PipettorInterface, (e.PipettorInterface as InterfaceRS232).Generation == 3 || e.PipettorInterface.FirmwareId == (int)BusinessObject.GetInfoFirmwareIdTyp.Intramag);
                }
                else
                {
                    // ...try once more
                    rescanAction();
                    return;
                }

                // Adding raises ListChanged, but the count is then above zero and the change is
                // not a deletion, so OnPipettorsListChanged does not run the home command here.
                Pipettors.Add(pipetteElement);
                pipetteElement.MoveTop();
                // Shows the detected port through the translated format string; because this
                // differs from the default text it also restarts the reset timer.
                StatusText = string.Format(Context.LanguageManager[UiTexts.FormatPortDetected], e.PipettorInterface.Port);
            }
        }
        #endregion

        #region Properties and Events

        /// <summary>
        /// Routes the reporter's progress events into ProgressValue and StatusText; each call
        /// should be paired with UnregisterProgressChangedReporter, since the subscription keeps
        /// this view model referenced by the reporter.
        /// </summary>
        public void RegisterProgressChangedReporter(IReportProgressChanged reporter)
        {
            reporter.ProgressChanged += OnReporterProgressChanged;
        }

        public void UnregisterProgressChangedReporter(IReportProgressChanged reporter)
        {
            reporter.ProgressChanged -= OnReporterProgressChanged;
        }

        /// <summary>
        /// Updates the progress value of the main window.
        /// </summary>
        private void OnReporterProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            ProgressValue = e.ProgressPercentage;

            // ...update status text
            string statusText = e.UserState as string;
            // UserState is used as status text only when it is a string; any other state object
            // leaves the current text unchanged.
            if (statusText != null)
            {
                StatusText = statusText;
            }
        }

        /// <summary>
        /// Zero means no running operation; it is also the value the reset timer restores.
        /// </summary>
        private int _progressValue;
        /// <summary>
        /// Indicates the progress of an operation. Values are between 0 - 100.
        /// <remarks>mainly triggered and used for the firmware upgrade and file transfer</remarks>
        /// </summary>
        public int ProgressValue
        {
            get { return _progressValue; }
            set
            {
                if (_progressValue == value)
                {
                    return;
                }
                _progressValue = value;
                // Only non-zero progress restarts the timer, so the timer's own reset to 0 does
                // not start another countdown.
                if (_progressValue > 0)
                {
                    ResetStatusResetTimer();
                }

                OnPropertyChanged("ProgressValue");
            }
        }

        /// <summary>
        /// Shared by all instances and replaced with the translated text in SetLanguage; a status
        /// equal to it never restarts the reset timer.
        /// </summary>
        private static string _statusDefaultText = "Ready";
        private string _statusText = _statusDefaultText;
        /// <summary>
        /// Main window status bar text, e.g. different actions or texts to display.
        /// </summary>
        public string StatusText
        {
            get { return _statusText; }
            set
            {
                if (_statusText == value)
                {
                    return;
                }
                _statusText = value;
                // Any non-default text starts a new countdown. Example: setting the port-detected
                // text at 0 s resets the bar at 5 s if no pipettor is busy; another message at 3 s
                // moves the reset to 8 s.
                if (_statusText != _statusDefaultText)
                {
                    ResetStatusResetTimer();
                }
                OnPropertyChanged("StatusText");
            }
        }

        System.Windows.Forms.Timer _statusResetTimer;
        /// <summary>
        /// Creates the shared timer on first use, then restarts its countdown by Stop followed by
        /// Start, so every new status or progress update pushes the reset back by the full five
        /// seconds.
        /// </summary>
        private void ResetStatusResetTimer()
        {
            if (_statusResetTimer == null)
            {
                // A WinForms timer raises Tick on the UI thread, so the handler may set bound
                // properties directly.
                _statusResetTimer = new System.Windows.Forms.Timer { Enabled = true, Interval = 5 * 1000 };
                _statusResetTimer.Tick += new EventHandler((sender, args) =>
                {
                    // While any pipettor is busy the tick returns without stopping, so the timer
                    // keeps firing every five seconds and the current status stays until all are
                    // idle.
                    if (CheckBusyStates())
                    {
                        return;
                    }
                    (sender as System.Windows.Forms.Timer).Stop();
                    // The timer is already stopped here, and neither the default text nor progress
                    // 0 restarts it, so it stays idle until the next real update.
                    StatusText = _statusDefaultText;
                    ProgressValue = 0;
                });
            }

            _statusResetTimer.Stop();
            _statusResetTimer.Start();
        }

        #region Reused ViewModels

        /// <summary>
        /// Kept so the settings view model is reused with its state between visits rather than
        /// rebuilt each time.
        /// </summary>
        private SettingsViewModel _settingsViewModel;
        private SettingsViewModel SettingsViewModel
        {
            get
            {
                if (_settingsViewModel == null)
                {
                    _settingsViewModel = new SettingsViewModel(Context);
                }

                return _settingsViewModel;
            }
        }

        private HtmlContentViewModel _advertisingViewModel;
        private HtmlContentViewModel AdvertisingViewModel
        {
            get
            {
                if (_advertisingViewModel == null)
                {
                    // Loads the advertising address from the application configuration; this
                    // instance doubles as the home view and is the one child view model disposed
                    // in Dispose.
                    _advertisingViewModel = new HtmlContentViewModel(ApplicationController.Configuration.AdvertisingUri, Context);
                }

                return _advertisingViewModel;
            }
        }

        private UpdateViewModel _updateViewModel;
        private UpdateViewModel UpdateViewModel
        {
            get
            {
                if (_updateViewModel == null)
                {
                    _updateViewModel = new UpdateViewModel(Context);
                }

                return _updateViewModel;
            }
        }

        private AboutViewModel _aboutViewModel;
        private AboutViewModel AboutViewModel
        {
            get
            {
                if (_aboutViewModel == null)
                {
                    _aboutViewModel = new AboutViewModel(Context);
                }

                return _aboutViewModel;
            }
        }

        private ServiceViewModel _serviceViewModel;
        private ServiceViewModel ServiceViewModel
        {
            get
            {
                if (_serviceViewModel == null)
                {
                    _serviceViewModel = new ServiceViewModel(Context);
                }

                return _serviceViewModel;
            }
        }

        #endregion

        #region ChildViewModel

        private IViewModel _childViewModel;
        /// <summary>
        /// Represents the viewmodel of the child view which is shown in the main window.
        /// </summary>
        public IViewModel ChildViewModel
        {
            get { return _childViewModel; }
            // Switching asks the current child to deactivate first; if it sets cancel, the
            // assignment is dropped silently and the old child stays. Otherwise the new child's
            // view becomes ChildControl, it is activated, and the switch is logged by type name.
            set
            {
                if (_childViewModel == value)
                {
                    return;
                }

                if (_childViewModel != null)
                {
                    bool cancel = false;
                    _childViewModel.Deactivate(ref cancel);
                    if (cancel)
                    {
                        return;
                    }
                }

                _childViewModel = value;

                if (_childViewModel != null)
                {
                    // The control is placed before Activate is called, so the child activates with
                    // its view already in the window.
                    ChildControl = _childViewModel.View;
                    _childViewModel.Activate();
                }

                OnPropertyChanged("ChildViewModel");
                Logger.Instance().Write(LogLevel.Debug, _childViewModel.GetType().Name + " loaded");
            }
        }

        private System.Windows.Forms.Control _childControl;
        /// <summary>
        /// Represents the WinForms control of the child view which is shown in the main window.
        /// </summary>
        public System.Windows.Forms.Control ChildControl
        {
            get { return _childControl; }
            set
            {
                if (_childControl == value)
                {
                    return;
                }
                _childControl = value;

                OnPropertyChanged("ChildControl");
                // DoEvents pumps pending window messages right after the swap, so the new control
                // is laid out and painted before the setter returns.
                System.Windows.Forms.Application.DoEvents();
            }
        }
        #endregion

        #region TabControl

        /// <summary>
        /// Selected index of the navigation tab strip, either PipettorTabIndex or LibraryTabIndex.
        /// </summary>
        private int _selectedTabIndex;
        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set { Set(ref _selectedTabIndex, value); }
        }

        /// <summary>
        /// Event is fired if the selected tab is about to change. It is used to rollback the change if the current dependent view cannot be deactivated.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnNavigationTabChanging(object sender, SuperTabStripSelectedTabChangingEventArgs e)
        {
            Logger.Instance().Write(LogLevel.Trace, $"{sender} pressed");
            // The child is only asked here, not deactivated; cancelling keeps the old tab.
            // ChildViewModel must already be set when tabs can change.
            if (!ChildViewModel.CanDeactivate())
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region Libraries

        public GartatecNavigationElement SelectedLibrary
        {
            get { return _selectedLibrary; }
            set { Set(ref _selectedLibrary, value); }
        }
        private GartatecNavigationElement _selectedLibrary;

        private BindingList<GartatecNavigationElement> _libraryLibraries;
        /// <summary>
        /// Built once on first access from the database libraries and not rebuilt afterwards;
        /// sorting uses the library type's own comparison.
        /// </summary>
        public BindingList<GartatecNavigationElement> Libraries
        {
            get
            {
                if (_libraryLibraries == null)
                {
                    _libraryLibraries = new BindingList<GartatecNavigationElement>();
                    // Copying into a new list means the sort reorders only this copy, not the
                    // database manager's collection.
                    List<Library.Library> list = new List<Library.Library>();
                    list.AddRange(Context.DatabaseManager.Libraries);
                    list.Sort();
                    foreach (Library.Library library in list)
                    {
                        _libraryLibraries.Add(library.GetNavigationElement(Context));
                    }
                }
                return _libraryLibraries;
            }
        }

        #endregion

        #region Pipettors

        private PipetteElement _selectedPipettor;
        public PipetteElement SelectedPipettor
        {
            get { return _selectedPipettor; }
            // Selecting a pipette also switches navigation to the pipettor tab; setting null
            // leaves the tab as it is.
            set
            {
                if (_selectedPipettor == value)
                {
                    return;
                }
                _selectedPipettor = value;
                if (_selectedPipettor != null)
                {
                    SelectedTabIndex = PipettorTabIndex;
                }

                OnPropertyChanged(nameof(SelectedPipettor));
            }
        }

        /// <summary>
        /// Returns the first custom-programs element whose supported pipette id equals the given
        /// id, skipping every other element kind; null when none matches.
        /// </summary>
        public LibraryElementCustomPrograms GetLibraryOf(BusinessObject.PipetteId pipetteId)
        {
            foreach (GartatecNavigationElement element in Libraries)
            {
                LibraryElementCustomPrograms libraryElement = element as LibraryElementCustomPrograms;
                if (libraryElement != null)
                {
                    if (libraryElement.Library.SupportedPipetteId == pipetteId)
                    {
                        return libraryElement;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike GetLibraryOf, a missing startup-pictures element is an error here and throws
        /// InvalidOperationException instead of returning null.
        /// </summary>
        public LibraryStartupPictures GetStartupPictureLibrary()
        {
            foreach (GartatecNavigationElement element in Libraries)
            {
                LibraryElementStartupPictures startupPicturesElement = element as LibraryElementStartupPictures;
                if (startupPicturesElement != null)
                {
                    return startupPicturesElement.Library;
                }
            }
            throw new InvalidOperationException("Startup picture library not found.");
        }

        /// <summary>
        /// Deselects every library control in the navigation pane, then clears SelectedLibrary;
        /// each NavigationControl must implement INavigationControl for the cast.
        /// </summary>
        public void ClearLibrarySelection()
        {
            foreach (GartatecNavigationElement element in Libraries)
            {
                ((INavigationControl)element.NavigationControl).Selected = false;
            }
            SelectedLibrary = null;
        }

        private BindingList<PipetteElement> _pipettors;
        public BindingList<PipetteElement> Pipettors
        {
            // The ListChanged handler is attached before the database pipettes are added, so those
            // adds raise it too; the count is at least one each time, so home is not triggered by
            // loading.
            get
            {
                if (_pipettors == null)
                {
                    _pipettors = new BindingList<PipetteElement>();
                    _pipettors.ListChanged += OnPipettorsListChanged;

                    foreach (BusinessObject.Pipette pipette in Context.DatabaseManager.Pipettors)
                    {
                        _pipettors.Add(new PipetteElement(Context, pipette));
                    }
                }
                return _pipettors;
            }
        }

        private void OnPipettorsListChanged(object sender, ListChangedEventArgs e)
        {
            // Home runs whenever an item is deleted or the list is empty after a change. Example:
            // removing one of three pipettes is ItemDeleted, so home runs; a reset that leaves
            // zero items also runs it.
            if (Pipettors.Count == 0 || e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // ...change to home tab if the tab was empty before or when item was deleted
                MenuHomeCommand.Execute();
            }
        }

        /// <summary>
        /// Deselects each pipette control and clears SelectedPipettor; the null assignment does not
        /// touch SelectedTabIndex.
        /// </summary>
        public void ClearPipettorSelection()
        {
            foreach (PipetteElement element in Pipettors)
            {
                ((INavigationControl)element.NavigationControl).Selected = false;
            }
            SelectedPipettor = null;
        }

        /// <summary>
        /// True as soon as any pipette reports busy; an empty list gives false. The status reset
        /// timer uses it to keep the current status visible.
        /// </summary>
        public bool CheckBusyStates()
        {
            foreach (PipetteElement pipettor in Pipettors)
            {
                if (pipettor.IsBusy)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Exposes the application configuration to the view for styling.
        /// </summary>
        public IGartatecConfig Style { get { return ApplicationController.Configuration; } }

        public string ToolTipTextExit
        {
            get { return _toolTipTextExit; }
            set { Set(ref _toolTipTextExit, value); }
        }
        private string _toolTipTextExit;

        private PdfDownloadManager _manualManager;
        private PdfDownloadManager ManualManager
        {
            // On first access, scans a Manual folder relative to the current directory for PDFs
            // whose path starts with the Manual\900 prefix and passes the last match's name, minus
            // the folder part, as the currently downloaded sheet; it stays empty when the folder
            // or a match is absent.
            get
            {
                if (_manualManager == null)
                {
                    // Determine currently downloaded sheet
                    string currentlyDownloadedSheetName = "";
                    if (Directory.Exists("Manual"))
                    {
                        foreach (var f in Directory.GetFiles("Manual", "*.pdf"))
                        {
                            // e.g. "Manual\900 PS+ Datasheet_en.pdf"
                            if (f.Substring(0, "Manual\\900".Length) == "Manual\\900")
                            {
                                currentlyDownloadedSheetName = f.Substring("Manual\\".Length);
                            }
                        }
                    }
                    _manualManager = new PdfDownloadManager("Manual-Version.xml", currentlyDownloadedSheetName, Context);
                    // Both open outcomes are handled so the wait cursor set by the help command is
                    // always reset once opening ends.
                    _manualManager.OpenComplete += OnManualOpenComplete;
                    _manualManager.OpenFailed += OnManualOpenFailed;
                }

                return _manualManager;
            }
        }

        private void OnManualOpenComplete(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void OnManualOpenFailed(object sender, DownloadExceptionEventArgs e)
        {
            // A failed open is logged as a handled exception and then treated like completion for
            // the cursor.
            Context.EventManager.LogException(e.Exception, EventManager.Event.HandledException);
            Cursor = Cursors.Default;
        }

        #region Commands

        /// <summary>
        /// Carries only the translated ribbon tab label set in SetLanguage; no handlers are
        /// attached.
        /// </summary>
        public Command RibbonMenuTabCommand
        {
            get
            {
                if (_ribbonMenuTabCommand == null)
                {
                    _ribbonMenuTabCommand = new Command();
                }
                return _ribbonMenuTabCommand;
            }
        }
        private Command _ribbonMenuTabCommand;

        #region Tab Commands viewmode

        public Command TabPipettorCommand
        {
            get
            {
                if (_tabPipettorCommand == null)
                {
                    _tabPipettorCommand = new Command();
                    _tabPipettorCommand.Executed += OnTabPipettorCommandExecuted;
                }
                return _tabPipettorCommand;
            }
        }
        private Command _tabPipettorCommand;
        /// <summary>
        /// Does nothing with no pipettes; with a remembered selection it re-runs that pipette's
        /// select command; otherwise it shows the advertising view.
        /// </summary>
        private void OnTabPipettorCommandExecuted(object sender, EventArgs e)
        {
            if (Pipettors.Count == 0)
            {
                return;
            }
            if (SelectedPipettor != null)
            {
                SelectedPipettor.SelectCommand.Execute();
                return;
            }
            ChildViewModel = AdvertisingViewModel;
        }

        public Command TabLibraryCommand
        {
            get
            {
                if (_tabLibraryCommand == null)
                {
                    _tabLibraryCommand = new Command();
                    _tabLibraryCommand.Executed += OnTabLibraryCommandExecuted;
                }
                return _tabLibraryCommand;
            }
        }
        private Command _tabLibraryCommand;
        /// <summary>
        /// With no libraries the advertising view is shown; otherwise the remembered library is
        /// selected again, falling back to the first one in sorted order.
        /// </summary>
        private void OnTabLibraryCommandExecuted(object sender, EventArgs e)
        {
            if (Libraries.Count == 0)
            {
                ChildViewModel = AdvertisingViewModel;
                return;
            }
            if (SelectedLibrary == null)
            {
                Libraries[0].SelectCommand.Execute();
                return;
            }
            SelectedLibrary.SelectCommand.Execute();
        }

        public Command ExitCommand
        {
            get
            {
                if (_exitCommand == null)
                {
                    _exitCommand = new Command();
                    // The preview handler cancels exit when the current child cannot be
                    // deactivated, so the child can block quitting before Application.Exit is
                    // reached.
                    _exitCommand.PreviewExecuted += OnExitCommandPreviewExecuted;
                    _exitCommand.Executed += OnExitCommandExecuted;
                }

                return _exitCommand;
            }
        }

        private Command _exitCommand;
        private void OnExitCommandPreviewExecuted(object sender, CancelEventArgs e)
        {
            // Same check as every menu command below: the current child's CanDeactivate decides
            // whether the command is cancelled.
            e.Cancel = !CanDeactivate();
        }

        private void OnExitCommandExecuted(object sender, EventArgs e)
        {
            System.Windows.Forms.Application.Exit();
        }

        public Command MenuHomeCommand
        {
            get
            {
                if (_menuHomeCommand == null)
                {
                    _menuHomeCommand = new Command { Image = Resources.Home_32x32 };
                    _menuHomeCommand.PreviewExecuted += OnMenuHomeCommandPreviewExecuted;
                    _menuHomeCommand.Executed += OnMenuHomeCommandExecuted;
                }

                return _menuHomeCommand;
            }
        }

        private Command _menuHomeCommand;
        private void OnMenuHomeCommandPreviewExecuted(object sender, CancelEventArgs e)
        {
            e.Cancel = !CanDeactivate();
        }

        /// <summary>
        /// Switches to the pipettor tab and clears the pipette selection, leaving any library
        /// selection as it is, then shows the shared advertising view.
        /// </summary>
        private void OnMenuHomeCommandExecuted(object sender, EventArgs e)
        {
            SelectedTabIndex = PipettorTabIndex;
            ClearPipettorSelection();
            ChildViewModel = AdvertisingViewModel;
        }

        public Command MenuSettingsCommand
        {
            get
            {
                if (_menuSettingsCommand == null)
                {
                    _menuSettingsCommand = new Command
                    {
                        Image = Resources.Settings_32x32
                    };
                    _menuSettingsCommand.PreviewExecuted += OnMenuSettingsCommandPreviewExecuted;
                    _menuSettingsCommand.Executed += OnMenuSettingsCommandExecuted;
                }

                return _menuSettingsCommand;
            }
        }

        private Command _menuSettingsCommand;
        private void OnMenuSettingsCommandPreviewExecuted(object sender, CancelEventArgs e)
        {
            e.Cancel = !CanDeactivate();
        }

        /// <summary>
        /// Both navigation selections are cleared so no pane item looks active while settings are
        /// shown; the reused settings view keeps its state.
        /// </summary>
        private void OnMenuSettingsCommandExecuted(object sender, EventArgs e)
        {
            SelectedTabIndex = PipettorTabIndex;
            ClearLibrarySelection();
            ClearPipettorSelection();
            ChildViewModel = SettingsViewModel;
        }

        public Command MenuUpdateCommand
        {
            get
            {
                if (_menuUpdateCommand == null)
                {
                    _menuUpdateCommand = new Command
                    {
                        Image = Resources.Update_32x32
                    };
                    _menuUpdateCommand.PreviewExecuted += OnMenuUpdateCommandPreviewExecuted;
                    _menuUpdateCommand.Executed += OnMenuUpdateCommandExecuted;
                }

                return _menuUpdateCommand;
            }
        }

        private Command _menuUpdateCommand;
        private void OnMenuUpdateCommandPreviewExecuted(object sender, CancelEventArgs e)
        {
            e.Cancel = !CanDeactivate();
        }

        /// <summary>
        /// Same sequence as settings, with the cached update view as the new child.
        /// </summary>
        private void OnMenuUpdateCommandExecuted(object sender, EventArgs e)
        {
            SelectedTabIndex = PipettorTabIndex;
            ClearLibrarySelection();
            ClearPipettorSelection();
            ChildViewModel = UpdateViewModel;
        }

        public Command MenuAboutCommand
        {
            get
            {
                if (_menuAboutCommand == null)
                {
                    _menuAboutCommand = new Command
                    {
                        Image = Resources.Info_32x32
                    };
                    _menuAboutCommand.PreviewExecuted += OnMenuAboutCommandPreviewExecuted;
                    _menuAboutCommand.Executed += OnMenuAboutCommandExecuted;
                }

                return _menuAboutCommand;
            }
        }

        private Command _menuAboutCommand;

        private void OnMenuAboutCommandPreviewExecuted(object sender, CancelEventArgs e)
        {
            e.Cancel = !CanDeactivate();
        }

        /// <summary>
        /// Same sequence again, showing the cached about view.
        /// </summary>
        private void OnMenuAboutCommandExecuted(object sender, EventArgs e)
        {
            SelectedTabIndex = PipettorTabIndex;
            ClearLibrarySelection();
            ClearPipettorSelection();
            ChildViewModel = AboutViewModel;
        }

        public Command MenuHelpCommand
        {
            get
            {
                if (_menuHelpCommand == null)
                {
                    _menuHelpCommand = new Command
                    {
                        Image = Resources.Help_32x32
                    };
                    _menuHelpCommand.Executed += OnMenuHelpCommandExecuted;
                }

                return _menuHelpCommand;
            }
        }

        private Command _menuHelpCommand;

        /// <summary>
        /// Help leaves the child view unchanged and has no deactivation check; the wait cursor
        /// stays until OnManualOpenComplete or OnManualOpenFailed resets it.
        /// </summary>
        private void OnMenuHelpCommandExecuted(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            ManualManager.OpenPdf();
        }

        public Command MenuServiceCommand
        {
            get
            {
                if (_menuServiceCommand == null)
                {
                    _menuServiceCommand = new Command
                    {
                        Image = Resources.Service_32x32
                    };
                    _menuServiceCommand.PreviewExecuted += OnMenuServiceCommandPreviewExecuted;
                    _menuServiceCommand.Executed += OnMenuServiceCommandExecuted;
                }

                return _menuServiceCommand;
            }
        }

        private Command _menuServiceCommand;

        private void OnMenuServiceCommandPreviewExecuted(object sender, CancelEventArgs e)
        {
            e.Cancel = !CanDeactivate();
        }

        private void OnMenuServiceCommandExecuted(object sender, EventArgs e)
        {
            SelectedTabIndex = PipettorTabIndex;
            ClearLibrarySelection();
            ClearPipettorSelection();
            // The serviceview only has a onetime view function inside the settings. Workaround for this to pass the previous state back.
            ChildViewModel = SettingsViewModel;
            // Each assignment goes through the deactivation check, so if the current child or then
            // settings refuses to deactivate, the service view is not shown.
            ChildViewModel = ServiceViewModel;
        }
        #endregion

        #endregion

        #endregion

        /// <summary>
        /// Creates the main view.
        /// </summary>
        /// <returns></returns>
        protected override System.Windows.Forms.Control CreateView()
        {
            // Builds the WinForms main view bound to this view model.
            return new MainView(this);
        }

        #region IViewModel

        public override void Activate()
        {
            // Forwards activation to the child, so ChildViewModel must be set before the main view
            // model is activated.
            ChildViewModel.Activate();
        }

        public override void Deactivate(ref bool cancel)
        {
            // Deactivation is left entirely to the child, whose cancel flag becomes the caller's
            // answer.
            ChildViewModel.Deactivate(ref cancel);
        }

        public override bool CanDeactivate()
        {
            // With no child shown there is nothing to object, so deactivation is allowed.
            if (ChildViewModel == null)
            {
                return true;
            }
            return ChildViewModel.CanDeactivate();
        }

        public override void Dispose()
        {
            // Disposes the advertising view model, creating it first if it was never used, before
            // the base disposal; the other cached child view models are not disposed here.
            AdvertisingViewModel.Dispose();
            base.Dispose();
        }
        #endregion
    }
}
