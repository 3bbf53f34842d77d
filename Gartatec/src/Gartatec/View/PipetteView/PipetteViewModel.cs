/*
 * Drives the screen for one connected pipette, turning the state of a PipetteElement into bindable
 * properties and Command objects that PipetteView binds to, one group per tab: information,
 * program organizer, startup pictures, service history and firmware. Events from the element, its
 * Pipettor and its hardware interface feed AdjustGui and an owner re-read, which recompute tab
 * enablement, visibility and command states; element property events are moved onto the view's
 * thread first. The owner field works as an edit buffer (CurrentOwner) compared against the last
 * value read from or written to the device, and HasOwnerChanged shows or hides the write command.
 * A firmware upgrade takes two steps: opening a file validates it and sets NewVersion, which
 * enables the start command; starting subscribes to progress and completion events, and those
 * subscriptions are removed again when the upgrade completes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BusinessObject;
using DevComponents.DotNetBar;
using GARTATEC.HelperClasses;
using GARTATEC.Library;
using GARTATEC.Properties;
using GARTATEC.View.HelperClasses;
using GARTATEC.View.Navigation.Pipettor;

namespace GARTATEC.View.PipetteView
{
    /// <summary>
    /// Created with one PipetteElement and the ApplicationController, and builds its own
    /// PipetteView in CreateView. Leaving the screen or a tab depends on ChildViewModel: its
    /// CanDeactivate and Deactivate decide whether the switch goes ahead.
    /// </summary>
    public class PipetteViewModel : ViewModel
    {
        /// <summary>
        /// Owner value last read from or written to the device. CurrentOwner is set back to this
        /// value whenever an edit is discarded, on a tab change or on deactivation.
        /// </summary>
        private string _lastReadedOwner;
        private Cursor _cursor = Cursors.Default;
        private string _currentOwner;
        private int _selectedTabIndex;
        private string _allowedCharsText;
        private bool _informationTabEnabled;
        /// <summary>
        /// Backing flag for HasOwnerChanged, whose setter also shows or hides the owner write
        /// command.
        /// </summary>
        private bool _hasOwnerChanged;
        private string _versionDetailsText;
        private string _interfaceDetailsText;
        private Command _tabInformationCommand;
        private Command _ownerTextCommand;
        private Command _serialNumberTextCommand;
        private Command _volumeTextCommand;
        private Command _channelsTextCommand;
        private Command _versionTextCommand;
        private Command _interfaceTextCommand;
        private Command _informationUploadCommand;
        private bool _customProgramTabEnabled;
        private IViewModel _childViewModel;
        private Control _childControl;
        private Command _tabCustomProgramCommand;
        private bool _startupDisplayTabEnabled;
        private Image _selectedImage;
        private Command _tabStartupPicturesCommand;
        private Command _custom1ToLibraryCommand;
        private Command _custom2ToLibraryCommand;
        private Command _custom1ToPipettorCommand;
        private Command _custom2ToPipettorCommand;
        private Command _startupDisplayWriteCommand;
        private Command _startupDisplayReadCommand;
        private bool _serviceHistoryTabEnabled;
        private BindingSource _serviceHistory;
        private bool _serviceHistoryTextReadOnly;
        private DataGridViewColumn _serviceHistoryDateColumn;
        private DataGridViewColumn _serviceHistoryTextColumn;
        private string _serviceHistoryWatermarkText;
        private Command _tabServiceHistoryCommand;
        private Command _serviceHistoryRefreshCommand;
        private Command _serviceHistoryUploadCommand;
        private bool _firmwareTabEnabled;
        private Version _installedFirmware;
        private Version _newVersion;
        private string _mainProgressStatusText;
        private int _mainProgressValue;
        private bool _showUnitButtons;
        private bool _txtOwnerReadOnly;
        private Command _tabFirmwareCommand;
        private Command _firmwareInstalledLabelCommnd;
        private Command _firmwareNewLabelCommnd;
        private Command _firmwareInfoLabelCommand;
        private Command _firmwareOpenCommand;
        /// <summary>
        /// File chosen by the open command; the start handler reads its IsBaseUnit and
        /// FirmwareVersion. NewVersion is cleared at the start of each open and set only after that
        /// open's file passes validation. Start is enabled only while NewVersion is non-null, so
        /// this field always belongs to a validated file when start runs.
        /// </summary>
        private FirmwareFile _FWFile;
        private Command _firmwareStartUpgradeCommand;
        private bool _enableUnitButtons;
        /// <summary>
        /// The two unit flags are always opposite. They start as control unit true and base unit
        /// false, and their setters keep them that way.
        /// </summary>
        private bool _controlUnit = true;
        private bool _baseUnit;

        public PipetteViewModel(PipetteElement pipettorElement, ApplicationController context) : base(context)
        {
            PipettorElement = pipettorElement;
            StartupPicturesLibrary = context.MainViewModel.GetStartupPictureLibrary();

            // Element changes drive AdjustGui, pipettor changes mark owner edits and refresh the
            // volume text, and an interface change re-reads the owner.
            PipettorElement.PropertyChanged += OnPipettorElementPropertyChanged;
            PipettorElement.Pipettor.PropertyChanged += OnPipettorPropertyChanged;
            PipettorElement.HardwareInterfaceChanged += OnHardwareInterfaceChanged;

            // SwitchToFirmwareTab converts a tab into SelectedTabIndex with IndexOf on this list,
            // so Firmware at position 4 gives index 4. Reordering the list changes which index
            // gets selected.
            TabList = new List<TabControls> { TabControls.Information, TabControls.ProgramOrganizer, TabControls.StartupPicture, TabControls.ServiceHistory, TabControls.Firmware };

            // The unit selector buttons show only when Pipettor.IsViaflo96 is true; AdjustGui sets
            // this again on every element change.
            ShowUnitButtons = PipettorElement.Pipettor.IsViaflo96;
            TxtOwnerReadOnly = false;

            // _currentOwner starts as null, so assigning "" counts as a change. This sets
            // HasOwnerChanged to true and makes the write command visible until an owner read or a
            // discard clears it.
            CurrentOwner = "";
            // A discard before any read restores this empty value.
            _lastReadedOwner = "";
        }

        private void OnHardwareInterfaceChanged(object sender, EventArgs e)
        {
            // The callback sets CurrentOwner first, which marks an edit, and then clears
            // HasOwnerChanged, so a value just read from the device does not appear unsaved. If
            // the two steps were swapped, the write command would stay visible.
            PipettorElement.ReadOwner(delegate(string s)
                                          {
                                              CurrentOwner = _lastReadedOwner = s;
                                              HasOwnerChanged = false;
                                          });
        }

        /// <summary>
        /// Pushes localized texts into the Command objects. The command getters create each
        /// instance on first access, so this can be the first place a command is created.
        /// </summary>
        public override void SetLanguage()
        {
            PipettorElement.SetLanguage();
            TabInformationCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_Information];
            TabCustomProgramCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_ProgramOrganizer];
            TabStartupDisplayCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_StartupDisplay];
            TabServiceHistoryCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_ServiceHistory];
            TabFirmwareCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_Firmware];
            SetInformationTabLanguage();
            SetStartupDisplayTabLanguage();
            SetServiceHistoryTabLanguage();
            SetFirmwareTabLanguage();
        }

        public Cursor Cursor
        {
            get { return _cursor; }
            set { Set(ref _cursor, value, "Cursor"); }
        }

        public string CurrentOwner
        {
            get { return _currentOwner; }
            set
            {
                // HasOwnerChanged is raised only when Set reports an actual change, so assigning
                // the owner it already holds leaves the flag as it was.
                if (Set(ref _currentOwner, value, "CurrentOwner"))
                {
                    HasOwnerChanged = true;
                }
            }
        }

        internal List<TabControls> TabList { get; set; }

        private void OnPipettorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // An owner change reported by the pipettor also marks the owner as changed, although
            // CurrentOwner is not updated from it. The upload handler assigns Pipettor.Owner
            // before clearing the flag, so a flag raised here during an upload is cleared again.
            if (e.PropertyName == "Owner")
            {
                HasOwnerChanged = true;
            }
            if (e.PropertyName == "Type")
            {
                // A type change alters the volume text, so bindings on VolumeDescription are told
                // to read it again.
                OnPropertyChanged("VolumeDescription");
            }
        }

        private void OnPipettorElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The element may raise this event off the UI thread. BeginInvoke posts the same
            // handler with the same arguments to the view's thread and returns at once, so
            // AdjustGui only ever touches bindings on that thread.
            if (View.InvokeRequired)
            {
                View.BeginInvoke(new PropertyChangedEventHandler(OnPipettorElementPropertyChanged), new[] { sender, e });
                return;
            }
            AdjustGui();
        }

        /// <summary>
        /// Tabs are enabled only when the element is writable, idle and compatible. The firmware
        /// tab instead needs only writable and GARTATEC-compatible, so it stays available while busy
        /// or when the element is otherwise incompatible.
        /// </summary>
        private void AdjustGui()
        {
            // Startup picture and firmware commands depend on IsBusy and on the connection, so
            // they are recalculated on every element change as well.
            EnableStartupPictureCommands();
            EnableFirmwareCommands();

            InformationTabEnabled = !PipettorElement.ReadOnly && ! PipettorElement.IsBusy && PipettorElement.IsCompatible();

            CustomProgramTabEnabled = !PipettorElement.ReadOnly && !PipettorElement.IsBusy && PipettorElement.IsCompatible();
            // Visibility is separate from enablement: when Pipettor.IsIntramag is true the tab is
            // hidden whether or not the element is busy.
            TabCustomProgramCommand.Visible = !PipettorElement.Pipettor.IsIntramag;

            StartupDisplayTabEnabled = !PipettorElement.ReadOnly && !PipettorElement.IsBusy && PipettorElement.IsCompatible();
            // Hidden as soon as any one of the four type flags is set.
            TabStartupDisplayCommand.Visible = !(PipettorElement.Pipettor.IsViaflo96 ||
                                                 PipettorElement.Pipettor.IsAssist ||
                                                 PipettorElement.Pipettor.IsMini96 ||
                                                 PipettorElement.Pipettor.IsIntramag);

            ServiceHistoryTabEnabled = !PipettorElement.ReadOnly && !PipettorElement.IsBusy && PipettorElement.IsCompatible();
            TabServiceHistoryCommand.Visible = !PipettorElement.Pipettor.IsIntramag;

            FirmwareTabEnabled = !PipettorElement.ReadOnly && PipettorElement.IsGartatecCompatible;

            // The owner box turns read-only when the plugin reports that it cannot set an owner.
            TxtOwnerReadOnly = !PipettorElement.PipettePlugin.SupportsSetOwner;

            ShowUnitButtons = PipettorElement.Pipettor.IsViaflo96;

            // The firmware info text and the installed version also depend on the connection, so
            // they are recalculated last.
            SetInfoMessage();
            SetInstalledFirmware();
        }

        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set { Set(ref _selectedTabIndex, value, "SelectedTabIndex"); }
        }

        public Image ModelImage
        {
            get { return PipettorElement.Pipettor.Type.Image; }
        }

        public string AllowedCharsText
        {
            get { return _allowedCharsText; }
            set { Set(ref _allowedCharsText, value, "AllowedCharsText"); }
        }

        public void OnSelectedTabChanging(object sender, SuperTabStripSelectedTabChangingEventArgs e)
        {
            // The owner edit is reverted to the last read value before the child is asked, so the
            // revert happens whether or not the switch is then cancelled.
            CurrentOwner = _lastReadedOwner;
            HasOwnerChanged = false;

            // CanDeactivate is asked first. Deactivate is called only if CanDeactivate agrees, and
            // it can still cancel through its ref flag.
            e.Cancel = !ChildViewModel.CanDeactivate();
            if (e.Cancel) return;

            // e.Cancel is a property and cannot be passed by ref, so a local variable carries the
            // flag into Deactivate and back out.
            bool cancel = e.Cancel;
            ChildViewModel.Deactivate(ref cancel);
            e.Cancel = cancel;
        }

        protected override Control CreateView()
        {
            return new PipetteView(this);
        }

        public override void Activate()
        {
            // Steps run in this order: activate the child, recompute GUI states, reset the
            // firmware tab, then read the owner. The owner callback clears HasOwnerChanged, which
            // hides the write command the constructor's empty owner had made visible.
            ChildViewModel.Activate();
            AdjustGui();
            ActivateFirmwareTab();
            PipettorElement.ReadOwner(delegate(string o)
                                          {
                                              CurrentOwner = _lastReadedOwner = o;
                                              HasOwnerChanged = false;
                                          });
        }

        public override void Deactivate(ref bool cancel)
        {
            // Discards the owner edit before deactivating the child. The cancel flag is passed
            // straight through, so a child that cancels keeps this screen active, but the owner
            // edit has already been reverted.
            CurrentOwner = _lastReadedOwner;
            HasOwnerChanged = false;
            ChildViewModel.Deactivate(ref cancel);
        }

        public override bool CanDeactivate()
        {
            // Whether this screen may be left depends only on the child view model.
            return ChildViewModel.CanDeactivate();
        }

        public PipetteElement PipettorElement { get; private set; }
        public LibraryStartupPictures StartupPicturesLibrary { get; private set; }

        public bool InformationTabEnabled
        {
            get { return _informationTabEnabled; }
            set { Set(ref _informationTabEnabled, value, "InformationTabEnabled"); }
        }

        private void SetInformationTabLanguage()
        {
            OwnerTextCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_Owner];
            SerialNumberTextCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_SerialNumber];
            VolumeTextCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_Volume];
            ChannelsTextCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_Channels];
            VersionTextCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_Version];
            InterfaceTextCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_CommunicationInterface];
            // The character list is fixed text and is not localized; only the label before the
            // colon comes from LanguageManager. The result is the label, a colon, a space, then
            // the bracketed list.
            AllowedCharsText = string.Format("{0}: {1}", LanguageManager[LANGUAGE.TEXT.TEXT_AllowedCharacters], @"[A-Z], [0-9], [ ], [_], [-], [µ]");
            VersionDetailsText = LanguageManager[LANGUAGE.TEXT.TEXT_Details];
            InterfaceDetailsText = LanguageManager[LANGUAGE.TEXT.TEXT_Details2];
            InformationUploadCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_Write];
        }

        public bool HasOwnerChanged
        {
            get { return _hasOwnerChanged; }
            set {
                // The write command is visible exactly while an owner edit is pending, and its
                // visibility changes only when the flag actually flips.
                if (Set(ref _hasOwnerChanged, value, "HasOwnerChanged"))
                {
                    InformationUploadCommand.Visible = HasOwnerChanged;
                }
            }
        }

        public string VersionDetailsText
        {
            get { return _versionDetailsText; }
            set { Set(ref _versionDetailsText, value, "VersionDetailsText"); }
        }

        public string InterfaceDetailsText
        {
            get { return _interfaceDetailsText; }
            set { Set(ref _interfaceDetailsText, value, "InterfaceDetailsText"); }
        }

        public Command TabInformationCommand
        {
            // Commands are created on first access and reused after that, so the view and
            // SetLanguage work on the same instance.
            get { return _tabInformationCommand ?? (_tabInformationCommand = new Command()); }
        }

        public Command OwnerTextCommand
        {
            get { return _ownerTextCommand ?? (_ownerTextCommand = new Command()); }
        }

        public Command SerialNumberTextCommand
        {
            get { return _serialNumberTextCommand ?? (_serialNumberTextCommand = new Command()); }
        }

        public Command VolumeTextCommand
        {
            get { return _volumeTextCommand ?? (_volumeTextCommand = new Command()); }
        }

        public Command ChannelsTextCommand
        {
            get { return _channelsTextCommand ?? (_channelsTextCommand = new Command()); }
        }

        public Command VersionTextCommand
        {
            get { return _versionTextCommand ?? (_versionTextCommand = new Command()); }
        }

        public Command InterfaceTextCommand
        {
            get { return _interfaceTextCommand ?? (_interfaceTextCommand = new Command()); }
        }

        public Command InformationUploadCommand
        {
            get {
                if (_informationUploadCommand == null)
                {
                    // The write command starts hidden and only HasOwnerChanged makes it visible;
                    // the handler is attached once, because creation happens only once.
                    _informationUploadCommand = new Command
                                                    {
                                                        Visible = false,
                                                        Image = Images.Resources.Upload_16x16
                                                    };
                    _informationUploadCommand.Executed += OnInformationUploadCommandExecuted;
                }
                return _informationUploadCommand;
            }
        }

        private void OnInformationUploadCommandExecuted(object sender, EventArgs e)
        {
            // Writes the owner to the device through the element and then to the in-memory
            // Pipettor.
            PipettorElement.SaveOwnerName(CurrentOwner);
            PipettorElement.Pipettor.Owner = CurrentOwner;
            // The written value becomes the new baseline, so later discards keep it instead of
            // restoring the previously read owner.
            _lastReadedOwner = CurrentOwner;
            HasOwnerChanged = false;
        }

        public eCustomProgramType CustomProgramType { get; set; }

        public bool CustomProgramTabEnabled
        {
            get { return _customProgramTabEnabled; }
            set { Set(ref _customProgramTabEnabled, value, "CustomProgramTabEnabled"); }
        }

        public IViewModel ChildViewModel
        {
            get { return _childViewModel; }
            set
            {
                // Assigning the instance already held does nothing and raises no notification.
                if (_childViewModel == value)
                {
                    return;
                }
                if (_childViewModel != null)
                {
                    bool cancel = false;
                    // The old child is deactivated first. If it cancels, the setter returns
                    // without changing anything and without a notification, so bindings keep the
                    // old child.
                    _childViewModel.Deactivate(ref cancel);
                    if (cancel)
                    {
                        return;
                    }
                }
                _childViewModel = value;
                if (_childViewModel != null)
                {
                    // ChildControl is taken from the new child's View before Activate runs.
                    // Assigning null deactivates the old child but leaves ChildControl pointing at
                    // the previous control.
                    ChildControl = ChildViewModel.View;
                    _childViewModel.Activate();
                }
                OnPropertyChanged("ChildViewModel");
            }
        }

        public Control ChildControl
        {
            get { return _childControl; }
            set { Set(ref _childControl, value, "ChildControl"); }
        }

        public Command TabCustomProgramCommand
        {
            get { return _tabCustomProgramCommand ?? (_tabCustomProgramCommand = new Command()); }
        }

        private void SetStartupDisplayTabLanguage()
        {
            StartupDisplayWriteCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_Write];
            StartupDisplayReadCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_Refresh];
        }

        public bool StartupDisplayTabEnabled
        {
            get { return _startupDisplayTabEnabled; }
            set { Set(ref _startupDisplayTabEnabled, value, "StartupDisplayTabEnabled"); }
        }

        public Image SelectedImage
        {
            get { return _selectedImage; }
            set {
                // The commands that copy to the pipettor need a selected image, so their
                // enablement is recalculated on every real change.
                if (Set(ref _selectedImage, value, "SelectedImage"))
                {
                    EnableStartupPictureCommands();
                }
            }
        }

        private void EnableStartupPictureCommands()
        {
            // Every command here needs an idle element and a type id other than
            // PipetteId.VIAFLO600. The library copies also need the matching custom image on the
            // element; the pipettor copies need a SelectedImage. For example, with the element
            // idle, another type, Custom1Image set, Custom2Image null and nothing selected, only
            // write, read and Custom1ToLibrary are enabled.
            StartupDisplayWriteCommand.Enabled = !PipettorElement.IsBusy && PipettorElement.Pipettor.Type.PipetteId != PipetteId.VIAFLO600;
            StartupDisplayReadCommand.Enabled =  !PipettorElement.IsBusy && PipettorElement.Pipettor.Type.PipetteId != PipetteId.VIAFLO600;
            Custom1ToLibraryCommand.Enabled = !PipettorElement.IsBusy && PipettorElement.Pipettor.Type.PipetteId != PipetteId.VIAFLO600 && PipettorElement.Custom1Image != null;
            Custom2ToLibraryCommand.Enabled = !PipettorElement.IsBusy && PipettorElement.Pipettor.Type.PipetteId != PipetteId.VIAFLO600  && PipettorElement.Custom2Image != null;
            Custom1ToPipettorCommand.Enabled = !PipettorElement.IsBusy && PipettorElement.Pipettor.Type.PipetteId != PipetteId.VIAFLO600  && SelectedImage != null;
            Custom2ToPipettorCommand.Enabled = !PipettorElement.IsBusy && PipettorElement.Pipettor.Type.PipetteId != PipetteId.VIAFLO600  && SelectedImage != null;
        }

        public Command TabStartupDisplayCommand
        {
            get { return _tabStartupPicturesCommand ?? (_tabStartupPicturesCommand = new Command()); }
        }

        public Command Custom1ToLibraryCommand
        {
            get {
                if (_custom1ToLibraryCommand == null)
                {
                    _custom1ToLibraryCommand = new Command();
                    // Both library commands share one handler, which tells them apart by the
                    // command source's CommandParameter.
                    _custom1ToLibraryCommand.Executed += OnCustomToLibraryCommandExecuted;
                }
                return _custom1ToLibraryCommand;
            }
        }

        public Command Custom2ToLibraryCommand
        {
            get {
                if (_custom2ToLibraryCommand == null)
                {
                    _custom2ToLibraryCommand = new Command();
                    _custom2ToLibraryCommand.Executed += OnCustomToLibraryCommandExecuted;
                }
                return _custom2ToLibraryCommand;
            }
        }

        private void OnCustomToLibraryCommandExecuted(object sender, EventArgs e)
        {
            // The parameter's text must parse as an integer: "1" picks the first slot, "2" the
            // second, any other number does nothing, and non-numeric text makes int.Parse throw.
            int id = int.Parse((((ICommandSource)sender).CommandParameter).ToString());
            if (id == 1)
            {
                // Adds the element's current image to the library. The command is enabled only
                // while that image is non-null.
                StartupPicturesLibrary.Images.Add(PipettorElement.Custom1Image);
            }
            if (id == 2)
            {
                StartupPicturesLibrary.Images.Add(PipettorElement.Custom2Image);
            }
        }

        public Command Custom1ToPipettorCommand
        {
            get {
                if (_custom1ToPipettorCommand == null)
                {
                    _custom1ToPipettorCommand = new Command();
                    _custom1ToPipettorCommand.Executed += OnCustomToPipettorCommandExecuted;
                }
                return _custom1ToPipettorCommand;
            }
        }

        public Command Custom2ToPipettorCommand
        {
            get {
                if (_custom2ToPipettorCommand == null)
                {
                    _custom2ToPipettorCommand = new Command();
                    _custom2ToPipettorCommand.Executed += OnCustomToPipettorCommandExecuted;
                }
                return _custom2ToPipettorCommand;
            }
        }

        private void OnCustomToPipettorCommandExecuted(object sender, EventArgs e)
        {
            // Same parameter rule as the library handler: 1 and 2 pick a slot and other numbers
            // are ignored.
            int id = int.Parse((((ICommandSource) sender).CommandParameter).ToString());
            if (id == 1)
            {
                // Assigns the selected image to the element's slot. Writing to the device is a
                // separate command, which calls WriteStartupPictures.
                PipettorElement.Custom1Image = SelectedImage;
            }
            if (id == 2)
            {
                PipettorElement.Custom2Image = SelectedImage;
            }
        }

        public Command StartupDisplayWriteCommand
        {
            get
            {
                if (_startupDisplayWriteCommand == null)
                {
                    _startupDisplayWriteCommand = new Command
                                                      {
                                                          Image = Images.Resources.Upload_16x16
                                                      };
                    _startupDisplayWriteCommand.Executed += OnStartupDisplayWriteCommandExecuted;
                }
                return _startupDisplayWriteCommand;
            }
        }

        private void OnStartupDisplayWriteCommandExecuted(object sender, EventArgs e)
        {
            // The whole write, including which images are sent, is left to the element.
            PipettorElement.WriteStartupPictures();
        }

        public Command StartupDisplayReadCommand
        {
            get
            {
                if (_startupDisplayReadCommand == null)
                {
                    _startupDisplayReadCommand = new Command
                                                     {
                                                         Image = Images.Resources.Refresh_16x16
                                                     };
                    _startupDisplayReadCommand.Executed += OnStartupDisplayReadCommandExecuted;
                }
                return _startupDisplayReadCommand;
            }
        }

        private void OnStartupDisplayReadCommandExecuted(object sender, EventArgs e)
        {
            // Reads the startup pictures back from the device through the element.
            PipettorElement.ReadStartupPictures();
        }

        public bool ServiceHistoryTabEnabled
        {
            get { return _serviceHistoryTabEnabled; }
            set { Set(ref _serviceHistoryTabEnabled, value, "ServiceHistoryTabEnabled"); }
        }

        private void SetServiceHistoryTabLanguage()
        {
            ServiceHistoryRefreshCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_ReadFromDevice];
            ServiceHistoryUploadCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_Write];
            // The watermark is re-localized only when it is already non-empty, so an empty history
            // keeps an empty watermark after a language switch.
            if (!string.IsNullOrEmpty(ServiceHistoryWatermarkText))
            {
                ServiceHistoryWatermarkText = LanguageManager[LANGUAGE.TEXT.TEXT_DeviceHistoryWatermark];
            }
        }

        public BindingSource ServiceHistory
        {
            get
            {
                if (_serviceHistory == null)
                {
                    // Created once, on first access, and bound to the pipettor's ServiceHistory
                    // collection; CurrentChanged keeps the watermark in step with whether the list
                    // has rows.
                    _serviceHistory = new BindingSource { DataSource = PipettorElement.Pipettor.ServiceHistory };
                    _serviceHistory.CurrentChanged += OnServiceHistoryCurrentChanged;
                }
                return _serviceHistory;
            }
        }

        private void OnServiceHistoryCurrentChanged(object sender, EventArgs e)
        {
            // An empty list shows no watermark; one or more entries show the localized watermark
            // text.
            if (ServiceHistory.Count == 0)
            {
                ServiceHistoryWatermarkText = string.Empty;
            }
            else
            {
                ServiceHistoryWatermarkText = LanguageManager[LANGUAGE.TEXT.TEXT_DeviceHistoryWatermark];
            }
        }

        public bool ServiceHistoryTextReadOnly
        {
            get { return _serviceHistoryTextReadOnly; }
            set { Set(ref _serviceHistoryTextReadOnly, value, "ServiceHistoryTextReadOnly"); }
        }

        public DataGridViewColumn ServiceHistoryDateColumn
        {
            get
            {
                // Binds to each entry's Date property; sorting is turned off so rows keep the
                // order of the source list.
                return _serviceHistoryDateColumn ?? (_serviceHistoryDateColumn = new DataGridViewTextBoxColumn
                                                                          {
                                                                              DataPropertyName = "Date",
                                                                              SortMode = DataGridViewColumnSortMode.NotSortable,
                                                                              AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                                                                              DefaultCellStyle = { Alignment = DataGridViewContentAlignment.TopLeft }
                                                                          });
            }
        }

        public DataGridViewColumn ServiceHistoryTextColumn
        {
            get
            {
                // Binds to Entry. Fill gives this column the remaining width, and wrapping lets
                // long texts run over several lines.
                return _serviceHistoryTextColumn ?? (_serviceHistoryTextColumn = new DataGridViewTextBoxColumn
                                                                          {
                                                                              DataPropertyName = "Entry",
                                                                              SortMode = DataGridViewColumnSortMode.NotSortable,
                                                                              AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                                                                              DefaultCellStyle = { WrapMode = DataGridViewTriState.True, Alignment = DataGridViewContentAlignment.TopLeft }
                                                                          });
            }
        }

        public string ServiceHistoryWatermarkText
        {
            get { return _serviceHistoryWatermarkText; }
            set { Set(ref _serviceHistoryWatermarkText, value, "ServiceHistoryWatermarkText"); }
        }

        internal bool ServiceHistoryHasChanged()
        {
            // Stops at the first entry whose NewEntry is set; an empty history returns false.
            foreach (ServiceHistoryEntry entry in ServiceHistory)
            {
                if (entry.NewEntry)
                {
                    return true;
                }
            }
            return false;
        }

        public Command TabServiceHistoryCommand
        {
            get { return _tabServiceHistoryCommand ?? (_tabServiceHistoryCommand = new Command()); }
        }

        public Command ServiceHistoryRefreshCommand
        {
            get {
                if (_serviceHistoryRefreshCommand == null)
                {
                    _serviceHistoryRefreshCommand = new Command
                                                        {
                                                            Image = Images.Resources.Refresh_16x16
                                                        };
                    _serviceHistoryRefreshCommand.Executed += OnServiceHistoryRefreshCommandExecuted;
                }
                return _serviceHistoryRefreshCommand;
            }
        }

        // ReSharper disable once MemberCanBePrivate.Global
        // ReSharper disable once MemberCanBeProtected.Global
        internal void OnServiceHistoryRefreshCommandExecuted(object sender, EventArgs e)
        {
            // The warning appears only when new, unsaved entries exist. Cancel keeps them and
            // skips the read; OK, or a history with no new entries, reads the history from the
            // device.
            if (ServiceHistoryHasChanged() && Context.Show(string.Format("{0}", LanguageManager[LANGUAGE.TEXT.TEXT_ServiceHistoryContainsNewEntriesWhichWillBeLostOnRefresh]), ApplicationController.ApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
            {
                return;
            }
            PipettorElement.ReadServiceHistory();
        }

        public Command ServiceHistoryUploadCommand
        {
            get {
                if (_serviceHistoryUploadCommand == null)
                {
                    _serviceHistoryUploadCommand = new Command
                                                       {
                                                           Image = Images.Resources.Upload_16x16
                                                       };
                    _serviceHistoryUploadCommand.Executed += OnServiceHistoryUploadCommandExecuted;
                }
                return _serviceHistoryUploadCommand;
            }
        }

        // ReSharper disable once MemberCanBePrivate.Global
        // ReSharper disable once MemberCanBeProtected.Global
        internal void OnServiceHistoryUploadCommandExecuted(object sender, EventArgs e)
        {
            // The whole write is left to the element; nothing is checked here first.
            PipettorElement.WriteServiceHistory();
        }

        private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // Three cases depending on UserState. Null updates the percentage and sets the
                // status text to null. A string updates both the percentage and the text; for
                // example 40 with "Step 2" shows 40 and that text. Any other value is treated as a
                // message id.
                if (e.UserState == null)
                {
                    MainProgressValue = e.ProgressPercentage;
                    MainProgressStatusText = e.UserState as string;
                }
                else
                {
                    string s = e.UserState as string;
                    if (s == null)
                    {
                        // The state is cast to a LANGUAGE.TEXT id and shown as a dialog instead of
                        // as progress; a value of any other type makes the cast throw.
                        LANGUAGE.TEXT msgTextId = (LANGUAGE.TEXT)e.UserState;
                        GARTATEC.View.HelperClasses.MessageBoxEx.ShowDialog(LanguageManager[msgTextId], @"Continue", DialogResult.OK, null, null);
                    }
                    else
                    {
                        MainProgressValue = e.ProgressPercentage;
                        MainProgressStatusText = s;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void SwitchToFirmwareTab()
        {
            // Turns the enum into an index through TabList; with the list built in the constructor
            // this gives 4.
            SelectedTabIndex = TabList.IndexOf(TabControls.Firmware);
        }

        private void ActivateFirmwareTab()
        {
            // Clears the progress of a finished run unless the element is still busy, refreshes
            // the info text and the installed version, and drops any NewVersion left from an
            // earlier open.
            ResetProgress();
            SetInfoMessage();
            SetInstalledFirmware();
            NewVersion = null;
            ResetProgress();
            // Called explicitly because NewVersion's setter recalculates the commands only when
            // the value really changes; if it was already null it would not.
            EnableFirmwareCommands();
        }

        private void SetFirmwareTabLanguage()
        {
            FirmwareOpenCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_Open];
            FirmwareStartUpgradeCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_Update];
            FirmwareInstalledLabelCommnd.Text = LanguageManager[LANGUAGE.TEXT.TEXT_InstalledFirmware];
            FirmwareNewLabelCommnd.Text = LanguageManager[LANGUAGE.TEXT.TEXT_NewFirmware];
        }

        public bool FirmwareTabEnabled
        {
            get { return _firmwareTabEnabled; }
            set { Set(ref _firmwareTabEnabled, value, "FirmwareTabEnabled"); }
        }

        private void EnableFirmwareCommands()
        {
            // The connection counts as wireless when IsConnectionOverASSIST is 1 or more or the
            // port is wireless. With no hardware interface it counts as wired.
            bool isConnectedOverWireless = false;
            if (PipettorElement.HardwareInterface != null)
            {
                isConnectedOverWireless = PipettorElement.HardwareInterface.IsConnectionOverASSIST >= 1 || PipettorElement.HardwareInterface.IsPortWireless;
            }
            // The unit buttons need an idle, wired element; open also needs the plugin not to be
            // in remote mode; start additionally needs a connection and a validated NewVersion.
            // For example, connected, idle, wired and local with NewVersion 2.1 enables all three;
            // clearing NewVersion disables only start.
            EnableUnitButtons = !PipettorElement.IsBusy && !isConnectedOverWireless;
            FirmwareOpenCommand.Enabled = !PipettorElement.IsBusy && !isConnectedOverWireless && !PipettorElement.PipettePlugin.IsConnectedInRemoteMode;
            FirmwareStartUpgradeCommand.Enabled = PipettorElement.IsConnected && !PipettorElement.IsBusy && NewVersion != null && !isConnectedOverWireless && !PipettorElement.PipettePlugin.IsConnectedInRemoteMode;
        }

        public Version InstalledFirmware
        {
            get { return _installedFirmware; }
            set { Set(ref _installedFirmware, value, "InstalledFirmware"); }
        }

        public Version NewVersion
        {
            get { return _newVersion; }
            set {
                // Start enablement depends on NewVersion, so every real change recalculates the
                // firmware commands.
                if (Set(ref _newVersion, value, "NewVersion"))
                {
                    EnableFirmwareCommands();
                }
            }
        }
        /// <summary>
        /// These three names are filled from the last validated firmware file. Start passes the
        /// internal and external names for the control unit, or the base unit name otherwise.
        /// </summary>
        private string InternalRomFileName { get; set; }
        private string ExternalRomFileName { get; set; }
        private string BaseUnitRomFileName { get; set; }

        public string MainProgressStatusText
        {
            get { return _mainProgressStatusText; }
            set { Set(ref _mainProgressStatusText, value, "MainProgressStatusText"); }
        }

        public int MainProgressValue
        {
            get { return _mainProgressValue; }
            set { Set(ref _mainProgressValue, value, "MainProgressValue"); }
        }

        public bool ShowUnitButtons
        {
            get { return _showUnitButtons; }
            set { Set(ref _showUnitButtons, value, "ShowUnitButtons"); }
        }

        public bool TxtOwnerReadOnly
        {
            get { return _txtOwnerReadOnly; }
            set { Set(ref _txtOwnerReadOnly, value, "TxtOwnerReadOnly"); }
        }

        public bool EnableUnitButtons
        {
            get { return _enableUnitButtons; }
            set { Set(ref _enableUnitButtons, value, "EnableUnitButtons"); }
        }
        
        public bool ControlUnit
        {
            get { return _controlUnit; }
            set {
                // The flags are kept opposite by assigning each other. Setting ControlUnit to
                // false stores false, clears NewVersion, then sets BaseUnit to true. BaseUnit's
                // setter clears NewVersion and assigns ControlUnit false, which is unchanged, so
                // the chain stops. Both setters then reload InstalledFirmware and raise their
                // notifications.
                if (_controlUnit != value)
                {
                    _controlUnit = value;
                    // A file's unit kind must match the selected unit, so switching units drops
                    // the opened version and the file has to be opened again.
                    NewVersion = null;
                    BaseUnit = !ControlUnit;
                    SetInstalledFirmware();
                    OnPropertyChanged("ControlUnit");
                }
            }
        }

        public bool BaseUnit
        {
            get { return _baseUnit; }
            set
            {
                // Same mutual assignment as ControlUnit; the guard on an unchanged value is what
                // ends the recursion.
                if (_baseUnit != value)
                {
                    _baseUnit = value;
                    NewVersion = null;
                    ControlUnit = !BaseUnit;
                    SetInstalledFirmware();
                    OnPropertyChanged("BaseUnit");
                }
            }
        }

        private void SetInfoMessage()
        {
            // Without a hardware interface this check is skipped entirely, including the
            // remote-mode test.
            if (PipettorElement.HardwareInterface != null)
            {
                // An unsupported communication mode takes priority and returns early. Otherwise a
                // running upgrade comes next, then a generation 1 device on a wireless connection;
                // if none applies, the label is cleared.
                if (
                    PipettorElement.HardwareInterface.IsConnectionOverASSIST >= 1 ||
                    PipettorElement.HardwareInterface.IsPortWireless ||
                    PipettorElement.PipettePlugin.IsConnectedInRemoteMode
                )
                {
                    FirmwareInfoLabelCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_FirmwareupdateNotAwailableInThisCommunicationMode];
                    return;
                }
            }
            if (Context.MainViewModel.IsFirmwareUpgradeRunning)
            {
                // The localized text is a format string, and ApplicationName fills its
                // placeholder.
                FirmwareInfoLabelCommand.Text = string.Format(LanguageManager[LANGUAGE.TEXT.TEXT_SoftwareUpdtateIsRunningPleaseWait], ApplicationController.ApplicationName);
            }
            else if (PipettorElement.IsWirelessConnected && PipettorElement.Pipettor.Type.Generation == 1)
            {
                FirmwareInfoLabelCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_DeviceNotCompatibleWithWireless];
            }
            else
            {
                FirmwareInfoLabelCommand.Text = string.Empty;
            }
        }

        private void SetInstalledFirmware()
        {
            // The version shown follows the selected unit: the pipette version for the control
            // unit, the base unit version otherwise.
            InstalledFirmware = ControlUnit?PipettorElement.Pipettor.PipetteVersion:PipettorElement.Pipettor.BaseUnitVersion;
        }

        private void OnFirmwareUpgradeCompleted(object sender, EventArgs e)
        {
            // Completion may be reported off the UI thread, so the handler posts itself to the
            // view's thread, as the property handler does.
            if (View.InvokeRequired)
            {
                View.BeginInvoke(new EventHandler(OnFirmwareUpgradeCompleted), new[] { sender, e });
                return;
            }

            // Removes the handlers added by PrepareFirmwareUpgrade, so the next upgrade, which
            // adds them again, does not get each event twice.
            PipettorElement.ProgressChanged -= OnProgressChanged;
            PipettorElement.FirmwareUpgradeCompleted -= OnFirmwareUpgradeCompleted;

            SetInstalledFirmware();
            NewVersion = null;
            HasOwnerChanged = false;
            EnableFirmwareCommands();
            // Auto-connect was turned off before the upgrade started and is turned back on only
            // here, at completion.
            Context.AutoConnectEnable();
        }

        private void PrepareFirmwareUpgrade()
        {
            // Runs before the upgrade call so that progress and completion events raised during
            // the call are received. It is paired with the removal in OnFirmwareUpgradeCompleted.
            PipettorElement.ProgressChanged += OnProgressChanged;
            PipettorElement.FirmwareUpgradeCompleted += OnFirmwareUpgradeCompleted;
            EnableFirmwareCommands();
        }

        private void ResetProgress()
        {
            // Leaves the progress alone while the element is busy, so a tab activation does not
            // wipe the bar of an upgrade in progress.
            if (PipettorElement.IsBusy) return;
            MainProgressValue = 0;
            MainProgressStatusText = string.Empty;
        }

        public Command TabFirmwareCommand
        {
            get { return _tabFirmwareCommand ?? (_tabFirmwareCommand = new Command()); }
        }

        public Command FirmwareInstalledLabelCommnd
        {
            get { return _firmwareInstalledLabelCommnd ?? (_firmwareInstalledLabelCommnd = new Command()); }
        }

        public Command FirmwareNewLabelCommnd
        {
            get { return _firmwareNewLabelCommnd ?? (_firmwareNewLabelCommnd = new Command()); }
        }

        public Command FirmwareInfoLabelCommand
        {
            get { return _firmwareInfoLabelCommand ?? (_firmwareInfoLabelCommand = new Command()); }
        }

        public Command FirmwareOpenCommand
        {
            get {
                if (_firmwareOpenCommand == null)
                {
                    _firmwareOpenCommand = new Command();
                    _firmwareOpenCommand.Executed += OnFirmwareOpenCommandExecuted;
                }
                return _firmwareOpenCommand;
            }
        }

        private void OnFirmwareOpenCommandExecuted(object sender, EventArgs e)
        {
            // Everything from an earlier open is reset first, so a failed or cancelled selection
            // leaves NewVersion null and the start command disabled.
            NewVersion = null;
            ResetProgress();
            SetInfoMessage();
            MainProgressStatusText = string.Empty;

            _FWFile = FirmwareFile.SelectAndExtractFile();
            // A null result ends the handler with that reset state in place.
            if (_FWFile == null) return;

            if (_FWFile.State == FirmwareFile.ErrorStatus.NoError)
            {
                // Rejects a file whose id the element does not accept, or whose unit kind does not
                // match the selected unit. For example, with BaseUnit selected, a control unit
                // file shows the incompatibility message.
                if (!PipettorElement.IsCompatible(_FWFile.FirmwareId) || (BaseUnit && !_FWFile.IsBaseUnit) || (ControlUnit && _FWFile.IsBaseUnit))
                {
                    Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_SelectedFirmwareFileNotCompatibleWithYourDeviceTypeSeeDetailsInSoftwareAndFirmwareUpdateHistory], ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                Version installedVersion;
                // The version compared against follows the file's unit kind, which the check above
                // has already matched to the selected unit.
                if (_FWFile.IsBaseUnit)
                {
                    installedVersion = PipettorElement.Pipettor.BaseUnitVersion;
                }
                else
                {
                    installedVersion = PipettorElement.Pipettor.PipetteVersion;
                }
                // A file at 1.4 against an installed 1.4 or 1.5 counts as not newer. With the Test
                // setting the user may go on; otherwise the file is refused.
                if (_FWFile.FirmwareVersion <= installedVersion)
                {
                    if (Settings.Default.Test)
                    {
                        if (Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_TheSelectedFirmwareIsAnOlderVersionOrIsAlreadyInstalledContinue], ApplicationController.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }
                    else
                    {
                        Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_SelectedFirmwareIsTooOldOrAlreadyInstalled], ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // Only a validated file gets here. Setting NewVersion enables the start command
                // through its setter.
                NewVersion = _FWFile.FirmwareVersion;
                BaseUnitRomFileName = _FWFile.BaseUnitRomFileName;
                InternalRomFileName = _FWFile.InternalRomFileName;
                ExternalRomFileName = _FWFile.ExternalRomFileName;
                return;
            }

            // Only these two error states show a message; any other error state ends the handler
            // silently.
            switch (_FWFile.State)
            {
                case FirmwareFile.ErrorStatus.NoFirmwareFile:
                    Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_DeviceIsUpToDate], ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    FirmwareStartUpgradeCommand.Enabled = false;
                    break;
                case FirmwareFile.ErrorStatus.FirmwareCorrupt:
                    Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_TheSelectedFirmwareFileIsCorruptOrNotCorrect], ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
            }
        }

        public Command FirmwareStartUpgradeCommand
        {
            get {
                if (_firmwareStartUpgradeCommand == null)
                {
                    _firmwareStartUpgradeCommand = new Command();
                    _firmwareStartUpgradeCommand.Executed += OnFirmwareStartUpgradeCommandExecuted;
                }
                return _firmwareStartUpgradeCommand;
            }
        }

        private void OnFirmwareStartUpgradeCommandExecuted(object sender, EventArgs e)
        {
            Version installedVersion;
            // The version is checked again at start, with a confirmation whatever the Test
            // setting. Outside Test mode an older file never reaches here, because open refuses
            // it.
            if (_FWFile.IsBaseUnit)
            {
                installedVersion = PipettorElement.Pipettor.BaseUnitVersion;
            }
            else
            {
                installedVersion = PipettorElement.Pipettor.PipetteVersion;
            }
            if(_FWFile.FirmwareVersion <= installedVersion && Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_TheSelectedFirmwareIsAnOlderVersionOrIsAlreadyInstalledContinue], ApplicationController.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            // Auto-connect has to be off before upgrading. If it cannot be turned off, the upgrade
            // does not start and no events have been subscribed yet.
            if (!Context.AutoConnectDisable())
            {
                DevComponents.DotNetBar.MessageBoxEx.Show(Context.MainViewModel.View,
                    LanguageManager[LANGUAGE.TEXT.TEXT_AutoconnectionCantBeDisabledAtThisTimePleaseTryAgainLater],
                    ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Events are hooked before the upgrade call. The matching unhook and AutoConnectEnable
            // happen in OnFirmwareUpgradeCompleted.
            PrepareFirmwareUpgrade();
            // ControlUnit decides which ROM file names are passed and which upgrade the element
            // runs.
            if (ControlUnit)
            {
                PipettorElement.UpgradeControlUnitFirmware(InternalRomFileName, ExternalRomFileName);
            }
            else
            {
                PipettorElement.UpgradeBaseUnitFirmware(BaseUnitRomFileName);
            }
        }
    }
}
