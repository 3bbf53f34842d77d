/*
 * Runs the service screen: firmware updates for several device types over a serial port, plus
 * maintenance of the local database file. Picking a COM port looks up any cached online interface
 * on that port. Each firmware handler then checks that no listed pipettor uses the port, lets the
 * user pick and validate a file, disables the online interface and queues upgrade commands on a
 * new offline RS232 interface. Some device types first queue a mode-entry command behind a
 * power-cycle dialog. Progress and completion callbacks come back through OnProgressChanged and
 * OnUpgradeCompleted, which update bound properties on the GUI thread and give the port back.
 * While _offlinePipetteInterface is non-null an update owns the port, and every RelayCommand's
 * can-execute test reads it.
 */
using BusinessObject;
using DevComponents.DotNetBar;
using HardwareInterface;
using HardwareInterface.Commands;
using HardwareInterface.SerialPorts;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using UTILS;
using UTILS.Logging;
using GARTATEC.View.HelperClasses;
using GARTATEC.View.Navigation.Pipettor;
using GARTATEC.Database;
using GARTATEC.HelperClasses;
using Command = DevComponents.DotNetBar.Command;
using HardwareCommand = HardwareInterface.Commands.Command;
using MessageBoxEx = GARTATEC.View.HelperClasses.MessageBoxEx;

namespace GARTATEC.View.ServiceView
{
    /// <summary>
    /// Offers two command sets for the same handlers: DotNetBar Command properties, built lazily
    /// with handlers hooked to Executed, and RelayCommand properties built in the constructor. As
    /// an IReportProgressChanged it reports firmware progress to the main view model, which it
    /// registers with on construction.
    /// </summary>
    public class ServiceViewModel : ViewModel, IReportProgressChanged
    {
        #region ' Constrcutor '

        /// <summary>
        /// The firmware RelayCommands are executable only while no offline interface exists, and
        /// CancelCommand only while one does, so starting an update disables the device buttons and
        /// enables Cancel. The database commands can always execute.
        /// </summary>
        public ServiceViewModel(ApplicationController context) : base(context)
        {
            // The Count check keeps index 0 in range; with an empty port list SelectedComPort
            // stays null until the view assigns one.
            if (context.ComPortManager.Ports.Count > 0)
            {
                IPortInformation firstPort = context.ComPortManager.Ports[0];

                // Assigning through the property, not the field, makes the setter also fetch the
                // online interface for that port.
                if (firstPort != null) SelectedComPort = firstPort;
            }

            PipettorCommand = new RelayCommand(o => this.OnFwPipettorCommandExecuted(this, null), o => this._offlinePipetteInterface == null);
            V96ControlUnitCommand = new RelayCommand(o => this.OnFw96ControlCommandExecuted(this, null), o => this._offlinePipetteInterface == null);
            V96BaseUnitCommand = new RelayCommand(o => this.OnFw96BaseCommandExecuted(this, null), o => this._offlinePipetteInterface == null);
            AssistCommand = new RelayCommand(o => this.OnFwAssistCommandExecuted(this, null), o => this._offlinePipetteInterface == null);
            AssistPlusCommand = new RelayCommand(o => this.OnFwAssistPlusCommandExecuted(this, null), o => this._offlinePipetteInterface == null);
            // Mini96 and Intramag share one handler that takes the target id as an object; the
            // EventArgs argument is passed as null because the handler does not read it.
            Mini96Command = new RelayCommand(o => this.OnDfuFirmwareUpdate(PipetteId.Mini96, null), o => this._offlinePipetteInterface == null);
            IntramagCommand = new RelayCommand(o => this.OnDfuFirmwareUpdate(PipetteId.IntraMag, null), o => this._offlinePipetteInterface == null);
            CancelCommand = new RelayCommand(o => this.OnCancelCommandExecuted(this, null), o => this._offlinePipetteInterface != null);
            BatchModeCommand = new RelayCommand(o => this.OnBatchModeCommand(), o => this._offlinePipetteInterface == null);
            FactoryResetDatabase = new RelayCommand(o => this.OnFactoryResetDatabaseCommand(), o => true);
            ReindexDatabase = new RelayCommand(o => this.OnReindexDatabase(), o => true);

            // Registration lets the main view model subscribe to ProgressChanged, which
            // OnProgressChanged raises for every firmware progress step.
            context.MainViewModel.RegisterProgressChangedReporter(this);
        }
        #endregion

        /// <summary>
        /// No confirmation is asked. The restart is requested right after the reindex call returns,
        /// so the reindex must finish on this thread before the application goes down.
        /// </summary>
        private void OnReindexDatabase()
        {
            // Reindexing runs only for the Gartatec manager. The restart afterwards reloads the
            // application against the reindexed database.
            GartatecDatabaseManager databaseManager = Context.DatabaseManager as GartatecDatabaseManager;
            if(databaseManager != null)
            {
                databaseManager.ReindexingDatabase();
                System.Windows.Forms.Application.Restart();
            }
        }

        /// <summary>
        /// This only sets ResetDatabase on the configuration and exits; the reset itself happens
        /// wherever that flag is read on the next start. Unlike OnResetDbButtonCommand_Executed it
        /// asks no question, and it does nothing when the manager is not a GartatecDatabaseManager.
        /// </summary>
        private void OnFactoryResetDatabaseCommand()
        {
            if (Context.DatabaseManager is GartatecDatabaseManager)
            {
                Context.DataBaseConfig.ResetDatabase = true;
                Application.Exit();
            }
        }

        #region ' Private Fields '
        private String _mainProgressStatusText;
        private String _helpText;
        private int _mainProgressValue;
        /// <summary>
        /// Non-null exactly while a firmware update holds the selected port. Every RelayCommand's
        /// can-execute test checks it, and ReleaseOfflineInterface and OnUpgradeCompleted set it
        /// back to null.
        /// </summary>
        private IInterface _offlinePipetteInterface;
        /// <summary>
        /// The Enabled flag of this command is computed once, when the Cancel property is first
        /// read, from the state of _offlinePipetteInterface at that moment.
        /// </summary>
        private Command _cancel;
        private Command _fwPipettorCommand;
        private Command _fw96BaseCommand;
        private Command _fw96ControlCommand;
        private Command _fwAssistCommand;
        private Command _fwAssistPlusCommand;
        private BindingList<Properties> _databaseProperties;
        private Command _tabUpdateCommand;
        private Command _tabDatabaseCommand;
        private Command _loadDatabaseButtonCommand;
        /// <summary>
        /// Remembered by the Load handler so that Import can use the loaded file without showing a
        /// second file dialog.
        /// </summary>
        private FileInfo _loadedDatabase;
        private Command _importButtonCommand;
        private Command _exportButtonCommand;
        /// <summary>
        /// The hardware manager's cached interface for the selected port, or null. It is disabled
        /// while an offline interface uses the same port and enabled again when the update ends or
        /// is abandoned.
        /// </summary>
        private IInterface _onlinePipetteInterface;
        private IPortInformation _selectedComPort;
        private Command _resetDbButtonCommand;
        #endregion
        #region ' Methods '
        private void OnBatchModeCommand()
        {

        }
        #endregion
        #region ' Public Methods '

