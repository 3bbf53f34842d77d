/*
 * Shows one pipette as a tile in the navigation list and handles all of its communication with the
 * device. An element is built either from a stored Pipette, which starts disconnected, or from a
 * live IInterface whose reported data selects the pipette type from the database. Assigning
 * HardwareInterface drives connecting and disconnecting: OnHardwareInterfaceChanging detaches from
 * the old interface, and OnHardwareInterfaceChanged attaches to the new one, resolves the type,
 * owner and compatibility, and queues the first reads. Each read or write builds a Command whose
 * completion handler passes its result to the GUI thread through Context.GuiSyncContext. The
 * private _commands list tracks the commands queued through Add, so IsBusy stays true until each
 * of them completes. Firmware workflows lock the busy state and end by disconnecting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;

using GARTATEC.View.CustomProgramEditorView;
using GARTATEC.View.HelperClasses;
using GARTATEC.View.Navigation.Pipettor.Generation2.FirmwareManager;
using GARTATEC.View.PipetteCustomProgramView;
using GARTATEC.View.PipetteView;
using GARTATEC.HelperClasses;
using BusinessObject;
using BusinessObject.CustomProgram;
using BusinessObject.HelperClasses;
using DatabaseInterface;
using HardwareInterface;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;
using HardwareInterface.EventArgs;

using TorteNor.Spooler;
using System.Data;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using UTILS.Logging;

namespace GARTATEC.View.Navigation.Pipettor
{
    /// <summary>
    /// Implements INotifyPropertyChanged so the tile and the workspace can bind to its properties.
    /// Most setters raise their change through RaisePropertyChanged, which posts the notification
    /// to the GUI thread.
    /// </summary>
    public class PipetteElement : GartatecNavigationElement, INotifyPropertyChanged
                                                         , ICustomProgramEditorProvider
                                                         , IReportProgressChanged
    {
        #region Members

        /// <summary>
        ///  Creates/Provides plugin dedicated for the pipette type.
        /// </summary>
        private PipetteTypePlugin _pipetteTypePlugin;

        /// <summary>
        /// Show if busy state was locked (Busy == true) by external component and not automatically updated by Interface.State
        /// </summary>
        private bool _isBusyStateLocked;

        /// <summary>
        /// is elements busy (connected and not idle)
        /// </summary>
        private bool _isBusy;

        /// <summary>
        /// Link to the method to be performed on mouse event
        /// </summary>
        /// <remarks>The command is used by the MainViewPipetteElementItemContainer</remarks>
        private DevComponents.DotNetBar.Command _removeCommand;
        /// <summary>
        /// Link to the method to be performed on mouse event
        /// </summary>
        /// <remarks>The command is used by the MainViewPipetteElementItemContainer</remarks>
        private DevComponents.DotNetBar.Command _disconnectCommand;

        /// <summary>
        /// Created on first use by the CompatibilityHelperGartatec property. It receives the
        /// device's RequiredGartatecVersion on connect and then answers CheckGartatecCompatibility.
        /// </summary>
        private CompatibilityHelperGartatec _compatibilityHelperGartatec;

        /// <summary>
        /// flag shows whether the pipette is compatible with current gartatec installation
        /// </summary>
        private bool _isGartatecCompatible;
        /// <summary>
        /// flag shows whether the pipette is compatible with current gartatec configuration
        /// </summary>
        private bool _isPipetteCompatible;

        /// <summary>
        /// Backing fields for bindable properties. Each one is written only through its property,
        /// so a change notification is raised whenever the value changes.
        /// </summary>
        private string _toolTipTextDisconnect;
        private string _toolTipTextRemove;
        private string _toolTipTextShowMenu;
        private List<Color> _volumeColors;
        private string _interfaceDescription;
        private bool _isWirelessConnected;
        private string _version;
        /// <summary>
        /// Set when Custom1Image gets a different image, and cleared again after a read from the
        /// device or on disconnect. WriteStartupPictures writes picture 1 only while this flag is
        /// true.
        /// </summary>
        private bool _custom1ImageHasChanged;
        private Image _custom1Image;
        private bool _custom2ImageHasChanged;
        private Image _custom2Image;
        /// <summary>
        /// ServiceHistoryLoaded and CustomProgramsLoaded are reset on disconnect. Each is set on
        /// the GUI thread when its read completes.
        /// </summary>
        private bool _serviceHistoryLoaded;
        private bool _customProgramsLoaded;
        private bool _assistCustomProgramsLoaded;
        /// <summary>
        /// While true, IsBusy is locked and the general OnCommandCompleted handler is detached from
        /// the interface; see IsWorkflowRunning.
        /// </summary>
        private bool _isWorkflowRunning;
        private bool _slewingModeEnabled;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of PipetteElement creates the element based on stored information of the pipetteModel (disconnected)
        /// </summary>
        /// <param name="context">An instance of the application controller</param>
        /// <param name="pipettor">An instance of the pipette business object</param>
        public PipetteElement(GARTATEC.ApplicationController context, Pipette pipettor)
            : base(context)
        {
            // Initialize must run before anything reads Pipettor, because Pipettor is read back
            // through the CustomPrograms wrapper that Initialize creates.
            Initialize(pipettor);
            // Registers the element with the main view model so its ProgressChanged events can be
            // observed there.
            MainViewModel.RegisterProgressChangedReporter(this);
        }

        /// <summary>
        /// Constructor of PipetteElement creates the element based on an hardware interface information
        /// </summary>
        /// <param name="context">An instance of the application controller</param>
        /// <param name="hardwareInterface">An instance of the hardware interface business object</param>
        public PipetteElement(ApplicationController context, IInterface hardwareInterface, bool nextGeneration)
            : base(context)
        {
            // The lookup by firmware id, model number and unique identifier is used only for
            // next-generation devices that either have one of the firmware ids listed in
            // IsManualPipette or report a non-zero unique identifier. Every other device is looked
            // up by volume, channel and Voyager data.
            PipetteType pipetteType;
            if (nextGeneration && (IsManualPipette(hardwareInterface) || hardwareInterface.UniqueIdentifier != 0x00))
            {
                pipetteType = context.DatabaseManager.GetPipettorType(hardwareInterface.FirmwareId, hardwareInterface.ModelNumber, (DeviceUniqueIdentifier)hardwareInterface.UniqueIdentifier);
            }
            else
            {
                pipetteType = context.DatabaseManager.GetPipettorType(hardwareInterface.Volume, hardwareInterface.MultiChannel, hardwareInterface.Channels, hardwareInterface.FirmwareId, hardwareInterface.Voyager);
            }
            // The new Pipette holds only the type, serial number and version reported by the
            // interface. The owner and tip type are filled in later by OnHardwareInterfaceChanged.
            var pipettor = new Pipette(pipetteType) { SerialNumber = hardwareInterface.SerialNumber, PipetteVersion = hardwareInterface.PipettorVersion };
            Initialize(pipettor);
            MainViewModel.RegisterProgressChangedReporter(this);
            // Assigned last, because the setter runs OnHardwareInterfaceChanged, and that method
            // needs Pipettor, the plugin and CustomPrograms from Initialize.
            HardwareInterface = hardwareInterface;
        }


        /// <summary>
        /// Returns true for the six FirmwareFileIdTyp values listed below and false for any other
        /// firmware id. An int that matches no enum member also falls through to false.
        /// </summary>
        private bool IsManualPipette(IInterface hardwareInterface)
        {
            switch ((FirmwareFileIdTyp)hardwareInterface.FirmwareId)
            {
                case FirmwareFileIdTyp.Viaflo50:
                case FirmwareFileIdTyp.VViaflo100MC12:
                case FirmwareFileIdTyp.Viaflo150MC12:
                case FirmwareFileIdTyp.Viaflo200MC12:
                case FirmwareFileIdTyp.Viaflo300MC12:
                case FirmwareFileIdTyp.Viaflo1000:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Because nextGeneration is false, this constructor always uses the volume/channel type
        /// lookup.
        /// </summary>
        public PipetteElement(ApplicationController context, IInterface hardwareInterface) : this(context, hardwareInterface, false)
        {

        }

        /// <summary>
        /// Method is called by one of the constructors to init common member variables.
        /// </summary>
        /// <param name="pipettor">The pipette the element is for</param>
        private void Initialize(Pipette pipettor)
        {
            // Must come first: the wrapper takes the pipette as its owner object, and the Pipettor
            // property reads the pipette back from this wrapper.
            CustomPrograms = new CustomProgramOwnerWrapper(Context, pipettor);
            // The plugin is chosen from the pipette. It supplies the descriptions, the version
            // string and the compatibility helper used throughout this class.
            _pipetteTypePlugin = PipetteTypePlugin.GetPipetteTypePluginBy(pipettor, this, Context);
            Version = _pipetteTypePlugin.GetVersionString();

            // Every property change on the pipette is persisted to the database at once. A change
            // of Type also rebuilds VolumeColors, so the tile shows the new type's colors.
            pipettor.PropertyChanged += (sender, e) =>
                                            {
                                                if (e.PropertyName == "Type")
                                                {
                                                    SetVolumeColors();
                                                }

                                                ((IDatabaseManager)Context.DatabaseManager).Persist(Pipettor);
                                            };
            // Sets the colors for the initial type. Later type changes reach SetVolumeColors
            // through the handler above.
            SetVolumeColors();
            SetLanguage();
        }

        /// <summary>
        /// Builds a new list with one color per volume type, in the type's order. A new list
        /// instance is assigned each time, so the reference check in VolumeColors sees a change and
        /// raises the notification.
        /// </summary>
        private void SetVolumeColors()
        {
            var volumeColors = new List<Color>();
            foreach (VolumeType volumeType in Pipettor.Type.VolumeTypes)
            {
                volumeColors.Add(volumeType.ColorCode);
            }

            VolumeColors = volumeColors;
        }

        #endregion

        #region Members

        /// <summary>
        /// set all the create elements to the current language
        /// </summary>
        public override void SetLanguage()
        {
            // Runs the base language update first, then reloads the three tooltip texts. Calling
            // it again after a language switch updates bound tooltips through their setters.
            base.SetLanguage();
            ToolTipTextDisconnect = LanguageManager[LANGUAGE.TEXT.TEXT_DisconnectDevice];
            ToolTipTextRemove = LanguageManager[LANGUAGE.TEXT.TEXT_RemoveFromDatabase];
            ToolTipTextShowMenu = LanguageManager[LANGUAGE.TEXT.TEXT_DisplayDeviceMenus];
        }

        #region IsBusy

        /// <summary>
        /// Order matters: IsBusy is set before the lock flag, because the setter ignores every
        /// write while the lock is on. Once locked, IsBusy stays true whatever Add or
        /// OnCommandCompleted would compute, until UnlockBusyState runs.
        /// </summary>
        protected void LockBusyState()
        {
            IsBusy = true;
            _isBusyStateLocked = true;
        }

        /// <summary>
        /// The lock is released first so the setter accepts the new value. The value is whether the
        /// interface's state is Busy, or false when there is no interface.
        /// </summary>
        protected void UnlockBusyState()
        {
            _isBusyStateLocked = false;
            IsBusy = HardwareInterface != null && HardwareInterface.State == State.Busy;
        }

        /// <summary>
        /// True while tracked commands are pending or while a workflow holds the lock.
        /// OnHardwareInterfaceDisconnected ignores disconnect events while this is true.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            protected set
            {
                // A locked state rejects both true and false, and an unchanged value raises no
                // notification.
                if (_isBusy == value || _isBusyStateLocked)
                {
                    return;
                }

                _isBusy = value;
                RaisePropertyChanged("IsBusy");
            }
        }

        #endregion

        /// <summary>
        /// Move this pipettor to the first unconnected pipettor in the list
        /// </summary>
        public void MoveFirstUnselected()
        {
            // Moves this element's tile among its sibling PipetteControlView controls so that it
            // sits just before the first disconnected tile other than itself. Without a parent
            // there is nothing to reorder.
            if (NavigationControl.Parent == null)
            {
                return;
            }
            // Records whether the scan has passed this element's own control. Once it has, moving
            // this control out of its old slot shifts later indices down by one, which is why the
            // index is decremented. Example: with [self, B connected, C disconnected], C is found
            // at 2, i becomes 1, and the order becomes [B, self, C].
            bool currentReached = false;
            for (int i = 0; i < NavigationControl.Parent.Controls.Count; i++)
            {
                var pipetteControlView = NavigationControl.Parent.Controls[i] as PipetteControlView;
                if (pipetteControlView == null)
                {
                    continue;
                }
                if (pipetteControlView == NavigationControl)
                {
                    currentReached = true;
                    continue;
                }
                // Connected tiles are skipped, so the target is the first disconnected tile.
                // Example: with [A connected, B disconnected, self], B is found at 1 before self
                // is reached, and self moves to index 1, giving [A, self, B].
                if (pipetteControlView.PipettorElement.IsConnected)
                {
                    continue;
                }

                if (currentReached)
                {
                    i--;
                }
                // Clamps the target index so SetChildIndex never gets a negative position.
                if (i < 0)
                {
                    i = 0;
                }
                NavigationControl.Parent.Controls.SetChildIndex(NavigationControl, i);
                // Stops after the first move. If no disconnected sibling exists, the order is
                // unchanged.
                break;
            }
        }

        /// <summary>
        /// Move Pipettor to the top of the list
        /// </summary>
        public void MoveTop()
        {
            if (NavigationControl.Parent == null)
            {
                return;
            }

            // With no sibling there is nothing to move, so the call returns early.
            if (NavigationControl.Parent.Controls.Count <= 1)
            {
                return;
            }

            NavigationControl.Parent.Controls.SetChildIndex(NavigationControl, 0);
        }

        /// <summary>
        /// Move Pipettor to the bottom of the list
        /// </summary>
        public void MoveBottom()
        {
            if (NavigationControl.Parent == null)
            {
                return;
            }

            if (NavigationControl.Parent.Controls.Count <= 1)
            {
                return;
            }

            // Count - 1 is the last position, so the tile becomes the last control in the parent.
            NavigationControl.Parent.Controls.SetChildIndex(NavigationControl, NavigationControl.Parent.Controls.Count - 1);
        }

        /// <summary>
        /// Removes this pipettor element and the associated control from the form
        /// Removes the pipette and the associated customprograms from the database.
        /// </summary>
        public void Remove()
        {
            // A connected device first has its interface queue cleared and is disconnected, so no
            // queued command for this pipette is left when the pipette is deleted.
            if (HardwareInterface != null)
            {
                HardwareInterface.Clear();
                Disconnect();
            }

            // The database entry and the main view model entry are removed before the tile. The
            // status message still reads Pipettor.Owner from the object in memory.
            Context.DatabaseManager.Delete(Pipettor);
            MainViewModel.Pipettors.Remove(this);

            if (NavigationControl.Parent != null)
            {
                NavigationControl.Parent.Controls.Remove(NavigationControl);
            }

            MainViewModel.StatusText = string.Format(Context.LanguageManager[LANGUAGE.TEXT.TEXT_Device0Removed], Pipettor.Owner);
        }

        /// <summary>
        /// The command can be used for ToolStripButton, Bar Buttons, ..
        /// </summary>
        public DevComponents.DotNetBar.Command RemoveCommand
        {
            // Created once on first access, with the handler attached once, so every consumer
            // shares the same command instance.
            get
            {
                if (_removeCommand == null)
                {
                    _removeCommand = new DevComponents.DotNetBar.Command();
                    _removeCommand.Executed += OnRemoveCommandExecuted;
                }
                return _removeCommand;
            }
        }

        /// <summary>
        /// Event is fired when the removecommand is executed.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Contains event data</param>
        private void OnRemoveCommandExecuted(object sender, System.EventArgs e)
        {
            // Removal stops if the workspace refuses to be left (CanDeactivate returns false), and
            // again if the user answers No in the confirmation.
            if (!WorkspaceViewModel.CanDeactivate())
            {
                return;
            }

            if (Context.Show(string.Format(LanguageManager[LANGUAGE.TEXT.TEXT_RemoveDevice0FromThe1Database], Pipettor.Owner, ApplicationController.ApplicationName), ApplicationController.ApplicationName, MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            Remove();
        }

        /// <summary>
        /// The command can be used for ToolStripButton, Bar Buttons, ..
        /// </summary>
        public DevComponents.DotNetBar.Command DisconnectCommand
        {
            get
            {
                if (_disconnectCommand == null)
                {
                    _disconnectCommand = new DevComponents.DotNetBar.Command();
                    _disconnectCommand.Executed += OnDisconnectCommandExecuted;
                }
                return _disconnectCommand;
            }
        }

        /// <summary>
        /// Event is fired when the disconnectcommand is executed.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Contains event data</param>
        private void OnDisconnectCommandExecuted(object sender, System.EventArgs e)
        {
            // Three checks in order: nothing happens when already disconnected, then the workspace
            // may refuse, then the user must confirm.
            if (!IsConnected)
            {
                return;
            }

            if (!WorkspaceViewModel.CanDeactivate())
            {
                return;
            }

            if (Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_TheDeviceWillBeDisconnectedContinue], ApplicationController.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            Disconnect();
        }

        #region CompatibilityHelperGartatec
        /// <summary>
        /// Created on first access and reused, so the MessageShown flag set in
        /// OnHardwareInterfaceChanging persists across connections.
        /// </summary>
        private CompatibilityHelperGartatec CompatibilityHelperGartatec => _compatibilityHelperGartatec ??
                                                               (_compatibilityHelperGartatec =
                                                                   new CompatibilityHelperGartatec(Context, this));

        #endregion

        #region IsCompatible

        /// <summary>
        /// Set on connect from the helper's check of the version the device requires.
        /// </summary>
        public bool IsGartatecCompatible
        {
            get
            {
                return _isGartatecCompatible;
            }
            set
            {
                if (_isGartatecCompatible == value)
                {
                    return;
                }

                _isGartatecCompatible = value;
                RaisePropertyChanged("IsGartatecCompatible");
            }
        }

        /// <summary>
        /// Set on connect from the plugin's compatibility helper. It is false when the plugin has
        /// none.
        /// </summary>
        public bool IsPipetteCompatible
        {
            get
            {
                return _isPipetteCompatible;
            }
            set
            {
                if (_isPipetteCompatible == value)
                {
                    return;
                }

                _isPipetteCompatible = value;
                RaisePropertyChanged("IsPipetteCompatible");
            }
        }

        /// <summary>
        /// Both flags must be true. OnReadVersionCommandCompleted uses this to decide whether the
        /// plugin's initial communication runs.
        /// </summary>
        public bool IsCompatible()
        {
            return IsGartatecCompatible && IsPipetteCompatible;
        }

        /// <summary>
        /// Checks whether the pipette type has the given firmware identifier
        /// </summary>
        /// <param name="firmwareId">The pipette device identifier to check the compatibility for</param>
        public bool IsCompatible(int firmwareId)
        {
            // Compares against the stored pipette type, not the connected interface. For example,
            // the call returns true for 5 only when Pipettor.Type.FirmwareId is 5.
            return Pipettor.Type.FirmwareId == firmwareId;
        }

        #endregion

        #region IsConnected

        /// <summary>
        /// Connected means only that an interface is assigned. Disconnect clears the interface
        /// before the disconnect command is sent, so this turns false immediately.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return HardwareInterface != null;
            }
        }

        #endregion

        #region ToolTipTextDisconnect

        public string ToolTipTextDisconnect
        {
            get
            {
                return _toolTipTextDisconnect;
            }

            set
            {
                if (_toolTipTextDisconnect == value)
                {
                    return;
                }

                _toolTipTextDisconnect = value;
                RaisePropertyChanged("ToolTipTextDisconnect");
            }
        }

        #endregion

        #region ToolTipTextRemove

        public string ToolTipTextRemove
        {
            get
            {
                return _toolTipTextRemove;
            }

            set
            {
                if (_toolTipTextRemove == value)
                {
                    return;
                }

                _toolTipTextRemove = value;
                RaisePropertyChanged("ToolTipTextRemove");
            }
        }

        #endregion

        #region ToolTipTextShowMenu

        public string ToolTipTextShowMenu
        {
            get
            {
                return _toolTipTextShowMenu;
            }

            set
            {
                if (_toolTipTextShowMenu == value)
                {
                    return;
                }

                _toolTipTextShowMenu = value;
                RaisePropertyChanged("ToolTipTextShowMenu");
            }
        }

        #endregion

        #region GenerationDescription

        /// <summary>
        /// This and the other plugin forwarders below, apart from DeviceDescription, read the
        /// plugin directly, so they are valid only after Initialize has created it.
        /// </summary>
        public string GenerationDescription
        {
            get
            {
                return _pipetteTypePlugin.GenerationDescription;
            }
        }

        #endregion

        #region DeviceDescription

        public string DeviceDescription
        {
            get
            {
                // Null while the plugin is being made: under Mono the tile's binding reads this
                // then already (a control without a parent has its own binding context there).
                if (_pipetteTypePlugin?.DeviceDescription != null)
                {
                    return _pipetteTypePlugin.DeviceDescription;
                }
                return "";
            }
        }

        #endregion

        #region VolumeDescription

        public string VolumeDescription
        {
            get
            {
                return _pipetteTypePlugin.VolumeDescription;
            }
        }

        #endregion

        #region ConnectionOverASSIST
        /// <summary>
        /// Read from the plugin. SlewingModeEnabled throws on any write while this is false.
        /// </summary>
        public bool IsConnectedOverAssist
        {
            get
            {
                return _pipetteTypePlugin.IsConnectedOverAssist;
            }
        }
        #endregion

        #region PipettePlugin
        /// <summary>
        /// Gives code in the same assembly the plugin. OnHardwareInterfaceChanged uses it for the
        /// compatibility helper and the vision check.
        /// </summary>
        internal PipetteTypePlugin PipettePlugin
        {
            get
            {
                return _pipetteTypePlugin;
            }
        }
        #endregion

        #region ChannelsDescription

        public string ChannelsDescription
        {
            get
            {
                return _pipetteTypePlugin.ChannelsDescription;
            }
        }
        #endregion

        #region VolumeColors

        /// <summary>
        /// Compared by reference, so only assigning a new list raises a change. Changing the
        /// current list in place raises nothing.
        /// </summary>
        public List<Color> VolumeColors
        {
            get
            {
                return _volumeColors;
            }

            set
            {

                if (_volumeColors == value)
                {
                    return;
                }

                _volumeColors = value;
                RaisePropertyChanged("VolumeColors");
            }
        }

        #endregion

        #region InterfaceDescription

        /// <summary>
        /// Holds the port name, possibly with an ASSIST suffix. It is set on connect and emptied on
        /// disconnect. OnCommandCompleted copies it into its error dialog text.
        /// </summary>
        public string InterfaceDescription
        {
            get
            {
                return _interfaceDescription;
            }

            set
            {

                if (_interfaceDescription == value)
                {
                    return;
                }

                _interfaceDescription = value;
                RaisePropertyChanged("InterfaceDescription");
            }
        }

        #endregion

        #region IsWirelessConnected

        /// <summary>
        /// Mirrors HardwareInterface.IsPortWireless on connect and is reset to false on disconnect.
        /// </summary>
        public bool IsWirelessConnected
        {
            get
            {
                return _isWirelessConnected;
            }
            set
            {

                if (_isWirelessConnected == value)
                {
                    return;
                }

                _isWirelessConnected = value;
                RaisePropertyChanged("IsWirelessConnected");
            }
        }

        #endregion

        #region ReadOnly

        /// <summary>
        /// Starts true because an element starts without an interface. OnHardwareInterfaceChanged
        /// sets it to whether no interface is assigned.
        /// </summary>
        private bool _readOnly = true;
        /// <summary>
        /// Shows whether the pipettor is readonly (not connected)
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return _readOnly;
            }
            private set
            {
                if (_readOnly == value)
                {
                    return;
                }

                _readOnly = value;
                RaisePropertyChanged("ReadOnly");
            }
        }

        #endregion

        #region ConnectionStateImage

        /// <summary>
        /// Starts with the not-connected image. OnHardwareInterfaceChanged swaps it on every
        /// interface change.
        /// </summary>
        private Image _connectionStateImage = Images.Resources.NotConnected;

        public Image ConnectionStateImage
        {
            get
            {
                return _connectionStateImage;
            }
            set
            {
                if (_connectionStateImage == value)
                {
                    return;
                }

                _connectionStateImage = value;
                RaisePropertyChanged("ConnectionStateImage");
            }
        }

        #endregion

        /// <summary>
        /// Unlike the other setters, this one raises a notification even when the value is
        /// unchanged. It is set from the plugin's version string in Initialize and after a version
        /// read.
        /// </summary>
        public string Version
        {
            get
            {
                return _version;
            }
            protected set
            {
                _version = value;
                RaisePropertyChanged("Version");
            }
        }

        #region StartupPictures

        #region Custom1ImageHasChanged

        /// <summary>
        /// Marks picture 1 as edited since it was last read, so WriteStartupPictures knows to send
        /// it.
        /// </summary>
        public bool Custom1ImageHasChanged
        {
            get
            {
                return _custom1ImageHasChanged;
            }
            set
            {
                if (_custom1ImageHasChanged == value)
                {
                    return;
                }

                _custom1ImageHasChanged = value;
                RaisePropertyChanged("Custom1ImageHasChanged");
            }
        }

        #endregion

        #region Custom1Image

        /// <summary>
        /// Assigning a different image marks it as changed, so an edit in the view is picked up by
        /// WriteStartupPictures. Code that loads the image from the device, or clears it on
        /// disconnect, resets the flag right after the assignment.
        /// </summary>
        public Image Custom1Image
        {
            get
            {
                return _custom1Image;
            }

            set
            {
                if (_custom1Image == value)
                {
                    return;
                }

                _custom1Image = value;
                Custom1ImageHasChanged = true;
                RaisePropertyChanged("Custom1Image");
            }
        }

        #endregion

        #region Custom2ImageHasChanged

        public bool Custom2ImageHasChanged
        {
            get
            {
                return _custom2ImageHasChanged;
            }
            set
            {
                if (_custom2ImageHasChanged == value)
                {
                    return;
                }

                _custom2ImageHasChanged = value;
                RaisePropertyChanged("Custom2ImageHasChanged");
            }
        }

        #endregion

        #region Custom2Image

        /// <summary>
        /// Works like Custom1Image, for the second startup picture and its own change flag.
        /// </summary>
        public Image Custom2Image
        {
            get
            {
                return _custom2Image;
            }
            set
            {
                if (_custom2Image == value)
                {
                    return;
                }

                _custom2Image = value;
                Custom2ImageHasChanged = true;
                RaisePropertyChanged("Custom2Image");
            }
        }

        #endregion

        #endregion

        #region ServiceHistoryLoaded

        /// <summary>
        /// Internal setter. It is set after a service history read completes and reset on
        /// disconnect.
        /// </summary>
        public bool ServiceHistoryLoaded
        {
            get
            {
                return _serviceHistoryLoaded;
            }

            internal set
            {
                if (_serviceHistoryLoaded == value)
                {
                    return;
                }

                _serviceHistoryLoaded = value;
                RaisePropertyChanged("ServiceHistoryLoaded");
            }
        }

        #endregion

        #region CustomProgramsLoaded

        /// <summary>
        /// Set false when a program read starts and true when a plain program read returns a
        /// result. ASSIST reads report through AssistCustomProgramsLoaded instead.
        /// </summary>
        public bool CustomProgramsLoaded
        {
            get
            {
                return _customProgramsLoaded;
            }

            protected set
            {
                if (_customProgramsLoaded == value)
                {
                    return;
                }

                _customProgramsLoaded = value;
                RaisePropertyChanged("CustomProgramsLoaded");
            }
        }

        #endregion

        #region AssistCustomProgramsLoaded

        public bool AssistCustomProgramsLoaded
        {
            get
            {
                return _assistCustomProgramsLoaded;
            }

            set
            {
                if (_assistCustomProgramsLoaded == value)
                {
                    return;
                }

                _assistCustomProgramsLoaded = value;
                RaisePropertyChanged("AssistCustomProgramsLoaded");
            }
        }

        #endregion

        #region IsWorkflowRunning

        /// <summary>
        /// Used by the firmware upgrade workflows. Setting it true mirrors the flag to the main
        /// view model, detaches OnCommandCompleted so workflow commands neither change tracking nor
        /// show its error dialog, and locks IsBusy. Setting it false reattaches the handler and
        /// recomputes IsBusy from the interface state.
        /// </summary>
        public bool IsWorkflowRunning
        {
            get
            {
                return _isWorkflowRunning;
            }

            set
            {
                if (_isWorkflowRunning == value)
                {
                    return;
                }

                _isWorkflowRunning = value;
                // Send waits until the GUI thread has applied the flag, so the main view model
                // already reflects the workflow when this setter goes on.
                Context.GuiSyncContext.Send(state =>
                {
                    MainViewModel.IsFirmwareUpgradeRunning = _isWorkflowRunning;
                }, null);

                if (_isWorkflowRunning)
                {
                    if (HardwareInterface != null)
                    {
                        HardwareInterface.CommandCompleted -= OnCommandCompleted;
                    }
                    LockBusyState();
                }
                else
                {
                    // OnFirmwareUpgradeFinished clears the flag while the interface is still
                    // assigned, so the handler is reattached here. The Disconnect that follows
                    // detaches it again in OnHardwareInterfaceChanging.
                    if (HardwareInterface != null)
                    {
                        HardwareInterface.CommandCompleted += OnCommandCompleted;
                    }
                    UnlockBusyState();
                }

                RaisePropertyChanged("IsWorkflowRunning");
            }
        }

        #endregion

        #region SlewingModeEnabled

        public bool SlewingModeEnabled
        {
            get
            {
                return _slewingModeEnabled;
            }

            set
            {
                // Throws before the equality check, so even assigning the current value fails on a
                // pipette that is not connected over ASSIST.
                if (!_pipetteTypePlugin.IsConnectedOverAssist)
                {
                    throw new NotSupportedException("Current pipette does not support 'Slewing Mode'!");
                }

                if (_slewingModeEnabled == value)
                {
                    return;
                }

                _slewingModeEnabled = value;
                // Sent straight to the interface rather than through Add, so this command is not
                // tracked and does not affect IsBusy.
                HardwareInterface.Add(new CommandSetSlewingMode(_slewingModeEnabled));
                RaisePropertyChanged("SlewingModeEnabled");
            }
        }

        #endregion

        /// <summary>
        /// Disconnects from the pipette and resets the element after disconnect event has been sent to pipette
        /// </summary>
        public void Disconnect()
        {
            // Does nothing when already disconnected.
            if (!IsConnected)
            {
                return;
            }

            // The interface is kept in a local because the next line clears the property. Clearing
            // runs the changing and changed handlers and resets the element, and the disconnect
            // command then goes out on the saved reference. OnCommandCompleted is already detached
            // by then, so it does not see that command.
            IInterface hardwareInterface = HardwareInterface;

            HardwareInterface = null;
            hardwareInterface.Add(new Command(Command.CommandType.Disconnect));

        }

        /// <summary>
        /// Read the current pipette owner
        /// </summary>
        /// <param name="readOwnerCompletedAction">Action called with the owner that was read</param>
        public void ReadOwner(Action<string> readOwnerCompletedAction)
        {
            // The callback is stored in a single field. A second call before the first completes
            // replaces it, and both completions then invoke the newer callback.
            ReadOwnerCompletedAction = readOwnerCompletedAction;
            Command command = new Command(Command.CommandType.ReadOwner)
            {
                CommandCompletedHandler = OnReadOwnerCommandCompleted
            };
            // Add drops the command when no interface is assigned, and then the callback never
            // runs.
            Add(command);
        }

        #region Action
        /// <summary>
        /// Action to be called after reading the Pipette Owner
        /// </summary>
        private Action<string> ReadOwnerCompletedAction;
        #endregion

        /// <summary>
        /// Event is called at command completion to read out the pipette owner
        /// </summary>
        /// <param name="command">The read owner command object</param>
        private void OnReadOwnerCommandCompleted(Command command)
        {
            // A null or non-string result becomes an empty string. Both the owner assignment and
            // the callback run on the GUI thread, and Send waits for them before the handler
            // returns.
            string result = command.Result as string;
            var readOwner = result != null ? result : string.Empty;
            Context.GuiSyncContext.Send(state =>
            {
                Pipettor.Owner = (string)state;
                ReadOwnerCompletedAction?.Invoke(readOwner);
            }, readOwner);
        }

        /// <summary>
        /// Saves the owner name in pipette
        /// </summary>
        /// <param name="value">The new Pipette Owner</param>
        public void SaveOwnerName(string value)
        {
            // Writes only to the device. Pipettor.Owner is not changed here; it is updated on the
            // next owner read or connect.
            Command command = new CommandWriteOwner(value);
            Add(command);
        }

        /// <summary>
        /// Read the service history from the pipette
        /// </summary>
        public void ReadServiceHistory()
        {
            // Clears the list in memory on the GUI thread and deletes the stored entries before
            // reading, so afterwards both hold only what the device returns. The ?. skips the
            // clear when ServiceHistory is null.
            Context.GuiSyncContext.Send(a => Pipettor.ServiceHistory?.Clear(), null);

            Context.DatabaseManager.DeleteServiceHistory(Pipettor);

            Command command = new CommandReadServiceHistory(Pipettor)
            {
                ProgressChangedHandler = OnProgressChanged,
                CommandCompletedHandler = OnReadServiceHistoryCommandCompleted
            };
            Add(command);
        }

        /// <summary>
        /// Event is called after executing the read command for the service history list
        /// </summary>
        /// <param name="command">The service history command object</param>
        private void OnReadServiceHistoryCommandCompleted(Command command)
        {
            // A result that is not a List<ServiceHistoryEntry> leaves ServiceHistoryLoaded
            // unchanged. Otherwise each entry is added on the GUI thread in the device's order,
            // and the loaded flag is set last.
            var serviceHistory = command.Result as List<ServiceHistoryEntry>;
            if (serviceHistory == null)
            {
                return;
            }
            foreach (ServiceHistoryEntry serviceHistoryEntry in serviceHistory)
            {
                Context.GuiSyncContext.Send(state => Pipettor.ServiceHistory.Add((ServiceHistoryEntry) state),
                                            serviceHistoryEntry);
            }
            Context.GuiSyncContext.Send(state => ServiceHistoryLoaded = true, null);
        }

        /// <summary>
        /// Write service history to the pipette
        /// </summary>
        public void WriteServiceHistory()
        {
            // Walks the list from the end, so new entries are queued from the highest index down.
            // Each entry with NewEntry set is queued for writing, has its flag cleared on the GUI
            // thread and is persisted to the database immediately, without waiting for the device
            // write to finish.
            for (int i = Pipettor.ServiceHistory.Count - 1; i >= 0; i--)
            {
                if (!Pipettor.ServiceHistory[i].NewEntry)
                {  // only write new entries
                    continue;
                }

                Command command = new CommandWriteServiceHistoryEntry(Pipettor.ServiceHistory[i], Pipettor);
                Add(command);
                Context.GuiSyncContext.Send(state => ((ServiceHistoryEntry) state).NewEntry = false,
                                            Pipettor.ServiceHistory[i]);
                Context.DatabaseManager.Persist(Pipettor.ServiceHistory[i], Pipettor);
            }
        }

        /// <summary>
        /// Read the startup picture for the pipette
        /// </summary>
        public void ReadStartupPictures()
        {
            // Queues picture 1, then picture 2. Both completions go to one handler, which tells
            // them apart by PictureId.
            ReadStartupPicture1();
            ReadStartupPicture2();
        }

        /// <summary>
        /// Read startup picture 1
        /// </summary>
        private void ReadStartupPicture1()
        {
            Command command = new CommandReadStartupPicture(1)
            {
                ProgressChangedHandler = OnProgressChanged,
                CommandCompletedHandler = OnReadStartupScreenPictureCommandCompleted
            };
            Add(command);
        }

        /// <summary>
        /// Read startup picture 2
        /// </summary>
        private void ReadStartupPicture2()
        {
            Command command = new CommandReadStartupPicture(2)
            {
                ProgressChangedHandler = OnProgressChanged,
                CommandCompletedHandler = OnReadStartupScreenPictureCommandCompleted
            };
            Add(command);
        }

        /// <summary>
        /// Called after reading the startup pictures from the pipette
        /// </summary>
        /// <param name="command">The read startup picture command</param>
        private void OnReadStartupScreenPictureCommandCompleted(Command command)
        {
            // On any other failure the exception stays unhandled and is left for
            // OnCommandCompleted to report, and the images are not touched.
            if (command.State != Command.CommandState.Success)
            {
                RS232Exception rs232Exception = command.Exception.InnerException as RS232Exception;
                // Error code 106 (startup screen not available) on a picture read is marked handled
                // and produces no dialog. The images stay unchanged.
                if (rs232Exception != null && rs232Exception.ErrorCode == (int)Command.ResponseTypes.StartupScreenNotAvailable)
                {
                    command.Exception.Handled = true;
                    return;
                }
                return;
            }

            // Ignores any command that is not a picture read.
            if (!(command is CommandReadStartupPicture readStartupScreenCommand))
            {
                return;
            }

            Context.GuiSyncContext.Send(state =>
            {
                // Any PictureId other than 1 goes to picture 2. Each flag is reset after its image
                // is assigned, because the image setter has just set it to true, and an image read
                // from the device is not an edit.
                if (readStartupScreenCommand.PictureId == 1)
                {
                    Custom1Image = command.Result as Image;
                    Custom1ImageHasChanged = false;
                    return;
                }
                Custom2Image = command.Result as Image;
                Custom2ImageHasChanged = false;
            }, null);
        }

        /// <summary>
        /// Write the startup pictures to the pipette
        /// </summary>
        public void WriteStartupPictures()
        {
            // Only pictures marked as edited are written. The flags are not cleared here, so a
            // second call writes the same pictures again.
            if (Custom1ImageHasChanged)
            {
                WriteStartupPicture1();
            }
            if (Custom2ImageHasChanged)
            {
                WriteStartupPicture2();
            }
        }

        /// <summary>
        /// Write startup picture 1
        /// </summary>
        private void WriteStartupPicture1()
        {
            // Write commands have no completion handler of their own. A failure reaches
            // OnCommandCompleted as an unhandled exception.
            Command command = new CommandWriteStartupPicture(1, Custom1Image)
            {
                ProgressChangedHandler = OnProgressChanged
            };
            Add(command);
        }

        /// <summary>
        /// Write startup picture 2
        /// </summary>
        private void WriteStartupPicture2()
        {
            Command command = new CommandWriteStartupPicture(2, Custom2Image)
            {
                ProgressChangedHandler = OnProgressChanged
            };
            Add(command);
        }

        /// <summary>
        /// Write the custom programs to the pipette
        /// </summary>
        public void WriteCustomPrograms()
        {
            // Programs are split into three groups: ASSIST, ASSIST PLUS, and pipette-only. Each
            // group is numbered separately, starting at 1.
            CustomProgramCollection assistCustomPrograms = new CustomProgramCollection(Pipettor);
            CustomProgramCollection assistPlusCustomPrograms = new CustomProgramCollection(Pipettor);
            CustomProgramCollection pipetteCustomPrograms = new CustomProgramCollection(Pipettor);

            foreach (CustomProgram customProgram in Pipettor.CustomPrograms)
            {
                // A program marked as ASSIST whose AssistVersion is neither Standard nor Plus
                // falls through to the pipette-only group.
                if (customProgram.IsAssistCustomProgram &&
                    customProgram.AssistVersion == CustomProgramAssistVersion.Standard)
                {
                    assistCustomPrograms.Add(customProgram);
                    continue;
                }

                if (customProgram.IsAssistCustomProgram &&
                    customProgram.AssistVersion == CustomProgramAssistVersion.Plus)
                {
                    assistPlusCustomPrograms.Add(customProgram);
                    continue;
                }

                pipetteCustomPrograms.Add(customProgram);
            }

            // SortId is assigned on the programs themselves, so they keep these numbers after the
            // write. Example: programs P, A, Q, B, where A and B are ASSIST Standard, get P=1, Q=2
            // and A=1, B=2.
            for (var i = 0; i < pipetteCustomPrograms.Count; i++)
            {
                pipetteCustomPrograms[i].SortId = i + 1;
            }
            for (var i = 0; i < assistCustomPrograms.Count; i++)
            {
                assistCustomPrograms[i].SortId = i + 1;
            }
            for (var i = 0; i < assistPlusCustomPrograms.Count; i++)
            {
                assistPlusCustomPrograms[i].SortId = i + 1;
            }

            // The pipette-only set is queued every time, even when it is empty.
            Command command = new CommandWriteCustomPrograms(pipetteCustomPrograms, Pipettor, OnWriteCustomProgramComplete)
            {
                ProgressChangedHandler = OnProgressChanged
            };
            Add(command);

            // The ASSIST set is written only for multichannel types that are neither Voyager,
            // Viaflo96 nor Mini96.
            if (Pipettor.Type.MultiChannel && !Pipettor.Type.Voyager && !Pipettor.IsViaflo96 && !Pipettor.IsMini96)
            {
                Command commandAssist =
                    new CommandWriteAssistCustomPrograms(
                        assistCustomPrograms,
                        Pipettor,
                        CustomProgramAssistVersion.Standard,
                        OnWriteCustomProgramComplete)
                    {
                        ProgressChangedHandler = OnProgressChanged
                    };
                Add(commandAssist);
            }

            // The ASSIST PLUS set is written only for generation 3 multichannel or Voyager types that
            // are not Viaflo96 or Mini96.
            if (Pipettor.Type.MultiChannel || Pipettor.Type.Voyager)
            {
                if (Pipettor.Type.Generation == 3 && !Pipettor.IsViaflo96 && !Pipettor.IsMini96)
                {
                    Command commandAssist =
                        new CommandWriteAssistCustomPrograms(
                            assistPlusCustomPrograms,
                            Pipettor,
                            CustomProgramAssistVersion.Plus,
                            OnWriteCustomProgramComplete)
                        {
                            ProgressChangedHandler = OnProgressChanged
                        };
                    Add(commandAssist);
                }
            }

            // When all three groups are empty and IsMini96 is true, a delete of program 1 is
            // queued after the writes.
            if (!pipetteCustomPrograms.Any() && !assistCustomPrograms.Any() && !assistPlusCustomPrograms.Any() && Pipettor.IsMini96)
            {
                Command commandDelete = new CommandDeleteCustomProgram(1)
                {
                    ProgressChangedHandler = OnProgressChanged
                };
                Add(commandDelete);
            }

        }

        /// <summary>
        /// A failed write clears every tracked and queued command, so the remaining writes of this
        /// batch are dropped.
        /// </summary>
        void OnWriteCustomProgramComplete(Command command)
        {
            if (command.Exception != null)
            {
                Clear();
            }
        }

        /// <summary>
        /// Clears the list and resets CustomProgramsLoaded. Reads are then queued by type: a plain
        /// read for generation 2 or 3 types without IsMini96, Standard ASSIST reads for
        /// multichannel types that are neither IsViaflo96 nor IsMini96 (plus a Plus read at
        /// generation 3), a Plus read for generation 3 Voyager types, and a plain read for
        /// generation 3 Mini96. The completion handlers append results in the order the device
        /// answers.
        /// </summary>
        public void ReadCustomPrograms()
        {
            CustomProgramsLoaded = false;
            Context.GuiSyncContext.Send(state => CustomPrograms.Clear(), null);

            if (Pipettor.Type.Generation == 2 || Pipettor.Type.Generation == 3)
            {
                if (!Pipettor.IsMini96)
                {
                    var command = new CommandReadCustomPrograms(Pipettor)
                    {
                        ProgressChangedHandler = OnProgressChanged,
                        CommandCompletedHandler = OnReadCustomProgramCommandCompleted
                    };
                    Add(command);
                }
            }

            if (Pipettor.Type.Generation == 2 || Pipettor.Type.Generation == 3)
            {
                if (!Pipettor.IsViaflo96 && !Pipettor.IsMini96 && Pipettor.Type.MultiChannel)
                {
                    Context.GuiSyncContext.Send(state => CustomPrograms.Clear(), null);
                    var commandAssist =
                        new CommandReadAssistCustomPrograms(
                            Pipettor,
                            CustomProgramAssistVersion.Standard)
                        {
                            ProgressChangedHandler = OnProgressChanged,
                            CommandCompletedHandler = OnReadAssistCustomProgramCommandCompleted
                        };

                    Add(commandAssist);

                    if (Pipettor.Type.Generation == 3)
                    {
                        Context.GuiSyncContext.Send(state => CustomPrograms.Clear(), null);
                        var commandAssist2 =
                            new CommandReadAssistCustomPrograms(
                                Pipettor,
                                CustomProgramAssistVersion.Plus)
                            {
                                ProgressChangedHandler = OnProgressChanged,
                                CommandCompletedHandler = OnReadAssistCustomProgramCommandCompleted
                            };

                        Add(commandAssist2);
                    }
                }
            }

            if (Pipettor.Type.Generation == 3 && Pipettor.Type.Voyager == true)
            {
                Context.GuiSyncContext.Send(state => CustomPrograms.Clear(), null);
                var commandAssist2 =
                    new CommandReadAssistCustomPrograms(
                        Pipettor,
                        CustomProgramAssistVersion.Plus)
                    {
                        ProgressChangedHandler = OnProgressChanged,
                        CommandCompletedHandler = OnReadAssistCustomProgramCommandCompleted
                    };

                Add(commandAssist2);
            }

            // The first plain read excludes IsMini96, so a generation 3 Mini96 type gets its plain
            // read only here.
            if (Pipettor.Type.Generation == 3 && Pipettor.Type.PipetteId == PipetteId.Mini96)
            {
                Context.GuiSyncContext.Send(state => CustomPrograms.Clear(), null);
                var command = new CommandReadCustomPrograms(Pipettor)
                {
                    ProgressChangedHandler = OnProgressChanged,
                    CommandCompletedHandler = OnReadCustomProgramCommandCompleted
                };
                Add(command);
            }
        }

        /// <summary>
        /// A null result leaves CustomProgramsLoaded false. Programs are appended rather than
        /// replacing the list, because the plain and ASSIST reads all feed the same CustomPrograms
        /// collection.
        /// </summary>
        void OnReadCustomProgramCommandCompleted(Command command)
        {
            if (command.Result == null)
            {
                return;
            }

            Context.GuiSyncContext.Send(state =>
            {
                CustomPrograms.AddRange((IEnumerable<CustomProgram>)state);
                CustomProgramsLoaded = true;
            }, command.Result);
        }

        /// <summary>
        /// Same as the plain handler, but it sets AssistCustomProgramsLoaded. Standard and Plus
        /// results are both appended to the shared list.
        /// </summary>
        void OnReadAssistCustomProgramCommandCompleted(Command command)
        {
            if (command.Result == null)
            {
                return;
            }

            Context.GuiSyncContext.Send(state =>
            {
                CustomPrograms.AddRange((IEnumerable<CustomProgram>)state);
                AssistCustomProgramsLoaded = true;
            }, command.Result);
        }

        public event EventHandler<AssistPlusPositionChangedEventArgs> AssistPlusPositionChanged;

        /// <summary>
        /// Raised synchronously on the GUI thread, so subscribers may touch controls. The polling
        /// thread waits until they return.
        /// </summary>
        protected virtual void OnAssistPlusPositionChanged(AssistPlusPositionChangedEventArgs e)
        {
            Context.GuiSyncContext.Send(a =>
            {
                if (AssistPlusPositionChanged != null)
                {
                    AssistPlusPositionChanged(this, e);
                }
            }, null);
        }

        // -----------------------------------
        // YPositionChangedEventEnabled
        private bool _YpositionChangedEventEnabled;
        /// <summary>
        /// Counts successful polls in the loop. After 10 of them, one Connect command replaces the
        /// next position query; its completion starts polling again and the count begins anew.
        /// </summary>
        private int _ActualYPositionCounter;
        /// <summary>
        /// The last reported position. Null means the next reading is reported unconditionally.
        /// </summary>
        private AssistPlusPosition _lastAssistPlusPosition;

        /// <summary>
        /// Turning this on starts the polling loop with one position query, which requires an
        /// assigned interface. Turning it off clears the last position, so the next start reports
        /// its first reading. The loop itself stops at its next completion, which checks this flag.
        /// </summary>
        public bool YPositionChangedEventEnabled
        {
            get
            {
                return _YpositionChangedEventEnabled;
            }
            set
            {
                if (_YpositionChangedEventEnabled == value)
                {
                    return;
                }

                _YpositionChangedEventEnabled = value;
                if (_YpositionChangedEventEnabled)
                {
                    EnqueueGetActualYPositionCommand();
                }
                else
                {
                    _lastAssistPlusPosition = null;
                }
                RaisePropertyChanged("EnableYPositionChangedEvent");
            }
        }


        /// <summary>
        /// Uses HardwareInterface.Add directly, so polling commands are not tracked and do not keep
        /// IsBusy true.
        /// </summary>
        private void EnqueueGetActualYPositionCommand()
        {
            Command command = new CommandGetActualYPosition(Pipettor)
            {
                CommandCompletedHandler = OnGetActualYPositionCommandCompleted
            };
            HardwareInterface.Add(command);
        }
        /// <summary>
        /// Puts a Connect command into the loop. Its completion either queues the next position
        /// query or disconnects.
        /// </summary>
        private void ForceGetYPositionInfoCommand()
        {
            Command command = new Command(Command.CommandType.Connect)
            {
                CommandCompletedHandler = onForcedGetYPositionInfoCommandCompleted
            };
            HardwareInterface.Add(command);
        }
        /// <summary>
        /// A successful Connect resumes polling only if an interface is still assigned. A failed
        /// one ends the loop without disconnecting.
        /// </summary>
        private void onForcedGetYPositionInfoCommandCompleted(Command cmd)
        {
            if (cmd.State == Command.CommandState.Success)
            {
                if (HardwareInterface != null)
                {
                    EnqueueGetActualYPositionCommand();
                }
                else
                {
                    Disconnect();
                }
            }
        }

        /// <summary>
        /// A failed query disconnects on the GUI thread and ends the loop.
        /// </summary>
        private void OnGetActualYPositionCommandCompleted(Command command)
        {
            if (command.State != Command.CommandState.Success)
            {
                Context.GuiSyncContext.Send(state => Disconnect(), null);
                return;
            }

            AssistPlusPosition actualPosition = (AssistPlusPosition)command.Result;

            // The first reading after a start, and any later reading not equal to the last one,
            // raise AssistPlusPositionChanged. A repeated reading raises nothing.
            if (_lastAssistPlusPosition == null)
            {
                _lastAssistPlusPosition = actualPosition;
                OnAssistPlusPositionChanged(new AssistPlusPositionChangedEventArgs(actualPosition));
            }
            else if (!actualPosition.Equals(_lastAssistPlusPosition))
            {
                _lastAssistPlusPosition = actualPosition;
                OnAssistPlusPositionChanged(new AssistPlusPositionChangedEventArgs(actualPosition));
            }

            // Polling continues only while enabled and while the reading's ErrorCode is 0. A
            // non-zero code clears the last position and ends the loop until ResetUncriticalError
            // restarts it. Example: counts 0 to 9 each sleep and queue the next query; at count 10
            // the counter resets and a Connect is sent instead.
            if ((YPositionChangedEventEnabled) && (actualPosition.ErrorCode == 0))
            {
                if (_ActualYPositionCounter >= 10)
                {
                    _ActualYPositionCounter = 0;
                    ForceGetYPositionInfoCommand();
                    return;
                }
                _ActualYPositionCounter += 1;
                // Blocks the completion thread for 500 ms, which sets the interval between polls.
                System.Threading.Thread.Sleep(500);
                // Checked again because the interface may have been cleared during the wait.
                if (HardwareInterface != null)
                {
                    EnqueueGetActualYPositionCommand();
                }
            }
            else
            {
                _lastAssistPlusPosition = null;
            }
        }

        // -----------------------------------

        public event EventHandler<Viaflo96PositionChangedEventArgs> PositionChanged;

        /// <summary>
        /// Same synchronous GUI-thread raise as OnAssistPlusPositionChanged, for Viaflo96Position
        /// readings.
        /// </summary>
        protected virtual void OnPositionChanged(Viaflo96PositionChangedEventArgs e)
        {
            Context.GuiSyncContext.Send(a =>
            {
                if (PositionChanged != null)
                {
                    PositionChanged(this, e);
                }
            }, null);
        }


        // -----------------------------------
        // PositionChangedEventEnabled
        private bool _positionChangedEventEnabled;
        /// <summary>
        /// Counts polls of this loop, as _ActualYPositionCounter does for the Y loop. The two loops
        /// keep separate counters and last positions, so both can run at once.
        /// </summary>
        private int _counter;
        private Viaflo96Position _lastPosition;

        /// <summary>
        /// Starts or stops the Viaflo96Position loop in the same way YPositionChangedEventEnabled
        /// does for the Y loop.
        /// </summary>
        public bool PositionChangedEventEnabled
        {
            get
            {
                return _positionChangedEventEnabled;
            }
            set
            {
                if (_positionChangedEventEnabled == value)
                {
                    return;
                }

                _positionChangedEventEnabled = value;
                if (_positionChangedEventEnabled)
                {
                    EnqueueGetActualPositionCommand();
                }
                else
                {
                    _lastPosition = null;
                }
                RaisePropertyChanged("EnablePositionChangedEvent");
            }
        }


        /// <summary>
        /// Sent directly to the interface, so the query is not tracked by IsBusy.
        /// </summary>
        private void EnqueueGetActualPositionCommand()
        {
            Command command = new CommandGetActualPosition(Pipettor)
            {
                CommandCompletedHandler = OnGetActualPositionCommandCompleted
            };
            HardwareInterface.Add(command);
        }
        private void ForceGetInfoCommand()
        {
            Command command = new Command(Command.CommandType.Connect)
            {
                CommandCompletedHandler = onForcedGetInfoCommandCompleted
            };
            HardwareInterface.Add(command);
        }
        /// <summary>
        /// Resumes polling after a successful Connect while an interface is assigned, and
        /// disconnects when none is left. A failed Connect ends the loop.
        /// </summary>
        private void onForcedGetInfoCommandCompleted(Command cmd)
        {
            if (cmd.State == Command.CommandState.Success)
            {
                if (HardwareInterface != null)
                {
                    EnqueueGetActualPositionCommand();
                } else {
                    Disconnect();
                }
            }
        }

        /// <summary>
        /// Same loop as OnGetActualYPositionCommandCompleted: failure disconnects, a changed or
        /// first reading raises PositionChanged, and polling goes on every 500 ms while enabled and
        /// ErrorCode is 0, with a Connect after every 10 polls.
        /// </summary>
        private void OnGetActualPositionCommandCompleted(Command command)
        {
            if (command.State != Command.CommandState.Success)
            {
                Context.GuiSyncContext.Send(state => Disconnect(), null);
                return;
            }

            Viaflo96Position actualPosition = (Viaflo96Position)command.Result;

            if (_lastPosition == null)
            {
                _lastPosition = actualPosition;
                OnPositionChanged(new Viaflo96PositionChangedEventArgs(actualPosition));
            }
            else if (!actualPosition.Equals(_lastPosition))
            {
                _lastPosition = actualPosition;
                OnPositionChanged(new Viaflo96PositionChangedEventArgs(actualPosition));
            }

            if ((PositionChangedEventEnabled) && (actualPosition.ErrorCode == 0))
            {
                if (_counter >= 10)
                {
                    _counter = 0;
                    ForceGetInfoCommand();
                    return;
                }
                _counter += 1;
                System.Threading.Thread.Sleep(500);
                if (HardwareInterface != null)
                {
                    EnqueueGetActualPositionCommand();
                }
            }
            else
            {
                _lastPosition = null;
            }
        }

        // -----------------------------------

        public void ResetUncriticalError(bool enableChangePositionEventAfterReset = false)
        {
            // Sent directly to the interface, outside tracking. Its completion restarts every
            // position loop whose flag is still on, because a non-zero ErrorCode ended that loop
            // while leaving the flag set.
            Command command = new Command(Command.CommandType.ResetUncriticalError)
            {
                CommandCompletedHandler = OnResetUncriticalCommandCompleted
            };
            HardwareInterface.Add(command);
        }

        private void OnResetUncriticalCommandCompleted(Command command)
        {
            if (PositionChangedEventEnabled)
            {
                // re-enable positionchangedevents that were disabled upon error
                EnqueueGetActualPositionCommand();
            }
            if (YPositionChangedEventEnabled)
            {
                // re-enable positionchangedevents that were disabled upon error
                EnqueueGetActualYPositionCommand();
            }
        }

        public event EventHandler FirmwareUpgradeCompleted;

        /// <summary>
        /// Invokes subscribers on the calling thread and always passes EventArgs.Empty, whatever
        /// argument it was given.
        /// </summary>
        protected virtual void OnFirmwareUpgradeCompleted(EventArgs e)
        {
            if (FirmwareUpgradeCompleted != null)
            {
                FirmwareUpgradeCompleted(this, EventArgs.Empty);
            }

        }

        /// <summary>
        /// Upgrade the firmware of the pipette control unit (motor controller)
        /// </summary>
        /// <param name="internalFileFullName">The full name of the firmware file which will be uploaded to the pipette.</param>
        /// <param name="externalFileFullName">The full name of the external firmware file which will be uploaded to the pipette.( this is required for MIDI devices when the upgrade is performed using the pipette control unit)</param>
        public void UpgradeControlUnitFirmware(string internalFileFullName, string externalFileFullName="")
        {
            // The workflow flag is set first, so IsBusy is locked and OnCommandCompleted detached
            // before any upgrade command runs.
            IsWorkflowRunning = true;

            // Viaflo96 types are upgraded by a manager that reports through events. Every other
            // type gets a single WriteInternalRom command with the internal file.
            if (Pipettor.Type.PipetteId == PipetteId.Viaflo96)
            {
                FirmwareUpgradeManagerControlUnitViaflo96 firmwareUpgradeManagerControlUnit =
                    new FirmwareUpgradeManagerControlUnitViaflo96(Pipettor, HardwareInterface, Context);
                firmwareUpgradeManagerControlUnit.ProgressChanged += OnProgressChanged;
                firmwareUpgradeManagerControlUnit.WorkflowCompleted += OnWorkflowCompleted;
                firmwareUpgradeManagerControlUnit.Start(new string[] {
                    internalFileFullName
                });
            }
            else
            {
                Command command = new
                    CommandFirmwareUpgrade(
                            Command.CommandType.WriteInternalRom,
                            internalFileFullName,
                            OnFirmwareUpgradeCommandCompleted,
                            false
                            )
                    {
                        ProgressChangedHandler = OnProgressChanged
                    };
                HardwareInterface.Add(command);
            }
        }

        /// <summary>
        /// On failure the user may retry: the same command is reset and queued again, and the
        /// workflow stays running. Cancel and success each report 100% with a result message and
        /// then finish the workflow, which disconnects the pipette.
        /// </summary>
        private void OnFirmwareUpgradeCommandCompleted(Command command)
        {
            if (command.State != Command.CommandState.Success)
            {
                if (Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_ErrorOccurredDuringTheFirmwareUpdate],
                                    ApplicationController.ApplicationName,
                                    MessageBoxButtons.RetryCancel,
                                    MessageBoxIcon.Error) == DialogResult.Retry)
                {
                    command.Reset();
                    HardwareInterface.Add(command);
                    return;
                }
                OnProgressChanged(new ProgressChangedEventArgs(100, LanguageManager[LANGUAGE.TEXT.TEXT_TheFirmwareUpdateCompletedNotSuccessfully]));
                OnFirmwareUpgradeFinished();
                return;
            }

            OnProgressChanged(new ProgressChangedEventArgs(100, LanguageManager[LANGUAGE.TEXT.TEXT_TheFirmwareUpdateCompletedSuccessfully]));
            OnFirmwareUpgradeFinished();
        }

        /// <summary>
        /// Upgrade the firmware of the pipette base unit (ASSIST / ASSIST PLUS devices)
        /// </summary>
        /// <param name="filename">The full name of the firmware file which will be uploaded to the pipette.</param>
        public void UpgradeBaseUnitFirmware(string filename)
        {
            // Throws before the workflow flag is set, so nothing is locked when the base unit is
            // unsupported.
            if (!_pipetteTypePlugin.SupportsBaseUnit)
            {
                throw new NotSupportedException("Base unit is not supported by the current pipette!");
            }

            IsWorkflowRunning = true;

            FirmwareUpgradeManagerBaseUnitViaflo96 firmwareUpgradeManagerBaseUnit =
                new FirmwareUpgradeManagerBaseUnitViaflo96(Pipettor, HardwareInterface, Context);
            firmwareUpgradeManagerBaseUnit.ProgressChanged += OnProgressChanged;
            firmwareUpgradeManagerBaseUnit.WorkflowCompleted += OnWorkflowCompleted;
            firmwareUpgradeManagerBaseUnit.Start(new string[] {
                filename
            });
        }

        private void OnWorkflowCompleted(object sender, EventArgs eventArgs)
        {
            // When the sender is a base unit manager, its handlers are detached from this element.
            // The workflow is finished for any sender.
            FirmwareUpgradeManagerBaseUnitViaflo96 firmwareUpgradeManagerBaseUnit = sender as FirmwareUpgradeManagerBaseUnitViaflo96;
            if (firmwareUpgradeManagerBaseUnit != null)
            {
                firmwareUpgradeManagerBaseUnit.ProgressChanged -= OnProgressChanged;
                firmwareUpgradeManagerBaseUnit.WorkflowCompleted -= OnWorkflowCompleted;
            }
            OnFirmwareUpgradeFinished();
        }

        /// <summary>
        /// Changes the controls to readonly and resets the Busy property
        /// </summary>
        protected virtual void OnFirmwareUpgradeFinished()
        {
            // The workflow flag is cleared first, which restores the handler and the busy state.
            // Disconnect runs next, so FirmwareUpgradeCompleted subscribers see the element
            // already disconnected.
            IsWorkflowRunning = false;
            Disconnect();
            OnFirmwareUpgradeCompleted(EventArgs.Empty);
        }

        /// <summary>
        /// Event is fired just before the hardware interface is replaced in the pipette element
        /// </summary>
        public event EventHandler HardwareInterfaceChanging;

        /// <summary>
        /// Event is raised when the hardware interface is just being replaced in the pipettor element
        /// </summary>
        protected virtual void OnHardwareInterfaceChanging()
        {
            // Runs while the old interface is still assigned. It detaches this element's handlers
            // from it and resets the helper's MessageShown flag before the next device is
            // attached.
            if (HardwareInterface != null)
            {
                CompatibilityHelperGartatec.MessageShown = false;
                HardwareInterface.Disconnected -= OnHardwareInterfaceDisconnected;
                HardwareInterface.CommandCompleted -= OnCommandCompleted;
            }
            EventHandler handler = HardwareInterfaceChanging;
            handler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Fired after the pipette was changed
        /// </summary>
        public event EventHandler HardwareInterfaceChanged;

        /// <summary>
        /// Handle the pipette changed event
        /// </summary>
        protected virtual void OnHardwareInterfaceChanged()
        {
            // Runs after the new value is stored, for both connect and disconnect. Subscribers to
            // HardwareInterfaceChanged are notified only after all the state below is updated.
            ReadOnly = HardwareInterface == null;
            ConnectionStateImage = IsConnected ? Images.Resources.Connected : Images.Resources.NotConnected;

            if (HardwareInterface != null)
            {
                HardwareInterface.Disconnected += OnHardwareInterfaceDisconnected;
                HardwareInterface.CommandCompleted += OnCommandCompleted;
                MainViewModel.StatusText = string.Format(Context.LanguageManager[LANGUAGE.TEXT.TEXT_Device0ConnectedOnInterface1], Pipettor.Owner, HardwareInterface.Port);

                // Reorders the tile among the disconnected tiles. The disconnect path below does
                // the same.
                MoveFirstUnselected();

                if (HardwareInterface.ModelNumber == PipetteModels.MODEL_VOYAGER_SC_20 || HardwareInterface.ModelNumber == PipetteModels.MODEL_VOYAGER_SC_125)
                {
                    // these models have pipette classes, but no device unique identifiers (all zero)
                    Pipettor.Type = Context.DatabaseManager.GetPipettorType(HardwareInterface.FirmwareId, HardwareInterface.ModelNumber);
                }
                else if (HardwareInterface.UniqueIdentifier != 0x00)
                {
                    // check for a device which supports device unique identifiers
                    Pipettor.Type = Context.DatabaseManager.GetPipettorType(HardwareInterface.FirmwareId, HardwareInterface.ModelNumber, (DeviceUniqueIdentifier)HardwareInterface.UniqueIdentifier);
                }
                else
                {
                    Pipettor.Type = Context.DatabaseManager.GetPipettorType(HardwareInterface.Volume, HardwareInterface.MultiChannel, HardwareInterface.Channels, HardwareInterface.FirmwareId, HardwareInterface.Voyager);
                }
                // Type is replaced first, so the tip type is set on the new type object.
                Pipettor.Owner = HardwareInterface.Owner;
                Pipettor.Type.Tips = (TipTypes)HardwareInterface.TipType;

                // The required version must be set before the check that uses it.
                CompatibilityHelperGartatec.SetRequiredVersion(HardwareInterface.RequiredGartatecVersion);
                IsGartatecCompatible = CompatibilityHelperGartatec.CheckGartatecCompatibility();

                var compatibilityHelper = PipettePlugin.CompatibilityHelper;
                // A plugin without a compatibility helper counts as incompatible.
                IsPipetteCompatible = compatibilityHelper?.CheckPipetteCompatibility() ?? false;

                PipetteTypePluginVision vision = PipettePlugin as PipetteTypePluginVision;

                if (vision is not null)
                {
                    vision.ResetIsCompatible();
                }

                InterfaceDescription = HardwareInterface.Port.ToString();

                // For a connection over ASSIST, AssistVersion 0 adds an ASSIST suffix and 1 an
                // ASSIST PLUS suffix. Any other version leaves the bare port name.
                if (HardwareInterface.IsConnectionOverASSIST > 0)
                {
                    if (HardwareInterface.AssistVersion == 0)
                    {
                        InterfaceDescription = HardwareInterface.Port.ToString() + " / ASSIST";
                    }
                    else if (HardwareInterface.AssistVersion == 1)
                    {
                        InterfaceDescription = HardwareInterface.Port.ToString() + " / ASSIST PLUS";
                    }
                }

                IsWirelessConnected = HardwareInterface.IsPortWireless;

                if (IsGartatecCompatible && IsPipetteCompatible) // do not work with the device if incompatible
                {
                    // Write protection and version are queued in that order. The version
                    // completion may then start the plugin's initial communication.
                    Command command = new Command(Command.CommandType.ReadWriteProtect,
                                                  OnReadWriteProtectionCommandCompleted);
                    Add(command);

                    Command versionCommand = new Command(Command.CommandType.ReadVersion,OnReadVersionCommandCompleted);
                    Add(versionCommand);
                }
            }
            else
            {
                // Resets everything loaded from the device so a later connection starts fresh. The
                // image flags are cleared after the images, because assigning null over an image
                // sets them to true.
                MainViewModel.StatusText = $"{Context.LanguageManager[LANGUAGE.TEXT.TEXT_DeviceDisconnected]} '{Pipettor.Owner}'";
                ServiceHistoryLoaded = false;
                CustomProgramsLoaded = false;
                MoveFirstUnselected();
                CustomPrograms.Clear();
                InterfaceDescription = string.Empty;
                IsWirelessConnected = false;
                Custom1Image = null;
                Custom1ImageHasChanged = false;
                Custom2Image = null;
                Custom2ImageHasChanged = false;
            }

            EventHandler eventHandler = HardwareInterfaceChanged;
            eventHandler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A failed version read leaves the previous versions and the version string in place.
        /// </summary>
        private void OnReadVersionCommandCompleted(Command command)
        {
            if (command.State != Command.CommandState.Success)
            {
                return;
            }

            Context.GuiSyncContext.Send(state =>
            {
                // versions[0] is the pipette version and versions[2] the base unit version, so the
                // result must hold at least three entries.
                System.Version[] versions = (System.Version[])((Command)state).Result;
                Pipettor.PipetteVersion = versions[0];
                Pipettor.BaseUnitVersion = versions[2];
                this.Version = _pipetteTypePlugin.GetVersionString();
                _pipetteTypePlugin.RefreshCompatibility();
            }, command);

            // Checked after Send returns, so the version string and RefreshCompatibility have
            // already been applied.
            if (IsCompatible())
            {
                _pipetteTypePlugin.ExecuteInitialCommunication();
            }
        }

        private void OnReadWriteProtectionCommandCompleted(Command cmd)
        {
            if (cmd.State != Command.CommandState.Success)
            {
                return;
            }

            // A failed read leaves the previous WriteProtected value.
            Pipettor.WriteProtected = (WriteProtect)cmd.Result;
        }

        #region HardwareInterface

        private IInterface _hardwareInterface;

        public IInterface HardwareInterface
        {
            get
            {
                return _hardwareInterface;
            }
            set
            {
                // Assigning the interface that is already set does nothing, so this setter does
                // not attach the handlers a second time.
                if (_hardwareInterface == value)
                {
                    return;
                }

                // The order matters: the changing step detaches from the old interface, the field
                // is swapped, and the changed step attaches to the new one and resets or loads
                // state.
                OnHardwareInterfaceChanging();
                _hardwareInterface = value;
                OnHardwareInterfaceChanged();
                RaisePropertyChanged("HardwareInterface");
            }
        }

        /// <summary>
        /// Event is fired when the hardware interface disconnects (e.g. the port is removed physically)
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="disconnectedEventArgs">Contains event data</param>
        private void OnHardwareInterfaceDisconnected(object sender, DisconnectedEventArgs disconnectedEventArgs)
        {
            // Disconnect events during busy work, meaning tracked commands or a locked workflow,
            // are ignored, and the interface stays assigned.
            if (IsBusy)
            {
                return;
            }
            Context.GuiSyncContext.Send(state =>
            {
                // Detaching here before the setter runs means the setter's own removal of the same
                // handler changes nothing.
                HardwareInterface.Disconnected -= OnHardwareInterfaceDisconnected;
                HardwareInterface = null;
            }, null);
        }

        #endregion

        #region HardwareInterfaceEvents

        /// <summary>
        /// Event is fired when the hardware interface has finished its processing
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Contains event data</param>
        private void OnCommandCompleted(object sender, CommandCompletedEventArgs e)
        {
            // Owner and interface description are captured before the GUI callback, because a
            // timeout there disconnects and empties InterfaceDescription.
            var deviceName = Pipettor.Owner;
            var interfaceDescription = InterfaceDescription;
            if (e.Command.State != Command.CommandState.Success)
            {
                // An unhandled exception is logged to the event manager, the console and the
                // logger, breaks into an attached debugger, and is then shown in a dialog on the
                // GUI thread. A timeout also clears the queue and disconnects before the dialog
                // appears.
                if (e.Command.Exception != null && !e.Command.Exception.Handled)
                {
                    Context.EventManager.LogException(e.Command.Exception, EventManager.Event.Exception);
                    Console.WriteLine(e.Command.Exception);
                    Logger.Instance().Write(LogLevel.Error, View.HelperClasses.ExceptionDialog.ExpandExceptionMessage(e.Command.Exception, LanguageManager));
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                    Context.GuiSyncContext.Send(a =>
                    {
                        if (e.Command.State == Command.CommandState.Timeout)
                        {
                            Clear();
                            Disconnect();
                        }

                        View.HelperClasses.ExceptionDialog.Show(Context.MainForm, LanguageManager[LANGUAGE.TEXT.TEXT_CommunicationErrorConnectDeviceAndTryAgain] +
                                                                                          Environment.NewLine + Environment.NewLine +
                                                                                          LanguageManager[LANGUAGE.TEXT.TEXT_Owner] + ": " +
                                                                                          deviceName + Environment.NewLine +
                                                                                          LanguageManager[LANGUAGE.TEXT.TEXT_Interface] + ": " +
                                                                                          interfaceDescription,
                                                            e.Command.Exception,
                                                            LanguageManager,
                                                            View.HelperClasses.ExceptionDialogButtons.Ok,
                                                            SystemIcons.Information);

                    }, null);
                }
                // Every failed command, handled or not, reports 0% progress with the text
                // "Error!".
                OnProgressChanged(new ProgressChangedEventArgs(0, "Error!"));
            }

            // Commands sent outside Add, such as polling, slewing and firmware commands, end here.
            // A tracked command is removed, and IsBusy turns false once none remain.
            if (!_commands.Contains(e.Command))
            {
                return;
            }

            _commands.Remove(e.Command);
            IsBusy = _commands.Count > 0;
        }

        #endregion

        #region Commands

        readonly List<Command> _commands = new List<Command>();

        /// <summary>
        /// Without an interface the command is dropped and its completion handler never runs.
        /// Otherwise it is tracked before it is queued, so OnCommandCompleted can find it even if
        /// it completes at once.
        /// </summary>
        private void Add(Command command)
        {
            if (HardwareInterface == null)
            {
                return;
            }
            _commands.Add(command);
            IsBusy = _commands.Count > 0;
            HardwareInterface.Add(command);
        }

        /// <summary>
        /// Empties the device queue and the tracking list together and drops IsBusy; an interface
        /// must be assigned.
        /// </summary>
        private void Clear()
        {
            HardwareInterface.Clear();
            _commands.Clear();
            IsBusy = false;
        }

        #endregion

        #region StaticMembers

        /// <summary>
        /// Creates a text column bound to the named property, aligned top-left without wrapping.
        /// Sizing defaults to None and sorting to Automatic.
        /// </summary>
        private static DataGridViewColumn getNewColumn(string dataPropertyName, DataGridViewAutoSizeColumnMode sizemode = DataGridViewAutoSizeColumnMode.None, DataGridViewColumnSortMode sortmode = DataGridViewColumnSortMode.Automatic)
        {
            return new DataGridViewTextBoxColumn
            {
                DataPropertyName = dataPropertyName,
                AutoSizeMode = sizemode,
                SortMode = sortmode,
                DefaultCellStyle =
                {
                    Alignment = DataGridViewContentAlignment.TopLeft,
                    WrapMode = DataGridViewTriState.False
                }
            };
        }

        public static DataGridViewColumn GetNewNameColumn()
        {
            return getNewColumn("Name");
        }

        public static DataGridViewColumn GetNewVolumeColumn()
        {
            return getNewColumn("VolumeTypeWithUnit");
        }

        /// <summary>
        /// A fixed 50-pixel image column. Its DataPropertyName is only a marker; the image itself
        /// is supplied by OnIsAssistCellFormatting.
        /// </summary>
        public static DataGridViewColumn GetNewIsAssistCustomProgramColumn()
        {
            return new DataGridViewImageColumn
            {
                Width = 50,
                DataPropertyName = "IsAssistCstProgIcon",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic,
                DefaultCellStyle =
                {
                    Alignment = DataGridViewContentAlignment.MiddleCenter
                }
            };
        }

        /// <summary>
        /// CellFormatting of a program list: the ASSIST column (GetNewIsAssistCustomProgramColumn, and the
        /// library's LibraryElementCustomPrograms.GetNewIsAssistColumn) names "IsAssistCstProgIcon", which no
        /// program has, so its cell shows a check mark for an ASSIST program and nothing for the others.
        /// </summary>
        public static void OnIsAssistCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var grid = (DataGridView)sender;
            // Header cells (RowIndex below 0) and other columns are left alone.
            if (e.RowIndex < 0 || grid.Columns[e.ColumnIndex].DataPropertyName != "IsAssistCstProgIcon")
                return;

            // The row's bound item must be a CustomProgram, or the cast throws.
            var customProgram = (CustomProgram)grid.Rows[e.RowIndex].DataBoundItem;
            e.Value = customProgram.IsAssistCustomProgram ? Images.Resources.haken_16x16 : Images.Resources.leer_16x16;
        }

        #endregion

        #endregion

        #region Properties

        #region CustomPrograms

        /// <summary>
        /// Set once in Initialize. Its OwnerObject is the pipette that Pipettor exposes.
        /// </summary>
        public CustomProgramOwnerWrapper CustomPrograms
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the Pipette object of the underlying BusinessObject.Pipette
        /// </summary>
        public Pipette Pipettor
        {
            get
            {
                // The cast holds because Initialize builds the wrapper with a Pipette.
                return (Pipette)CustomPrograms.OwnerObject;
            }
        }
        #endregion

        #region CustomProgramViewModel

        /// <summary>
        /// Cached instance of the main viewmodel
        /// </summary>
        private IViewModel _customProgramViewModel;

        /// <summary>
        /// Gets the main viewmodel associated with the current pipettor
        /// </summary>
        private IViewModel CustomProgramViewModel
        {
            get
            {
                // Created once and cached. OpenCustomProgramEditor swaps it out of the workspace,
                // and CloseCustomProgramEditor puts back this same instance.
                return _customProgramViewModel ??
                       (_customProgramViewModel = new PipetteCustomProgramViewModel(this, Context));
            }
        }

        #endregion

        #region Workspace

        public PipetteViewModel PipettorWorkspace
        {    // return the viewmodel
            get
            {
                // The cast holds as long as WorkspaceViewModel creates a PipetteViewModel, as the
                // override below does.
                return (PipetteViewModel)WorkspaceViewModel;
            }
        }

        #endregion

        #endregion

        #region NavigationElement

        protected override Control CreateNavigationControl()
        {
            // Each tile gets this element and the application configuration. MoveFirstUnselected
            // relies on its siblings being PipetteControlView controls.
            return new PipetteControlView(this, ApplicationController.Configuration);
        }

        /// <summary>
        /// A lazyloaded viewmodel for the linked workspace - this allows each navigationelement to control which workspace is linked by implementing the property
        /// </summary>
        private IViewModel _workspaceViewModel;
        public override IViewModel WorkspaceViewModel
        {
            get
            {
                // Created on first access with the program list view model as its child. The
                // editor methods later swap that child.
                return _workspaceViewModel ?? (_workspaceViewModel = new PipetteViewModel(this, Context)
                { ChildViewModel = CustomProgramViewModel });
            }
        }

        /// <summary>
        /// Event is fired when the underlying button has been clicked or activated
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Contains event data</param>
        protected override void OnSelectCommandExecuted(object sender, System.EventArgs e)
        {
            base.OnSelectCommandExecuted(sender, e);
            // Base selection runs first, then this element becomes the main view model's selected
            // pipettor.
            MainViewModel.SelectedPipettor = this;
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Notifications are posted to the GUI thread, so handlers run later, not during the
            // setter. With no subscriber or no sync context the change is dropped. The subscriber
            // check is repeated inside because all subscribers may be gone by the time the post
            // runs.
            if (PropertyChanged != null && Context.GuiSyncContext != null)
            {
                Context.GuiSyncContext.Post(
                a => { if (PropertyChanged != null) PropertyChanged(this, e); },
                null);
            }
        }

        /// <summary>
        /// Helper function to create a new propertychanged event and raise the public event
        /// </summary>
        /// <param name="propertyname">Name of the property which has changed</param>
        protected void RaisePropertyChanged(string propertyname)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyname));
        }

        #endregion

        #region ICustomProgramEditorCustomerProvider

        public bool IsEditorOpen
        {
            get;
            private set;
        }

        public void OpenCustomProgramEditor()
        {
            // A second open call is ignored while the editor is open.
            if (IsEditorOpen)
            {
                return;
            }

            IsEditorOpen = true;

            // The editor gets CustomPrograms.Current cast with as, which gives null when the
            // current item is not a CustomProgram.
            PipettorWorkspace.ChildViewModel = new CustomProgramEditorViewModel(CustomPrograms.Current as CustomProgram, this, Context);
        }

        public void CloseCustomProgramEditor()
        {
            if (!IsEditorOpen)
            {
                return;
            }

            IsEditorOpen = false;

            // Puts back the cached list view model, so the list keeps its state across editor
            // sessions.
            PipettorWorkspace.ChildViewModel = CustomProgramViewModel;
        }

        #endregion ICustomProgramEditorCustomerProvider

        #region IReportProgressChanged Members

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        protected virtual void OnProgressChanged(ProgressChangedEventArgs e)
        {
            // Posting means command threads do not wait for the GUI. Progress events may therefore
            // arrive after the command has finished.
            Context.GuiSyncContext.Post(a =>
            {
                if (ProgressChanged != null)
                {
                    ProgressChanged(this, e);
                }

            },
            null);
        }

        /// <summary>
        /// Matches the EventHandler signature used by the firmware upgrade managers'
        /// ProgressChanged events. The sender is dropped and the event is raised from this element.
        /// </summary>
        internal virtual void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            OnProgressChanged(e);
        }

        #endregion IReportProgressChanged Members
    }
}
