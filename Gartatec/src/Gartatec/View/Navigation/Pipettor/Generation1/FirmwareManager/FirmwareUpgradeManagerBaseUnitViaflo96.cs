/*
 * Drives a firmware upgrade of a pipette base unit as a chain of asynchronous hardware commands.
 * Start records the ROM file and queues a bootloader-entry command while a notice is shown on the
 * GUI thread; that command's completion closes the notice and, on success, queues the upgrade
 * command. Upgrade progress is rewritten as percentage text. The upgrade's completion either ends
 * the workflow or, after a failure, offers a retry that restarts from the bootloader step. Success
 * and cancellation both report 100 percent and complete the workflow, differing only in their
 * message.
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
    public class FirmwareUpgradeManagerBaseUnitViaflo96 : PipetteWorkflow
    {
        /// <summary>
        /// Set by Start(string) and read only when the upgrade command is built, so a retry reuses
        /// the same file.
        /// </summary>
        private string _baseUnitRomFilename;
        /// <summary>
        /// Notice shown while the bootloader command runs; it is created, closed and cleared only
        /// inside GuiSyncContext.Send calls, and is null whenever no notice is open.
        /// </summary>
        private MessageBoxEx _enterBootLoaderModeDialog;

        public FirmwareUpgradeManagerBaseUnitViaflo96(Pipette pipettor, IInterface hardwareInterface, ApplicationController context)
            : base(pipettor, hardwareInterface, context)
        {
        }

        /// <summary>
        /// Only the first file is used; an empty array is rejected before the base workflow is
        /// started.
        /// </summary>
        public override void Start(string[] files)
        {
            if (files.Length == 0)
                throw new ArgumentException("Invalid rom file names!", "files");

            base.Start(files);
            Start(files[0]);
        }

        public void Start(string filename)
        {
            _baseUnitRomFilename = filename;
            // Progress 0 marks the beginning, and this message is reported before the bootloader
            // request is queued.
            OnProgressChanged(new ProgressChangedEventArgs(0, LanguageManager[LanguageConstants.UpgradeDisconnectMessage]));
            EnterBaseUnitBootloader(OnEnterBaseUnitBootloaderCompleted);
        }

        /// <summary>
        /// Any state other than Success, including a command cancelled from the notice's button,
        /// ends the workflow as cancelled rather than offering a retry.
        /// </summary>
        private void OnEnterBaseUnitBootloaderCompleted(Command command)
        {
            if(command.State == Command.CommandState.Success)
            {
                EnqueueBaseUnitUpgradeCommand();
            }
            else
            {
                OnFirmwareUpgradeCanceled();
            }
        }

        /// <summary>
        /// Keeps the command's percentage and builds the text from it; for example, 42 becomes the
        /// localized upgrading text followed by "42%".
        /// </summary>
        protected override void OnCommandProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            OnProgressChanged(
                new ProgressChangedEventArgs(
                    e.ProgressPercentage,
                    String.Format("{0} {1}%", LanguageManager[LanguageConstants.PipetteFirmwareUpgradeUpgrading], e.ProgressPercentage)));
        }

        private void EnqueueBaseUnitUpgradeCommand()
        {
            // Progress 1 rather than 0 shows that the bootloader step has passed.
            OnProgressChanged(new ProgressChangedEventArgs(1, LanguageManager[LanguageConstants.PipetteFirmwareUpgradeUpgrading]));
            var command = new CommandFirmwareUpgrade(Command.CommandType.BaseUnitFirmwareUpgrade, _baseUnitRomFilename);
            EnqueueCommand(command);
        }

        /// <summary>
        /// Completions of any other command type are ignored here.
        /// </summary>
        protected override void HandleCommandCompleted(Command command)
        {
            switch (command.Type)
            {
                case Command.CommandType.BaseUnitFirmwareUpgrade:
                        OnBaseUnitFirmwareUpgradeCommandComplete(command);
                    break;
            }
        }

        /// <summary>
        /// A failed upgrade asks the user what to do. Retry starts over from entering the
        /// bootloader with a new notice, so the loop can repeat until the upgrade succeeds or the
        /// user chooses Cancel.
        /// </summary>
        protected virtual void OnBaseUnitFirmwareUpgradeCommandComplete(Command command)
        {
            if (command.State != Command.CommandState.Success)
            {
                if (Context.Show(LanguageManager[LanguageConstants.PipetteInternalFirmwareUpgradeFailure], ApplicationController.ApplicationName, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error)
                   == DialogResult.Retry)
                {
                    EnterBaseUnitBootloader(OnEnterBaseUnitBootloaderCompleted);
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

        protected virtual void OnFirmwareUpgradeDone()
        {
            OnProgressChanged(new ProgressChangedEventArgs(100, LanguageManager[LanguageConstants.PipetteFirmwareUpgradeDone]));
            OnWorkflowCompleted();
        }

        /// <summary>
        /// Both end paths call OnWorkflowCompleted, so listeners can tell success from cancellation
        /// only by the progress message.
        /// </summary>
        protected virtual void OnFirmwareUpgradeCanceled()
        {
            OnProgressChanged(new ProgressChangedEventArgs(100, LanguageManager[LanguageConstants.PipetteFirmwareUpgradeCanceled]));
            OnWorkflowCompleted();
        }

        private void EnterBaseUnitBootloader(CommandCompletedHandler commandCompletedHandler)
        {
            // The completion callback closes the notice synchronously on the GUI thread before
            // passing the command on. This way the notice is gone before the next step reports
            // progress or shows a dialog.
            var command1 = new Command(Command.CommandType.EnterBaseUnitBootloaderMode,
                                       command =>
                                           {
                                               Context.GuiSyncContext.Send(obj =>
                                                                               {
                                                                                   if (_enterBootLoaderModeDialog != null)
                                                                                   {
                                                                                       _enterBootLoaderModeDialog.Close();
                                                                                       _enterBootLoaderModeDialog = null;
                                                                                   }
                                                                               },
                                                                           null);
                                               commandCompletedHandler(command);
                                           });
            // The command is queued before the notice exists; the notice is created afterwards in
            // the second Send call.
            HardwareInterface.Add(command1);

            Context.GuiSyncContext.Send(
                obj =>
                    {
                        _enterBootLoaderModeDialog = new MessageBoxEx(LanguageManager[LanguageConstants.PipettePressStopButtonMessage],
                                                                      LanguageManager[LanguageConstants.Notification], DialogResult.Cancel, System.Drawing.SystemIcons.Information)
                                                         {
                                                             TopMost = true,
                                                             StartPosition = FormStartPosition.CenterParent
                                                         };
                        // Clicking the notice's button calls CancelAsync on the bootloader
                        // command; any completion other than Success then ends the workflow as
                        // cancelled.
                        _enterBootLoaderModeDialog.ButtonClicked += (sender, args) => command1.CancelAsync();
                        Context.MainForm.AddOwnedForm(_enterBootLoaderModeDialog);
                        _enterBootLoaderModeDialog.Show(MainViewModel.View);
                    },
                null);
        }
    }
}