        /// <summary>
        /// Returns the port manager's own collection, so ports it adds or removes show up in the
        /// binding.
        /// </summary>
        public HardwareInterface.HelperClasses.PortInformationCollection ComPorts
        {
            get { return Context.ComPortManager.Ports; }
        }

        /// <summary>
        /// Within this class it is only used to pass on Deactivate, and the null-conditional call
        /// allows it to be unset.
        /// </summary>
        internal BatchProgrammingVM BatchProgrammingVM { get; set; }

        /// <summary>
        /// Called by OnUpgradeCompleted just before the final status text is written, so a finished
        /// update leaves the bar at 0 with only the result message.
        /// </summary>
        private void ResetProgress()
        {
            MainProgressValue = 0;
            MainProgressStatusText = string.Empty;
        }

        /// <summary>
        /// Written on the GUI thread by both OnProgressChanged (posted) and OnUpgradeCompleted
        /// (invoked), so bound controls are never updated from a worker thread.
        /// </summary>
        public String MainProgressStatusText
        {
            get { return _mainProgressStatusText; }
            set => Set(ref _mainProgressStatusText, value);
        }

        public String HelpText
        {
            get { return _helpText; }
            set { Set(ref _helpText, value); }
        }

        public int MainProgressValue
        {
            get { return _mainProgressValue; }
            set => Set(ref _mainProgressValue, value);
        }

