/*
 * Drives a control-unit firmware upgrade as a state machine that moves forward as commands
 * complete. Start stores the two ROM file paths and enters the backup phase.
 * HandleCommandCompleted then routes each finished command to a handler: on failure it asks the
 * user to retry or cancel, and on success it calls the next Prepare step. Each Prepare step sets
 * State, ProgressMessageTemplate and the current progress band together, and both progress
 * overloads read all three, so they must change in step. The phases run backup, wait for
 * disconnect, internal ROM, external ROM, wait for communication and recovery, and Connect results
 * move the workflow out of the two wait phases.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using HardwareInterface;
using BusinessObject;
using HardwareInterface.Commands;
using GARTATEC.View.HelperClasses;

namespace GARTATEC.View.Navigation.Pipettor.Generation1.FirmwareManager
{
    /// <summary>
    /// Workflow that upgrades a control unit. It backs up settings, waits for the unit to
    /// disconnect, writes internal ROM and then external ROM, reconnects, and restores the backup.
    /// Each phase maps onto its own band of the overall progress bar.
    /// </summary>
    public abstract class FirmwareUpgradeManagerControlUnit : PipetteWorkflow
    {
        #region Consts

        /// <summary>
        /// Progress bands: backup 0-15, internal ROM 15-50, external ROM 50-85, recovery 85-100.
        /// </summary>
        protected const int ProgressStartValue = 0;
        protected const int BackupProgressEndValue = 15;
        protected const int InternalRomProgressEndValue = 50;
        protected const int ExternalRomProgressEndValue = 85;
        protected const int ProgressEndValue = 100;

        /// <summary>
        /// WaitForDisconnect and WaitForCommunication have no band of their own; their Prepare
        /// steps pin the bar at a single value instead.
        /// </summary>
        protected enum FirmwareUpgradeState { Backup, WaitForDisconnect, UpgradeInternalRom, UpgradeExternalRom, WaitForCommunication, Recovery }

        #endregion

        #region Fields

        /// <summary>
        /// Set by Start and read each time a write command is built, so a retry writes the same
        /// file again.
        /// </summary>
        private string _internalRomFileFullName;
        private string _externalRomFileFullName;

        #endregion

        #region Abstract Properties

        /// <summary>
        /// Shown in a modal dialog each time a Connect fails while waiting for communication after
        /// flashing.
        /// </summary>
        protected abstract string DisconnectMessage { get; }

        #endregion

        #region Properties

        /// <summary>
        /// The band that the current phase maps its 0-100 progress into; each Prepare step sets it,
        /// and both OnProgressChanged paths read it.
        /// </summary>
        protected int CurrentProgressStartValue { get; set; }
        protected int CurrentProgressEndValue { get; set; }
        /// <summary>
        /// Phase templates end in " {0}%", which is filled with the phase percentage; wait-state
        /// templates are used as the text itself.
        /// </summary>
        protected string ProgressMessageTemplate { get; private set; }
        protected FirmwareUpgradeState State { get; private set; }
        /// <summary>
        /// Set from a successful backup result and handed to CommandRecovery when a recovery
        /// command is built.
        /// </summary>
        protected Backup Backup { get; private set; }

        #endregion

        #region Constructors

        protected FirmwareUpgradeManagerControlUnit(Pipette pipettor, IInterface hardwareInterface, ApplicationController context)
            : base(pipettor, hardwareInterface, context)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// With the default 0 this reports the start of the band. Example: right after
        /// PrepareWritingExternalRom it gives 50 on the bar and 0 in the message.
        /// </summary>
        protected virtual void OnProgressChanged(int percentage = 0)
        {
            var progressValue = CalculateProgressValue(CurrentProgressStartValue, CurrentProgressEndValue, percentage);

            var overallPercentage = CalculateOverallPercentage(progressValue);

            OnProgressChanged(new ProgressChangedEventArgs(progressValue, string.Format(ProgressMessageTemplate, overallPercentage)));
        }

        /// <summary>
        /// Maps a running command's own percentage into the band. Example: external ROM at 50%
        /// gives 50 + (int)(0.35*50) = 67, and round(100/35*17) = 49 is shown, because of the
        /// truncation.
        /// </summary>
        protected override void OnCommandProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var progressValue = CalculateProgressValue(CurrentProgressStartValue, CurrentProgressEndValue, e.ProgressPercentage);

            var overallPercentage = CalculateOverallPercentage(progressValue);

            OnProgressChanged(new ProgressChangedEventArgs(progressValue, string.Format(ProgressMessageTemplate, overallPercentage)));
        }

        /// <summary>
        /// The cast truncates the product. When start equals end, as in the wait states, every
        /// percentage gives the start value.
        /// </summary>
        protected virtual int CalculateProgressValue(int startValue, int endValue, int percentage)
        {
            var progressRange = endValue - startValue;

            // Maps a step's 0-100 onto the band. Example: band 15-50 at 40% gives 15 + 0.35*40 =
            // 29.
            return startValue + (int)((progressRange / 100.0) * percentage);
        }

        /// <summary>
        /// Turns a bar value back into a 0-100 percentage within the current phase. Example: in
        /// UpgradeInternalRom, 29 gives round(100/35*14) = 40.
        /// </summary>
        protected virtual int CalculateOverallPercentage(int value)
        {
            int stateStartValue = 0, stateEndValue = 0;
            switch (State)
            {
                case FirmwareUpgradeState.Backup:
                    stateStartValue = ProgressStartValue;
                    stateEndValue = BackupProgressEndValue;
                    break;
                case FirmwareUpgradeState.UpgradeInternalRom:
                    stateStartValue = BackupProgressEndValue;
                    stateEndValue = InternalRomProgressEndValue;
                    break;
                case FirmwareUpgradeState.UpgradeExternalRom:
                    stateStartValue = InternalRomProgressEndValue;
                    stateEndValue = ExternalRomProgressEndValue;
                    break;
                case FirmwareUpgradeState.Recovery:
                    stateStartValue = ExternalRomProgressEndValue;
                    stateEndValue = ProgressEndValue;
                    break;
            }

            // In the wait states no case matches, so range is 0 and the division gives infinity or
            // NaN. The templates for those states have no {0} placeholder, so they do not show the
            // result.
            var range = stateEndValue - stateStartValue;
            return (int)Math.Round(100 / (double)range * (value - stateStartValue), 0);
        }

        /// <summary>
        /// A null array throws at files.Length before anything is stored; entries after the second
        /// are ignored.
        /// </summary>
        public override void Start(string[] files)
        {
            // Expects the internal ROM file first and the external ROM file second.
            if (files.Length < 2)
                throw new ArgumentException("Invalid rom file names!", "files");

            base.Start(files);
            Start(files[0], files[1]);
        }

        #endregion

        #region Methods

        /// <summary>
        /// IsBusy is set before any command is queued; the paths are only stored here and used
        /// later when the write commands are built.
        /// </summary>
        public void Start(string internalFileFullName, string externalFileFullName)
        {
            IsBusy = true;
            _internalRomFileFullName = internalFileFullName;
            _externalRomFileFullName = externalFileFullName;
            // Only sets the backup state and progress. The backup command itself has to be queued
            // elsewhere.
            PrepareBackup();
        }

        /// <summary>
        /// Because every enqueue, retries included, reports percentage 0, the bar falls back to the
        /// start of the band. Example: retrying the internal ROM write drops it back to 15.
        /// </summary>
        protected override void EnqueueCommand(Command command)
        {
            // Reports the current phase's start value before each command is queued.
            OnProgressChanged();
            base.EnqueueCommand(command);
        }

        #region Command Generation

        protected virtual void EnqueueBackupCommand()
        {
            var command = new CommandBackup(Pipettor);
            EnqueueCommand(command);
        }

        protected virtual void EnqueueInternalFirmwareUpgradeCommand()
        {
            var command = new CommandFirmwareUpgrade(Command.CommandType.WriteInternalRom, _internalRomFileFullName);
            EnqueueCommand(command);
        }

        protected virtual void EnqueueExternalFirmwareUpgradeCommand()
        {
            var command = new CommandFirmwareUpgrade(Command.CommandType.WriteExternalRom, _externalRomFileFullName);
            EnqueueCommand(command);
        }

        protected virtual void EnqueueRecoveryCommand()
        {
            var command = new CommandRecovery(Backup, Pipettor);
            EnqueueCommand(command);
        }

        #endregion

        /// <summary>
        /// Completions of WriteVersion and of any type not listed are ignored and do not change
        /// State.
        /// </summary>
        protected override void HandleCommandCompleted(Command command)
        {
            switch (command.Type)
            {
                case Command.CommandType.Connect:
                    HandleConnectCommandCompleted(command);
                    break;
                case Command.CommandType.Backup:
                    HandleBackupCommandCompleted(command);
                    break;
                case Command.CommandType.WriteInternalRom:
                    HandleWriteInternalRomCommandCompleted(command);
                    break;
                case Command.CommandType.WriteExternalRom:
                    HandleWriteExternalRomCommandCompleted(command);
                    break;
                case Command.CommandType.Recovery:
                    HandleRecoveryCommandCompleted(command);
                    break;

                case Command.CommandType.ReadVersion:
                    HandleReadVersionCommandCompleted(command);
                    break;

                case Command.CommandType.WriteVersion:
                    break;
            }
        }

        /// <summary>
        /// Only the first returned version is kept. State is left as it is, so this does not move
        /// the workflow on.
        /// </summary>
        private void HandleReadVersionCommandCompleted(Command command)
        {
            if (command.State != Command.CommandState.Success)
                return;

            // A null result passes the cast and is caught by the check below.
            var results = (Version[]) command.Result;

            if (results == null || results.Length == 0)
                return;

            Pipettor.PipetteVersion = results[0];
        }

        protected virtual void HandleConnectCommandCompleted(Command command)
        {
            // A successful connect while waiting for a disconnect means the unit never left normal
            // mode. The user is warned and the connect is retried until it fails.
            if (command.State == Command.CommandState.Success)
            {
                // Connect results in any state other than the two wait states are ignored.
                switch (State)
                {
                    case FirmwareUpgradeState.WaitForDisconnect:
                        Context.Show(LanguageManager[LanguageConstants.PipetteFirmwareUpgradeFailure], ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        EnqueueCommand(new Command(Command.CommandType.Connect));
                        break;
                    case FirmwareUpgradeState.WaitForCommunication:
                        // The unit answers again after flashing, so the stored backup can now be
                        // restored.
                        PrepareRecovery();
                        break;
                }
            }
            else
            {
                switch (State)
                {
                    // A failed connect here is the expected sign that the unit has disconnected,
                    // so flashing begins.
                    case FirmwareUpgradeState.WaitForDisconnect:
                        PrepareWritingInternalRom();
                        break;
                    // After flashing, the connect is polled until the unit answers. Each failure
                    // asks the user to act and tries again.
                    case FirmwareUpgradeState.WaitForCommunication:
                        // Send runs the dialog on the GUI context and waits for it, so the next
                        // Connect is queued only after the user closes the dialog.
                        Context.GuiSyncContext.Send(obj =>
                            MessageBoxEx.ShowDialog(
                                DisconnectMessage,
                                LanguageManager[LanguageConstants.Message],
                                DialogResult.OK,
                                System.Drawing.SystemIcons.Information,
                                Context.MainForm),
                            null);

                        EnqueueCommand(new Command(Command.CommandType.Connect));
                        break;
                }
            }
        }

        /// <summary>
        /// On Retry the backup is queued again and stays in the Backup state. On Cancel the
        /// workflow ends with the bar at 100.
        /// </summary>
        protected virtual void HandleBackupCommandCompleted(Command command)
        {
            if (command.State != Command.CommandState.Success)
            {
                if (Context.Show(LanguageManager[LanguageConstants.PipetteBackupFailure], ApplicationController.ApplicationName, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error)
                    == DialogResult.Retry)
                {
                    EnqueueBackupCommand();
                }
                else
                {
                    OnFirmwareUpgradeCanceled();
                }
            }
            else
            {
                // The result is cast directly to Backup, so a successful backup must return that
                // type.
                Backup = (Backup)command.Result;
                // The cleaned backup is saved to the database before disconnecting, so a copy
                // exists if flashing fails.
                Backup.CleanCustomPrograms("-");

                // The backup is serialized through the import/export manager and then persisted.
                // This finishes before the state changes to WaitForDisconnect.
                Context.DatabaseManager.Persist(Context.ImportExportManager.SerializeBackup(Backup));

                PrepareDisconnect();
            }
        }

        /// <summary>
        /// On success the workflow moves into the external ROM band. A failure leaves State as
        /// UpgradeInternalRom, so a retry keeps the 15-50 band.
        /// </summary>
        protected virtual void HandleWriteInternalRomCommandCompleted(Command command)
        {
            if (command.State != Command.CommandState.Success)
            {
                if (Context.Show(LanguageManager[LanguageConstants.PipetteInternalFirmwareUpgradeFailure], ApplicationController.ApplicationName, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error)
                   == DialogResult.Retry)
                {
                    EnqueueInternalFirmwareUpgradeCommand();
                }
                else
                {
                    OnFirmwareUpgradeCanceled();
                }
            }
            else
            {
                PrepareWritingExternalRom();
            }
        }

        /// <summary>
        /// On success the workflow waits for the unit to communicate again, with the bar held at
        /// 85.
        /// </summary>
        protected virtual void HandleWriteExternalRomCommandCompleted(Command command)
        {
            if (command.State != Command.CommandState.Success)
            {
                // The failure message is the same one used for the internal ROM.
                if (Context.Show(LanguageManager[LanguageConstants.PipetteInternalFirmwareUpgradeFailure], ApplicationController.ApplicationName, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error)
                    == DialogResult.Retry)
                {
                    EnqueueExternalFirmwareUpgradeCommand();
                }
                else
                {
                    OnFirmwareUpgradeCanceled();
                }
            }
            else
            {
                PrepareReconnect();
            }
        }

        /// <summary>
        /// On success the workflow ends through OnFirmwareUpgradeDone. A retry rebuilds
        /// CommandRecovery from the same stored Backup.
        /// </summary>
        protected virtual void HandleRecoveryCommandCompleted(Command command)
        {
            if (command.State != Command.CommandState.Success)
            {
                if (Context.Show(LanguageManager[LanguageConstants.PipetteRecoveryFailure], ApplicationController.ApplicationName, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error)
                    == DialogResult.Retry)
                {
                    EnqueueRecoveryCommand();
                }
                else
                {
                    OnFirmwareUpgradeCanceled();
                }
            }
            else
            {
                OnFirmwareUpgradeDone();
            }
        }

        /// <summary>
        /// Public, so the backup phase can be re-entered from outside; it resets the bar to 0.
        /// </summary>
        public virtual void PrepareBackup()
        {
            State = FirmwareUpgradeState.Backup;
            ProgressMessageTemplate = LanguageManager[LanguageConstants.PipetteUpgradeBackupProgress] + " {0}%";
            CurrentProgressStartValue = ProgressStartValue;
            CurrentProgressEndValue = BackupProgressEndValue;

            OnProgressChanged();
        }

        protected virtual void PrepareDisconnect()
        {
            State = FirmwareUpgradeState.WaitForDisconnect;
            ProgressMessageTemplate = LanguageManager[LanguageConstants.UpgradeDisconnectMessage];
            // Start and end are equal, so the bar holds at 15 while waiting.
            CurrentProgressStartValue = BackupProgressEndValue;
            CurrentProgressEndValue = BackupProgressEndValue;

            OnProgressChanged();
        }

        protected virtual void PrepareWritingInternalRom()
        {
            State = FirmwareUpgradeState.UpgradeInternalRom;
            ProgressMessageTemplate = LanguageManager[LanguageConstants.PipetteUpgradeInternalFirmwareProgress] + " {0}%";
            CurrentProgressStartValue = BackupProgressEndValue;
            CurrentProgressEndValue = InternalRomProgressEndValue;

            OnProgressChanged();
        }

        protected virtual void PrepareWritingExternalRom()
        {
            State = FirmwareUpgradeState.UpgradeExternalRom;
            ProgressMessageTemplate = LanguageManager[LanguageConstants.UpgradeExternalFirmwareProgress] + " {0}%";
            CurrentProgressStartValue = InternalRomProgressEndValue;
            CurrentProgressEndValue = ExternalRomProgressEndValue;

            OnProgressChanged();
        }

        protected virtual void PrepareReconnect()
        {
            State = FirmwareUpgradeState.WaitForCommunication;
            // The communication-failure text is shown as the progress message for the whole wait.
            ProgressMessageTemplate = LanguageManager[LanguageConstants.PipetteUpgradeCommunicationFailure];
            CurrentProgressStartValue = ExternalRomProgressEndValue;
            CurrentProgressEndValue = ExternalRomProgressEndValue;

            OnProgressChanged();
        }

        protected virtual void PrepareRecovery()
        {
            State = FirmwareUpgradeState.Recovery;
            ProgressMessageTemplate = LanguageManager[LanguageConstants.PipetteRecoveryProgress] + " {0}%";
            // The last band runs from 85 to 100, so the message percentage is computed over 15 bar
            // units.
            CurrentProgressStartValue = ExternalRomProgressEndValue;
            CurrentProgressEndValue = ProgressEndValue;
            OnProgressChanged();
            // Recovery begins by reading the firmware version. A failed or empty read leaves
            // PipetteVersion as it was.
            EnqueueCommand(new Command(Command.CommandType.ReadVersion));
        }

        /// <summary>
        /// Reports 100 with a fixed message, bypassing the band mapping, and then ends the
        /// workflow.
        /// </summary>
        protected virtual void OnFirmwareUpgradeDone()
        {
            OnProgressChanged(new ProgressChangedEventArgs(ProgressEndValue, LanguageManager[LanguageConstants.PipetteFirmwareUpgradeDone]));
            OnWorkflowCompleted();
        }

        /// <summary>
        /// A cancel also sets the bar to 100; only the message tells it apart from a successful
        /// upgrade.
        /// </summary>
        protected virtual void OnFirmwareUpgradeCanceled()
        {
            OnProgressChanged(new ProgressChangedEventArgs(ProgressEndValue, LanguageManager[LanguageConstants.PipetteFirmwareUpgradeCanceled]));
            OnWorkflowCompleted();
        }

        #endregion
    }
}