        /// <summary>
        /// Reading the tab and button command properties here creates them if the view has not done
        /// so yet, so their captions are always set. The help text is reset at the same time.
        /// </summary>
        public override void SetLanguage()
        {
            DefaultHelptext();

            TabUpdateCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_Firmware];
            TabDatabaseCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_Database];
            ImportButtonCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_Import];
            ExportButtonCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_Export];
            LoadDatabaseButtonCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_Load] + " " + LanguageManager[LANGUAGE.TEXT.TEXT_Database];
        }

        /// <summary>
        /// A fixed text that does not go through LanguageManager. It is restored after Cancel and
        /// after every completed update.
        /// </summary>
        public void DefaultHelptext()
        {
            HelpText = " - Select COM Port where device is connected" + Environment.NewLine +
                " - See more details when moving over the device specific button (without clicking)";
        }

        /// <summary>
        /// Help texts are built from localized lines joined with new lines. Ids with no case here,
        /// such as ViaFlo384Base or PipettorBase, hit the default branch and leave the current
        /// HelpText unchanged.
        /// </summary>
        public void ChangeHelptext(FirmwareFileIdTyp id)
        {
            switch (id)
            {
                default: return;
                case FirmwareFileIdTyp.Assist:
                case FirmwareFileIdTyp.ViaFlo384Control:
                case FirmwareFileIdTyp.VPrep:
                case FirmwareFileIdTyp.Pipettor:
                    HelpText = " - " + LanguageManager[LANGUAGE.TEXT.TEXT_AfterClickingOnDeviceTypeButtonSelectFirmwareFile] + Environment.NewLine +
                        " - " + LanguageManager[LANGUAGE.TEXT.TEXT_EnterBackdoorSelectEntry11];
                    break;
                // The base-unit text puts the control-unit-first warning above the steps, with an
                // empty line between.
                case FirmwareFileIdTyp.ViaFlo96Base:
                    HelpText = LanguageManager[LANGUAGE.TEXT.TEXT_MakeSureToUpdateCUFirst]
                        + Environment.NewLine + Environment.NewLine
                        + " - " + LanguageManager[LANGUAGE.TEXT.TEXT_AfterClickingOnDeviceTypeButtonSelectFirmwareFile] + Environment.NewLine +
                        " - " + LanguageManager[LANGUAGE.TEXT.TEXT_TurnOffAndOnAgain];
                    break;
                case FirmwareFileIdTyp.ViaFlo96Control:
                    HelpText = " - " + LanguageManager[LANGUAGE.TEXT.TEXT_AfterClickingOnDeviceTypeButtonSelectFirmwareFile] + Environment.NewLine +
                        " - " + LanguageManager[LANGUAGE.TEXT.TEXT_TurnOffAndOnAgain] + Environment.NewLine +
                        " - " + LanguageManager[LANGUAGE.TEXT.TEXT_EnterBackdoorSelectFirmware];
                    break;
                case FirmwareFileIdTyp.AssistEmbedded:
                case FirmwareFileIdTyp.AssistPlus:
                    HelpText = " - " + LanguageManager[LANGUAGE.TEXT.TEXT_AfterClickingOnDeviceTypeButtonSelectFirmwareFile] + Environment.NewLine +
                        " - " + LanguageManager[LANGUAGE.TEXT.TEXT_TurnOffAndOnAgain];
                    break;
                case FirmwareFileIdTyp.Mini96:
                    HelpText = " - " + LanguageManager[LANGUAGE.TEXT.TEXT_EnterBackdoorSelectFirmware] + Environment.NewLine +
                        " - " + LanguageManager[LANGUAGE.TEXT.TEXT_AfterClickingOnDeviceTypeButtonSelectFirmwareFile];
                    break;
                case FirmwareFileIdTyp.Intramag:
                    HelpText = " - " + LanguageManager[LANGUAGE.TEXT.TEXT_EnterBootloaderIntramag] + Environment.NewLine +
                        " - " + LanguageManager[LANGUAGE.TEXT.TEXT_AfterClickingOnDeviceTypeButtonSelectFirmwareFile];
                    break;
            }
        }
        #endregion
        #region ' Private Bussiness Objects '

        /// <summary>
        /// Only OnDfuFirmwareUpdate assigns this, and nothing in this class sets it back to null.
        /// Cancel's CancelAsync therefore reaches the most recent DFU command, while the other
        /// handlers keep their commands in locals.
        /// </summary>
        private CommandFirmwareUpgrade FirmwareUpdateCommand { get; set; }
        #endregion
        #region ' Public Commands '

        /// <summary>
        /// A DotNetBar command that runs the same cancel handler as CancelCommand.
        /// </summary>
        public Command Cancel
        {
            get
            {
                if (_cancel == null)
                {
                    _cancel = new Command
                    {
                        Enabled = _offlinePipetteInterface != null
                    };
                    _cancel.Executed += OnCancelCommandExecuted;
                }

                return _cancel;
            }
        }

        /// <summary>
        /// The offline queue is cleared before the interface is disposed, so commands still waiting
        /// are dropped instead of being sent. The online interface is enabled again, and the cursor
        /// and help text go back to their idle state.
        /// </summary>
        private void OnCancelCommandExecuted(Object sender, EventArgs e)
        {
            _offlinePipetteInterface?.Clear();
            ReleaseOfflineInterface();

            FirmwareUpdateCommand?.CancelAsync();
            Context.MainViewModel.Cursor = System.Windows.Forms.Cursors.Default;
            DefaultHelptext();
        }

        /// <summary>
        /// Disposes and clears the offline interface, which enables the firmware buttons again,
        /// and gives the port back to the online interface.
        /// </summary>
        private void ReleaseOfflineInterface()
        {
            _offlinePipetteInterface?.Dispose();
            _offlinePipetteInterface = null;

            if (_onlinePipetteInterface != null)
            {
                _onlinePipetteInterface.Enabled = true;
            }
        }

        /// <summary>
        /// Lazily created DotNetBar command wired to the pipettor firmware handler.
        /// </summary>
        public Command FwPipettor
        {
            get
            {
                if (_fwPipettorCommand == null)
                {
                    _fwPipettorCommand = new Command();
                    _fwPipettorCommand.Executed += OnFwPipettorCommandExecuted;
                }

                return _fwPipettorCommand;
            }
        }

        /// <summary>
        /// Single-stage update: validate the file, then queue one internal-ROM write on a fresh
        /// offline interface. The completion goes to OnUpgradeCompleted and progress to
        /// OnProgessChangedInternalDelegator.
        /// </summary>
        internal void OnFwPipettorCommandExecuted(Object sender, EventArgs e)
        {
            // If a listed pipettor already has an interface on this port, the user is told to use
            // the other update path or to switch the device off, and nothing is opened.
            if (GetPipettorOnComPort() != null)
            {
                Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_DeviceConnectedOnSelectedCOMPortUpdateTheFirmwareInFirmwareTabOrDisconnectSwitchOffDevice],
                    ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Returns null, or a file whose State reports either success or the reason for
            // failure.
            FirmwareFile firmwareFile = FirmwareFile.SelectAndExtractFile();

            if (firmwareFile == null)
                return;

            if (FirmwareFile.ErrorStatus.NoError == firmwareFile.State)
            {
                // Accepts files for the Pipette or Viaflo384 ids that are not base-unit images,
                // because baseUnit takes its default of false.
                if (!IsFirmwareCompatible(firmwareFile, new PipetteId[] { PipetteId.Pipette, PipetteId.Viaflo384 }))
                    return;
            }
            else
            {
                // Each failure state that has a message shows it and stops. UserAbort and any
                // unlisted state stop silently.
                switch (firmwareFile.State)
                {
                    default:
                        return;
                    case FirmwareFile.ErrorStatus.NoFirmwareFile:
                        Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_TheSelectedFileIsNotAFirmwareFile],
                                   ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    case FirmwareFile.ErrorStatus.FirmwareCorrupt:
                        Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_TheFirmwareFileIsCorrupted],
                    ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    case FirmwareFile.ErrorStatus.UserAbort:
                        return;
                }
            }

            // The comparison is strictly less-than: a 2.9 file is rejected, while 3.0 and anything
            // higher go on.
            Version requiredVersion = new Version(3, 0);
            if (firmwareFile.FirmwareVersion < requiredVersion)
            {
                Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_SelectedFirmwareIsTooOldOrAlreadyInstalled], 
                    ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The online interface is disabled before the offline interface is created on the same
            // port name, so the two never drive the port at once.
            if (_onlinePipetteInterface != null)
            {
                _onlinePipetteInterface.Enabled = false;
            }

            // The wait cursor stays until OnUpgradeCompleted or Cancel puts back the default
            // cursor.
            Context.MainViewModel.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            _offlinePipetteInterface = new InterfaceRS232(new PortInformationRS232(SelectedComPort.PortName), firmwareFile.FirmwareId);
            // The last argument is false for internal-ROM writes; only the base-unit upgrade
            // passes true. Progress is relabelled as internal flash writing by the delegator.
            CommandFirmwareUpgrade command = new CommandFirmwareUpgrade(HardwareCommand.CommandType.WriteInternalRom, firmwareFile.InternalRomFileName, OnUpgradeCompleted, false)
            {
                ProgressChangedHandler = OnProgessChangedInternalDelegator
            };

            _offlinePipetteInterface.Add(command);
        }

        public Command Fw96Base
        {
            get
            {
                if (_fw96BaseCommand == null)
                {
                    _fw96BaseCommand = new Command();
                    _fw96BaseCommand.Executed += OnFw96BaseCommandExecuted;
                }

                return _fw96BaseCommand;
            }
        }

        /// <summary>
        /// Two-stage update: queue a command that enters base-unit bootloader mode while a dialog
        /// asks the user to power-cycle. The callback of that command then queues the base-unit ROM
        /// upgrade on the same offline interface. Unlike the control-unit path there is no
        /// minimum-version check here, and the file must be a base-unit image (baseUnit true).
        /// </summary>
        private void OnFw96BaseCommandExecuted(Object sender, EventArgs e)
        {
            if (GetPipettorOnComPort() != null)
            {
                Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_DeviceConnectedOnSelectedCOMPortUpdateTheFirmwareInFirmwareTabOrDisconnectSwitchOffDevice],
                    ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            FirmwareFile firmware = FirmwareFile.SelectAndExtractFile();

            if (firmware == null)
                return;

            if (FirmwareFile.ErrorStatus.NoError == firmware.State)
            {
                if (!IsFirmwareCompatible(firmware, PipetteId.Viaflo96, true))
                    return;
            }
            else
            {
                switch (firmware.State)
                {
                    default:
                        return;
                    case FirmwareFile.ErrorStatus.NoFirmwareFile:
                        Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_TheSelectedFileIsNotAFirmwareFile], ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    case FirmwareFile.ErrorStatus.FirmwareCorrupt:
                        Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_TheFirmwareFileIsCorrupted], ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    case FirmwareFile.ErrorStatus.UserAbort:
                        return;
                }
            }

            if (_onlinePipetteInterface != null)
            {
                _onlinePipetteInterface.Enabled = false;
            }

            // No wait cursor yet; it is set only once bootloader mode has been entered.
            _offlinePipetteInterface = new InterfaceRS232(new PortInformationRS232(SelectedComPort.PortName), firmware.FirmwareId);

            // Non-modal dialog whose single button maps to Cancel. It stays open until the
            // bootloader-entry command completes.
            MessageBoxEx dialog = new MessageBoxEx(Context.LanguageManager[LANGUAGE.TEXT.TEXT_SwitchTheVIAFLO96384OffAndOnAgain], Context.LanguageManager[LANGUAGE.TEXT.TEXT_Cancel],
                DialogResult.Cancel, SystemIcons.Information, null)
            {
                TopMost = true,
                StartPosition = FormStartPosition.CenterParent
            };
            // The callback closes the dialog on the GUI thread whatever the outcome. On success it
            // sets the wait cursor and queues the base-unit upgrade. On any other state it
            // releases the offline interface, which also enables the online one again.
            HardwareCommand enterBootloaderModeCommand = new HardwareCommand(HardwareCommand.CommandType.EnterBaseUnitBootloaderMode, command =>
            {
                // Send blocks until the GUI thread has closed the dialog, so the dialog is gone
                // before the next command is queued.
                Context.GuiSyncContext.Send(state =>
                {
                    dialog.Close();
                }, null);

                if (command.State == HardwareCommand.CommandState.Success)
                {
                    Context.GuiSyncContext.Send(state =>
                    {
                        Context.MainViewModel.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                    }, null);

                    CommandFirmwareUpgrade upgradeCommand = new CommandFirmwareUpgrade(HardwareCommand.CommandType.BaseUnitFirmwareUpgrade, firmware.BaseUnitRomFileName, OnUpgradeCompleted, true)
                    {
                        ProgressChangedHandler = OnProgessChangedBaseDelegator
                    };

                    _offlinePipetteInterface.Add(upgradeCommand);
                }
                else
                {
                    ReleaseOfflineInterface();
                }
            })
            {
            };

            // The button only requests cancellation of the mode-entry command; releasing the port
            // is left to that command's callback.
            dialog.ButtonClicked += (o, args) =>
            {
                enterBootloaderModeCommand.CancelAsync();
            };
            // Making the main form its owner keeps the dialog above that form. Show is non-modal,
            // so this handler returns and the queued command can run while the dialog is visible.
            Context.MainForm.AddOwnedForm(dialog);
            dialog.Show(Context.MainViewModel.View);

            // Queued last, after the dialog and its button handler exist, so its callback always
            // has a dialog to close.
            _offlinePipetteInterface.Add(enterBootloaderModeCommand);
        }

        public Command FwV96Control
        {
            get
            {
                if (_fw96ControlCommand == null)
                {
                    _fw96ControlCommand = new Command();
                    _fw96ControlCommand.Executed += OnFw96ControlCommandExecuted;
                }

                return _fw96ControlCommand;
            }
        }

        /// <summary>
        /// Same two-stage pattern as the base unit, but the first command enters transparent mode
        /// and the second writes the internal ROM with a non-base-unit file of at least version
        /// 3.0. Completion goes through OnViaflo96UpgradeCompleted, which adds a power-cycle
        /// prompt.
        /// </summary>
        private void OnFw96ControlCommandExecuted(Object sender, EventArgs e)
        {
            if (GetPipettorOnComPort() != null)
            {
                Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_DeviceConnectedOnSelectedCOMPortUpdateTheFirmwareInFirmwareTabOrDisconnectSwitchOffDevice],
                    ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return;
            }

            FirmwareFile firmware = FirmwareFile.SelectAndExtractFile();

            if (firmware == null)
                return;

            if (FirmwareFile.ErrorStatus.NoError == firmware.State)
            {
                if (!IsFirmwareCompatible(firmware, PipetteId.Viaflo96, false))
                    return;
            }
            else
            {
                switch (firmware.State)
                {
                    default:
                        return;
                    case FirmwareFile.ErrorStatus.NoFirmwareFile:
                        Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_TheSelectedFileIsNotAFirmwareFile], ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    case FirmwareFile.ErrorStatus.FirmwareCorrupt:
                        Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_TheFirmwareFileIsCorrupted], ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    case FirmwareFile.ErrorStatus.UserAbort:
                        return;
                }
            }

            Version requiredVersion = new Version(3, 0);
            if (firmware.FirmwareVersion < requiredVersion)
            {
                Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_SelectedFirmwareIsTooOldOrAlreadyInstalled],
                    ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (_onlinePipetteInterface != null)
            {
                _onlinePipetteInterface.Enabled = false;
            }

            _offlinePipetteInterface = new InterfaceRS232(new PortInformationRS232(SelectedComPort.PortName), firmware.FirmwareId);

            MessageBoxEx dialog = new MessageBoxEx(Context.LanguageManager[LANGUAGE.TEXT.TEXT_SwitchTheVIAFLO96384OffAndOnAgain], Context.LanguageManager[LANGUAGE.TEXT.TEXT_Cancel],
                 DialogResult.Cancel, SystemIcons.Information, null)
            {
                TopMost = true,
                StartPosition = FormStartPosition.CenterParent
            };
            // Like the base-unit callback: close the dialog, then either queue the ROM write or
            // release the port.
            HardwareCommand enterTransparentModeCommand = new HardwareCommand(HardwareCommand.CommandType.EnterTransparentMode, command =>
            {
                Context.GuiSyncContext.Send(state =>
                {
                    dialog.Close();
                }, null);

                if (command.State == HardwareCommand.CommandState.Success)
                {
                    Context.GuiSyncContext.Send(state =>
                    {
                        Context.MainViewModel.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    }, null);

                    // Progress is labelled as internal flash writing, and completion reaches
                    // OnUpgradeCompleted only after the power-cycle message box.
                    CommandFirmwareUpgrade upgradeCommand = new CommandFirmwareUpgrade(HardwareCommand.CommandType.WriteInternalRom, firmware.InternalRomFileName, OnViaflo96UpgradeCompleted, false)
                    {
                        ProgressChangedHandler = OnProgessChangedInternalDelegator
                    };

                    _offlinePipetteInterface.Add(upgradeCommand);
                }
                else
                {
                    ReleaseOfflineInterface();
                }
            })
            {
            };

            dialog.ButtonClicked += (o, args) =>
            {
                enterTransparentModeCommand.CancelAsync();
            };
            Context.MainForm.AddOwnedForm(dialog);
            dialog.Show(Context.MainViewModel.View);

            _offlinePipetteInterface.Add(enterTransparentModeCommand);
        }

        /// <summary>
        /// Lazily created DotNetBar command wired to the Assist firmware handler.
        /// </summary>
        public Command FwAssist
        {
            get
            {
                if (_fwAssistCommand == null)
                {
                    _fwAssistCommand = new Command();
                    _fwAssistCommand.Executed += OnFwAssistCommandExecuted;
                }

                return _fwAssistCommand;
            }
        }

        /// <summary>
        /// Single-command update with a power-cycle dialog and no minimum-version check. The dialog
        /// closes either when the command reports the "DetectingDeviceCompleted" progress state or
        /// when it completes.
        /// </summary>
        private void OnFwAssistCommandExecuted(Object sender, EventArgs e)
        {
            if (GetPipettorOnComPort() != null)
            {
                Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_DeviceConnectedOnSelectedCOMPortUpdateTheFirmwareInFirmwareTabOrDisconnectSwitchOffDevice],
                     ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return;
            }

            FirmwareFile firmware = FirmwareFile.SelectAndExtractFile();

            if (firmware == null)
                return;

            if (FirmwareFile.ErrorStatus.NoError == firmware.State)
            {
                if (!IsFirmwareCompatible(firmware, PipetteId.Assist))
                    return;

            }
            else
            {
                switch (firmware.State)
                {
                    default:
                        return;
                    case FirmwareFile.ErrorStatus.NoFirmwareFile:
                        Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_TheSelectedFileIsNotAFirmwareFile], ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    case FirmwareFile.ErrorStatus.FirmwareCorrupt:
                        Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_TheFirmwareFileIsCorrupted], ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    case FirmwareFile.ErrorStatus.UserAbort:
                        return;
                }
            }

            // The dialog is built before the command because both the completion and the progress
            // lambdas capture it to close it.
            MessageBoxEx dialog = new MessageBoxEx(Context.LanguageManager[LANGUAGE.TEXT.TEXT_SwitchTheVIAFLOASSISTOffAndOnAgain], Context.LanguageManager[LANGUAGE.TEXT.TEXT_Cancel],
                DialogResult.Cancel, SystemIcons.Information, null)
            {
                TopMost = true,
                StartPosition = FormStartPosition.CenterParent
            };

            if (_onlinePipetteInterface != null)
            {
                _onlinePipetteInterface.Enabled = false;
            }

            _offlinePipetteInterface = new InterfaceRS232(new PortInformationRS232(SelectedComPort.PortName), firmware.FirmwareId);
            // The completion closes the dialog on the GUI thread and then calls
            // OnUpgradeCompleted, which marshals itself again where needed.
            CommandFirmwareUpgrade command = new CommandFirmwareUpgrade(HardwareCommand.CommandType.WriteInternalRom, firmware.InternalRomFileName, command1 =>
            {
                Context.GuiSyncContext.Send(state =>
                {
                    dialog.Close();
                }, null);
                OnUpgradeCompleted(command1);
            }, false)
            {
                // A progress report whose UserState is the string "DetectingDeviceCompleted" only
                // closes the dialog and is not forwarded. All other reports go to
                // OnProgressChanged unchanged, so the status text shows the command's own
                // UserState string, or null when that is not a string.
                ProgressChangedHandler = (o, args) =>
                {
                    string userState = args.UserState as String;

                    if (userState != null && userState == "DetectingDeviceCompleted")
                    {
                        Context.GuiSyncContext.Send(state =>
                        {
                            dialog.Close();
                        }, null);

                        return;
                    }

                    this.OnProgressChanged(args);
                }
            };

            dialog.ButtonClicked += (o, args) =>
            {
                command.CancelAsync();
            };
            Context.MainForm.AddOwnedForm(dialog);
            dialog.Show(Context.MainViewModel.View);

            _offlinePipetteInterface.Add(command);
        }

        /// <summary>
        /// Lazily created DotNetBar command wired to the AssistPlus firmware handler.
        /// </summary>
        public Command FwAssistPlus
        {
            get
            {
                if (_fwAssistPlusCommand == null)
                {
                    _fwAssistPlusCommand = new Command();
                    _fwAssistPlusCommand.Executed += OnFwAssistPlusCommandExecuted;
                }

                return _fwAssistPlusCommand;
            }
        }

        /// <summary>
        /// Same flow as the Assist handler; only the expected pipette id differs (AssistPlus).
        /// </summary>
        private void OnFwAssistPlusCommandExecuted(Object sender, EventArgs e)
        {
            if (GetPipettorOnComPort() != null)
            {
                Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_DeviceConnectedOnSelectedCOMPortUpdateTheFirmwareInFirmwareTabOrDisconnectSwitchOffDevice],
                     ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            FirmwareFile firmware = FirmwareFile.SelectAndExtractFile();

            if (firmware == null)
                return;

            if (FirmwareFile.ErrorStatus.NoError == firmware.State)
            {
                if (!IsFirmwareCompatible(firmware, PipetteId.AssistPlus))
                    return;

            }
            else
            {
                switch (firmware.State)
                {
                    default:
                        return;
                    case FirmwareFile.ErrorStatus.NoFirmwareFile:
                        Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_TheSelectedFileIsNotAFirmwareFile], ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    case FirmwareFile.ErrorStatus.FirmwareCorrupt:
                        Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_TheFirmwareFileIsCorrupted], ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    case FirmwareFile.ErrorStatus.UserAbort:
                        return;
                }
            }

            MessageBoxEx dialog = new MessageBoxEx(Context.LanguageManager[LANGUAGE.TEXT.TEXT_SwitchTheVIAFLOASSISTOffAndOnAgain], Context.LanguageManager[LANGUAGE.TEXT.TEXT_Cancel],
                DialogResult.Cancel, SystemIcons.Information, null)
            {
                TopMost = true,
                StartPosition = FormStartPosition.CenterParent
            };

            if (_onlinePipetteInterface != null)
            {
                _onlinePipetteInterface.Enabled = false;
            }

            _offlinePipetteInterface = new InterfaceRS232(new PortInformationRS232(SelectedComPort.PortName), firmware.FirmwareId);
            CommandFirmwareUpgrade command = new CommandFirmwareUpgrade(HardwareCommand.CommandType.WriteInternalRom, firmware.InternalRomFileName, command1 =>
            {
                Context.GuiSyncContext.Send(state =>
                {
                    dialog.Close();
                }, null);
                OnUpgradeCompleted(command1);
            }, false)
            {
                ProgressChangedHandler = (o, args) =>
                {
                    string userState = args.UserState as String;

                    if (userState != null && userState == "DetectingDeviceCompleted")
                    {
                        Context.GuiSyncContext.Send(state =>
                        {
                            dialog.Close();
                        }, null);

                        return;
                    }

                    this.OnProgressChanged(args);
                }
            };

            dialog.ButtonClicked += (o, args) =>
            {
                command.CancelAsync();
            };
            Context.MainForm.AddOwnedForm(dialog);
            dialog.Show(Context.MainViewModel.View);

            _offlinePipetteInterface.Add(command);
        }

        /// <summary>
        /// Shared handler for Mini96 and Intramag. An argument that is not a PipetteId does
        /// nothing. There is no dialog, no cursor change and no version check, and the command is
        /// kept in FirmwareUpdateCommand so Cancel can call CancelAsync on it.
        /// </summary>
        private void OnDfuFirmwareUpdate(object pipetteType, EventArgs e)
        {
            if (pipetteType is PipetteId)
            {
                PipetteId pipette = (PipetteId)pipetteType;
                if (GetPipettorOnComPort() != null)
                {
                    Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_DeviceConnectedOnSelectedCOMPortUpdateTheFirmwareInFirmwareTabOrDisconnectSwitchOffDevice],
                       ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    return;
                }

                FirmwareFile firmware = FirmwareFile.SelectAndExtractFile();

                if (firmware == null)
                    return;

                if (FirmwareFile.ErrorStatus.NoError == firmware.State)
                {
                    if (!IsFirmwareCompatible(firmware, pipette))
                        return;
                }
                else
                {
                    // Unlike the other handlers, this one writes each file error to the log as a
                    // warning, and unlisted states are logged using the file object's string form.
                    FirmwareFile.ErrorStatus fwError = firmware.State;
                    switch (fwError)
                    {
                        case FirmwareFile.ErrorStatus.NoFirmwareFile:
                            String logmsg = LanguageManager[LANGUAGE.TEXT.TEXT_TheSelectedFileIsNotAFirmwareFile];
                            Logger.Instance().Write(LogLevel.Warning, logmsg);
                            Context.Show(logmsg, ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        case FirmwareFile.ErrorStatus.FirmwareCorrupt:
                            String logmsg2 = LanguageManager[LANGUAGE.TEXT.TEXT_TheFirmwareFileIsCorrupted];
                            Logger.Instance().Write(LogLevel.Warning, logmsg2);
                            Context.Show(logmsg2, ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        default:
                            Logger.Instance().Write(LogLevel.Warning, String.Format("Unknown error happened! {0}", firmware));
                            return;
                        case FirmwareFile.ErrorStatus.UserAbort:
                            return;
                    }
                }
                if (_onlinePipetteInterface != null)
                {
                    _onlinePipetteInterface.Enabled = false;
                }

                // The wrapping lambdas forward progress and completion unchanged, so the status
                // text is the command's raw UserState.
                _offlinePipetteInterface = new InterfaceRS232(new PortInformationRS232(SelectedComPort.PortName), firmware.FirmwareId);
                FirmwareUpdateCommand = new CommandFirmwareUpgrade(HardwareCommand.CommandType.WriteInternalRom, firmware.InternalRomFileName, 
                    command1 =>
                    {
                        OnUpgradeCompleted(command1);
                    }, false)
                    {
                        ProgressChangedHandler = (o, args) =>
                        {
                            this.OnProgressChanged(args);
                        }
                    };

                _offlinePipetteInterface.Add(FirmwareUpdateCommand);
            }
        }

        /// <summary>
        /// Relabels raw progress: a report of 42 gives value 42 and the localized internal-flash
        /// text followed by " 42%".
        /// </summary>
        private void OnProgessChangedInternalDelegator(Object sender, ProgressChangedEventArgs e)
        {
            this.OnProgressChanged(new ProgressChangedEventArgs(e.ProgressPercentage, LanguageManager[LANGUAGE.TEXT.TEXT_WritingInternalFlash] + $" {e.ProgressPercentage}%"));
        }

        /// <summary>
        /// Same as the internal delegator, but with the base-unit flash text.
        /// </summary>
        private void OnProgessChangedBaseDelegator(Object sender, ProgressChangedEventArgs e)
        {
            this.OnProgressChanged(new ProgressChangedEventArgs(e.ProgressPercentage, LanguageManager[LANGUAGE.TEXT.TEXT_WritingBaseUnitFlash] + $" {e.ProgressPercentage}%"));
        }

        /// <summary>
        /// Any completion state other than Error or PortBusy keeps the success text. For those two
        /// the message box shows the matching error before the status line is set.
        /// </summary>
        private void OnUpgradeCompleted(HardwareCommand command)
        {
            // Completion callbacks run on the interface's worker thread. The method marshals
            // itself onto the GUI thread (the main form's, where the view lives) first, because it
            // changes bound properties, shows message boxes and sets the cursor.
            if (Context.MainForm.InvokeRequired)
            {
                // Invoke runs this method again on the GUI thread and waits for it; the return
                // then stops the worker-thread call from doing the work a second time.
                Context.MainForm.Invoke(new CommandCompletedHandler(OnUpgradeCompleted), new object[] { command });
                return;
            }
            String mainProgress = LanguageManager[LANGUAGE.TEXT.TEXT_TheFirmwareUpdateCompletedSuccessfully];
            if (command.State == HardwareCommand.CommandState.Error)
            {
                mainProgress = LanguageManager[LANGUAGE.TEXT.TEXT_ErrorOccurredDuringTheFirmwareUpdate];
                Context.Show(mainProgress, ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (command.State == HardwareCommand.CommandState.PortBusy)
            {
                mainProgress = LanguageManager[LANGUAGE.TEXT.TEXT_ErrorPortBusy];
                Context.Show(mainProgress, ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // Setting the field to null is what makes the firmware RelayCommands executable again
            // and CancelCommand not.
            _offlinePipetteInterface?.Dispose();
            _offlinePipetteInterface = null;

            ResetProgress();
            MainProgressStatusText = mainProgress;

            // The online interface on the same port was disabled when the update started, so both
            // ends keep the port exclusive. It is enabled again here, after the offline interface
            // is gone, and on Cancel or a failed bootloader or transparent-mode entry.
            if (_onlinePipetteInterface != null)
            {
                _onlinePipetteInterface.Enabled = true;
            }

            Context.MainViewModel.Cursor = System.Windows.Forms.Cursors.Default;
            DefaultHelptext();
        }

        /// <summary>
        /// The power-cycle prompt is shown before the common completion steps, whatever state the
        /// command ended in.
        /// </summary>
        private void OnViaflo96UpgradeCompleted(HardwareCommand command)
        {
            Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_SwitchTheVIAFLO96384OffAndOnAgain], ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            OnUpgradeCompleted(command);
        }

        /// <summary>
        /// Maps a firmware file type to the pipette id it must carry, then uses the array check.
        /// For example, ViaFlo384Base and VPrep both map to PipetteId.Pipette. A type with no case
        /// returns false and shows no message.
        /// </summary>
        internal bool IsFirmwareCompatible(FirmwareFile firmwareFile, FirmwareFileIdTyp firmwareFileType, bool baseUnit = false)
        {
            switch (firmwareFileType)
            {
                case FirmwareFileIdTyp.AssistPlus:
                    return IsFirmwareCompatible(firmwareFile, PipetteId.AssistPlus, baseUnit);
                case FirmwareFileIdTyp.AssistEmbedded:
                    return IsFirmwareCompatible(firmwareFile, PipetteId.Assist, baseUnit);
                case FirmwareFileIdTyp.Assist:
                case FirmwareFileIdTyp.ViaFlo384Control:
                case FirmwareFileIdTyp.ViaFlo384Base:
                case FirmwareFileIdTyp.VPrep:
                case FirmwareFileIdTyp.PipettorBase:
                case FirmwareFileIdTyp.Pipettor:
                    return IsFirmwareCompatible(firmwareFile, PipetteId.Pipette, baseUnit);
                case FirmwareFileIdTyp.Mini96:
                    return IsFirmwareCompatible(firmwareFile, PipetteId.Mini96, baseUnit);
                case FirmwareFileIdTyp.ViaFlo96Control:
                case FirmwareFileIdTyp.ViaFlo96Base:
                case FirmwareFileIdTyp.MiniFaFill58_256Tips:
                case FirmwareFileIdTyp.MiniFaFill58_96Tips:
                    return IsFirmwareCompatible(firmwareFile, PipetteId.Viaflo96, baseUnit);
            }

            return false;
        }

        /// <summary>
        /// Wraps a single id in a one-element array so that every check runs through the array
        /// overload.
        /// </summary>
        internal bool IsFirmwareCompatible(FirmwareFile firmwareFile, PipetteId pipetteId, bool baseUnit = false)
        {
            return IsFirmwareCompatible(firmwareFile, new PipetteId[] { pipetteId }, baseUnit);
        }
        /// <summary>
        /// Two checks, with the same user message for each. The file's PipetteId must be one of
        /// those given, and its IsBaseUnit flag must equal baseUnit. For example, a base-unit image
        /// offered to the pipettor handler passes the first check and fails the second.
        /// </summary>
        internal bool IsFirmwareCompatible(FirmwareFile firmwareFile, PipetteId[] pipetteId, bool baseUnit = false)
        {
            Logger.Instance().Write(LogLevel.Debug, String.Format("Check Firmware file compatibility if ({0} contains {1})", String.Join(" ", pipetteId), firmwareFile.PipetteId));

            if (!pipetteId.Contains(firmwareFile.PipetteId))
            {
                String msg = LanguageManager[LANGUAGE.TEXT.TEXT_SelectedFirmwareFileNotCompatibleWithYourDeviceTypeSeeDetailsInSoftwareAndFirmwareUpdateHistory];
                Logger.Instance().Write(LogLevel.Debug, String.Format("Check Firmware file compatibility if ({0} contains {1})", String.Join(" ", pipetteId), firmwareFile.PipetteId));
                Context.Show(msg, ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            if (firmwareFile.IsBaseUnit != baseUnit)
            {
                String msg = LanguageManager[LANGUAGE.TEXT.TEXT_SelectedFirmwareFileNotCompatibleWithYourDeviceTypeSeeDetailsInSoftwareAndFirmwareUpdateHistory];
                Logger.Instance().Write(LogLevel.Debug, String.Format("Check Firmware file compatibility if ({0} contains {1})", String.Join(" ", pipetteId), firmwareFile.PipetteId));
                Context.Show(msg, ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the first listed pipettor whose hardware interface port name equals the selected
        /// one. Entries without an interface are skipped, and null means the port is free of listed
        /// devices.
        /// </summary>
        private PipetteElement GetPipettorOnComPort()
        {
            foreach (PipetteElement element in Context.MainViewModel.Pipettors)
            {
                if (element.HardwareInterface != null)
                {
                    if (element.HardwareInterface.Port.PortName == SelectedComPort.PortName)
                    {
                        return element;
                    }
                }
            }
            
            return null;
        }

        /// <summary>
        /// A new PortInformationRS232 is built only for comparison, so the match depends on the
        /// Equals of the cache keys, not on object identity.
        /// </summary>
        private IInterface GetInterfaceOnComPort()
        {
            PortInformationRS232 pi = new PortInformationRS232(SelectedComPort.PortName);
            return Context.HardwareManager.InterfaceCache.AsEnumerable()
                .FirstOrDefault(i =>
                {
                    return i.Key.Equals(pi);
                }).Value;
        }

        /// <summary>
        /// Created on first read and filled by the Load handler with two name/value rows.
        /// </summary>
        public BindingList<Properties> DatabaseProperties
        {
            get
            {
                if (_databaseProperties == null)
                {
                    _databaseProperties = new BindingList<Properties>
                    {
                        RaiseListChangedEvents = true
                    };
                }
                return _databaseProperties;
            }
        }

        public Command TabUpdateCommand
        {
            get
            {
                if (_tabUpdateCommand == null)
                {
                    _tabUpdateCommand = new Command();
                }
                return _tabUpdateCommand;
            }
        }

        public Command TabDatabaseCommand
        {
            get
            {
                if (_tabDatabaseCommand == null)
                {
                    _tabDatabaseCommand = new Command();
                }

                return _tabDatabaseCommand;
            }
        }

        public Command LoadDatabaseButtonCommand
        {
            get
            {
                if (_loadDatabaseButtonCommand == null)
                {
                    _loadDatabaseButtonCommand = new Command();
                    _loadDatabaseButtonCommand.Executed += OnLoaddatabaseCommand_Executed;
                }

                return _loadDatabaseButtonCommand;
            }
        }

        /// <summary>
        /// The chosen file is remembered for Import. The property list is cleared and then filled
        /// with exactly two rows, Filename and Version, read from a manager opened on that file.
        /// </summary>
        private void OnLoaddatabaseCommand_Executed(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog()
            {
                Filter = "GARTATEC Database (*.db3, *.bak*)|*.db3;*.bak*"
            };
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Checked after the dialog because the file can vanish between selection and use;
                // a missing file leaves both _loadedDatabase and the list unchanged.
                if (!File.Exists(dlg.FileName)) return;
                _loadedDatabase = new FileInfo(dlg.FileName);

                GartatecDatabaseManager _database = new GartatecDatabaseManager(dlg.FileName, false);
                DatabaseProperties.Clear();
                DatabaseProperties.Add(new Properties("Filename", _database.Filename));
                DatabaseProperties.Add(new Properties("Version", _database.Version.ToString()));
            }
        }

        public Command ImportButtonCommand
        {
            get
            {
                if (_importButtonCommand == null)
                {
                    _importButtonCommand = new Command();
                    _importButtonCommand.Executed += OnImportButtonCommand_Executed;
                }

                return _importButtonCommand;
            }
        }

        /// <summary>
        /// The source is the database loaded earlier or, when none is loaded, a file picked now.
        /// The current database is backed up, the source is copied over it, and the copy is opened
        /// once more with the second argument true before the application restarts.
        /// </summary>
        private void OnImportButtonCommand_Executed(object sender, EventArgs e)
        {
            // When the dialog is cancelled, file keeps this value, whose Extension is an empty
            // string, so the check below skips the import.
            FileInfo file = new FileInfo("temp");
            if (_loadedDatabase == null)
            {
                OpenFileDialog dlg = new OpenFileDialog()
                {
                    Filter = "GARTATEC Database (*.db3, *.bak*)|*.db3;*.bak*"
                };
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    file = new FileInfo(dlg.FileName);
                    if (!File.Exists(dlg.FileName)) return;
                }
            }
            else file = _loadedDatabase;
            // A picked file always has a non-empty extension through the dialog filter. The
            // empty-extension case arises only from the cancelled dialog above or an extensionless
            // loaded file.
            if (file.Extension != "")
            {
                GartatecDatabaseManager _database = new GartatecDatabaseManager(ApplicationController.DatabaseFullFilename, false);
                // The backup is taken before the copy overwrites the live database file.
                _database.CreateBackup();
                System.IO.File.Copy(file.FullName, ApplicationController.DatabaseFullFilename, true);
                GartatecDatabaseManager _database2 = new GartatecDatabaseManager(ApplicationController.DatabaseFullFilename, true); //To add the new Tables to the old Database
                System.Windows.Forms.Application.Restart();
            }
        }

        public Command ExportButtonCommand
        {
            get
            {
                if (_exportButtonCommand == null)
                {
                    _exportButtonCommand = new Command();
                    _exportButtonCommand.Executed += OnExportButtonCommand_Executed;
                }

                return _exportButtonCommand;
            }
        }

        /// <summary>
        /// Copies the live database file as it is on disk to the chosen target.
        /// </summary>
        private void OnExportButtonCommand_Executed(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog()
            {
                Filter = "GARTATEC Database (*.db3)|*.db3|All Files (*.*)|*.*"
            };
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // An existing target is replaced, after the dialog's own overwrite prompt.
                System.IO.File.Copy(ApplicationController.DatabaseFullFilename, dlg.FileName, true);
            }
        }

        /// <summary>
        /// Setting the same reference again does nothing. Any change re-queries the hardware cache,
        /// so _onlinePipetteInterface always belongs to the current port, or is null.
        /// </summary>
        public IPortInformation SelectedComPort
        {
            get { return _selectedComPort; }
            set
            {
                if (_selectedComPort == value) return;
                _selectedComPort = value;
                _onlinePipetteInterface = GetInterfaceOnComPort();
            }
        }

        /// <summary>
        /// Lazily created DotNetBar command wired to the confirmed database reset.
        /// </summary>
        public Command ResetDbButtonCommand
        {
            get
            {
                if (_resetDbButtonCommand == null)
                {
                    _resetDbButtonCommand = new Command();
                    _resetDbButtonCommand.Executed += OnResetDbButtonCommand_Executed;
                }

                return _resetDbButtonCommand;
            }
        }
        /// <summary>
        /// Built once in the constructor; their can-execute tests read _offlinePipetteInterface
        /// each time they are evaluated.
        /// </summary>
        public RelayCommand PipettorCommand { get; }
        public RelayCommand V96ControlUnitCommand { get; }
        public RelayCommand V96BaseUnitCommand { get; }
        public RelayCommand AssistCommand { get; }
        public RelayCommand AssistPlusCommand { get; }
        public RelayCommand Mini96Command { get; }
        public RelayCommand IntramagCommand { get; }
        public RelayCommand CancelCommand { get; }
        public RelayCommand BatchModeCommand { get; }
        public RelayCommand FactoryResetDatabase { get; }
        public RelayCommand ReindexDatabase { get; }

        /// <summary>
        /// Asks for confirmation first. On Yes it sets the reset flag and calls the
        /// Application.Exit overload whose argument reports whether a form cancelled the exit; that
        /// result is not read here.
        /// </summary>
        private void OnResetDbButtonCommand_Executed(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(LanguageManager[LANGUAGE.TEXT.TEXT_ResetDatabaseToDefaultAreYouSure], "Info", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                Context.DataBaseConfig.ResetDatabase = true;
                Application.Exit(new System.ComponentModel.CancelEventArgs());
            }
        }
        #endregion
        #region ' Overriden base-class methods'

        /// <summary>
        /// The cancel flag passes through the base class and then the batch view model;
        /// auto-connect is enabled again afterwards in either case.
        /// </summary>
        public override void Deactivate(ref bool cancel)
        {
            base.Deactivate(ref cancel);
            BatchProgrammingVM?.Deactivate(ref cancel);
            Context.AutoConnectEnable();
        }

        /// <summary>
        /// Auto-connect is turned off before Disconnect is queued on every connected cached
        /// interface. ToList takes a snapshot, so the loop does not enumerate the cache itself
        /// while commands are being added.
        /// </summary>
        public override void Activate()
        {
            base.Activate();

            Context.AutoConnectDisable();
            Context.HardwareManager.InterfaceCache.ToList().ForEach(i =>
            {
                if (i.Value.IsConnected)
                {
                    // The null passed here means the Disconnect command gets no completion
                    // callback.
                    HardwareCommand command = new HardwareCommand(HardwareCommand.CommandType.Disconnect, null);
                    i.Value.Add(command);
                }
            });
        }

        /// <summary>
        /// Each created view receives this view model as its data source.
        /// </summary>
        protected override System.Windows.Forms.Control CreateView()
        {
            return new ServiceView(this);
        }
        #endregion
        #region ' IReportProgressChanged implementaion '
        /// <summary>
        /// Raised on the GUI thread, after MainProgressValue and MainProgressStatusText have taken
        /// the new values.
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// Post queues the update without blocking the worker thread that reports progress. For
        /// example, a report of (42, "Writing 42%") sets the value to 42 and the text to that
        /// string. A non-string UserState gives a null text.
        /// </summary>
        private void OnProgressChanged(ProgressChangedEventArgs e)
        {
            Context.GuiSyncContext.Post(a =>
            {
                MainProgressValue = e.ProgressPercentage;
                MainProgressStatusText = e.UserState as String;

                ProgressChanged?.Invoke(this, e);
            }, null);
        }
        #endregion
        #region ' IDisposable implementation '

        /// <summary>
        /// Enables auto-connect again, as Deactivate does, so it is restored even when the view
        /// model is disposed without being deactivated.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            Context.AutoConnectEnable();
        }

        #endregion
    }
}
