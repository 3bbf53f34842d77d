/*
 * Drives a base-unit firmware upgrade. Start(files) takes the first file name, reports a
 * connecting message, queues an EnterBaseUnitBootloaderMode command and shows a non-modal prompt
 * with a Cancel button. When that command finishes, the prompt is closed on the GUI thread. On
 * success, a BaseUnitFirmwareUpgrade command with the stored file name is queued through
 * EnqueueCommand. The result of that command comes back through HandleCommandCompleted: a failure
 * offers Retry, which starts again at the bootloader step, or Cancel. Both ending paths report 100
 * and complete the workflow.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HardwareInterface;
using HardwareInterface.Commands;
using GARTATEC.View.HelperClasses;
using BO = BusinessObject;

namespace GARTATEC.View.Navigation.Pipettor.Generation2.FirmwareManager
{
    public class FirmwareUpgradeManagerBaseUnitViaflo96 : PipetteWorkflow
    {
        /// <summary>
        /// Set by Start(string) and reused on every retry, so a retry always flashes the same file.
        /// </summary>
        private string _baseUnitRomFilename;

        /// <summary>
        /// Holds the bootloader prompt while the bootloader command is pending. It is only set and
        /// cleared inside GUI-thread Send callbacks.
        /// </summary>
        private MessageBoxEx _enterBootLoaderModeDialog;

        public FirmwareUpgradeManagerBaseUnitViaflo96(BO.Pipette pipettor, IInterface hardwareInterface, ApplicationController context) 
            : base(pipettor, hardwareInterface, context)
        {
        }

        public override void Start(string[] files)
        {
            // At least one name is required. Only files[0] is used and any further names are
            // ignored.
            if (files.Length == 0)
            {
                throw new ArgumentException("Invalid rom file names!", "files");
            }

            // The base call sets IsBusy, so the upgrade command's completion reaches
            // HandleCommandCompleted.
            base.Start(files);

            Start(files[0]);
        }

        /// <summary>
        /// Does not set IsBusy itself. It relies on Start(string[]) having done so, because
        /// otherwise the upgrade result never reaches HandleCommandCompleted.
        /// </summary>
        public void Start(string filename)
        {
            this._baseUnitRomFilename = filename;

            this.OnProgressChanged(new System.ComponentModel.ProgressChangedEventArgs(0, this.LanguageManager[(int)LANGUAGE.MESSAGE.MESSAGE_PLEASE_WAIT_WHILE_CONNECTING_TO_DEVICE]));

            this.EnterBaseUnitBootloader(this.OnEnterBaseUnitBootloaderCompleted);
        }

        /// <summary>
        /// Runs from the bootloader command's own callback. HandleCommandCompleted ignores that
        /// command type.
        /// </summary>
        private void OnEnterBaseUnitBootloaderCompleted(Command command)
        {
            if (command.State == Command.CommandState.Success)
            {
                this.EnqueueBaseUnitUpgradeCommand();
            }
            else
            {
                this.OnFirmwareUpgradeCanceled();
            }
        }

        protected override void OnCommandProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Example: a command progress of 42 becomes percentage 42, with the downloading text
            // followed by "42%".
            this.OnProgressChanged(new System.ComponentModel.ProgressChangedEventArgs(e.ProgressPercentage, string.Format("{0} {1}%", this.LanguageManager[(int)LANGUAGE.TEXT.TEXT_DOWNLOADING_PLEASE_WAIT], e.ProgressPercentage)));
        }

        private void EnqueueBaseUnitUpgradeCommand()
        {
            // Reports 1 with the plain downloading text until the command's own percentage updates
            // arrive.
            this.OnProgressChanged(new System.ComponentModel.ProgressChangedEventArgs(1, this.LanguageManager[(int)LANGUAGE.TEXT.TEXT_DOWNLOADING_PLEASE_WAIT]));

            CommandFirmwareUpgrade command = new CommandFirmwareUpgrade(Command.CommandType.BaseUnitFirmwareUpgrade, this._baseUnitRomFilename, null, true);

            // Queued through EnqueueCommand rather than Add, so its progress is reworded by the
            // override above.
            this.EnqueueCommand(command);
        }

        protected override void HandleCommandCompleted(Command command)
        {
            // Bootloader, connect and any other commands that finish on the shared interface fall
            // through without effect.
            if (command.Type == Command.CommandType.BaseUnitFirmwareUpgrade)
            {
                OnBaseUnitFirmwareUpgradeCommandComplete(command);
            }
        }

        protected virtual void OnBaseUnitFirmwareUpgradeCommandComplete(Command command)
        {
            if (command.State != Command.CommandState.Success)
            {
                // Context.Show blocks until the user answers. Retry goes back to the bootloader
                // step with the same file and leaves IsBusy true, so the next upgrade result is
                // still observed.
                if (this.Context.Show(this.LanguageManager[(int)LANGUAGE.TEXT.TEXT_COULDNOT_COMMUNICATE_PLEASE_TRY_AGAIN], ApplicationController.ApplicationName, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                {
                    this.EnterBaseUnitBootloader(this.OnEnterBaseUnitBootloaderCompleted);
                }
                else
                {
                    this.OnFirmwareUpgradeCanceled();
                }
            }
            else
            {
                this.OnFirmwareUpgradeDone();
            }
        }

        protected virtual void OnFirmwareUpgradeDone()
        {
            // Reports 100 with the restart message, then clears IsBusy and raises
            // WorkflowCompleted.
            this.OnProgressChanged(new System.ComponentModel.ProgressChangedEventArgs(100, this.LanguageManager[(int)LANGUAGE.TEXT.TEXT_DOWNLOAD_COMPLETE_PLEASE_RESTART_YOUR_PC_AND_OR_PIPETTE]));
            this.OnWorkflowCompleted();
        }

        protected virtual void OnFirmwareUpgradeCanceled()
        {
            // A failed bootloader step, or Cancel after a failed upgrade, ends here, also at 100.
            this.OnProgressChanged(new System.ComponentModel.ProgressChangedEventArgs(100, this.LanguageManager[(int)LANGUAGE.TEXT.TEXT_DOWNLOAD_CANCELED]));
            this.OnWorkflowCompleted();
        }

        private void EnterBaseUnitBootloader(CommandCompletedHandler commandCompletedHandler)
        {
            // The wrapper closes the prompt with Send, which waits for the GUI thread. The dialog
            // is therefore gone before the caller's handler runs, and that handler may show the
            // Retry box or open a new prompt.
            Command command = new Command(Command.CommandType.EnterBaseUnitBootloaderMode, new CommandCompletedHandler(delegate(Command command1)
            {
                Context.GuiSyncContext.Send(state =>
                {
                    if (this._enterBootLoaderModeDialog != null)
                    {
                        this._enterBootLoaderModeDialog.Close();
                        this._enterBootLoaderModeDialog = null;
                    }
                }, null);

                commandCompletedHandler(command1);
            }));

            // Added directly rather than through EnqueueCommand, so no progress handler is
            // attached and its result is handled only by the callback above.
            this.HardwareInterface.Add(command);

            this.Context.GuiSyncContext.Send(state =>
            {
                this._enterBootLoaderModeDialog = new MessageBoxEx(LanguageManager[(int)LANGUAGE.TEXT.TEXT_CONNECT_CHARGER_BASE_UNIT_TO_POWER_FOR_SAFE_UPGRADE], LanguageManager[(int)LANGUAGE.TEXT.TEXT_BOOTLOADER], DialogResult.Cancel, SystemIcons.Information, null)
                {
                    TopMost = true,
                    StartPosition = FormStartPosition.CenterParent
                };
                // The prompt's button calls CancelAsync on the pending bootloader command. The
                // outcome then arrives through the completion callback, like any other finish.
                this._enterBootLoaderModeDialog.ButtonClicked += delegate(object sender, EventArgs args)
                {
                    command.CancelAsync();
                };
                // The main form owns the prompt and it is shown without a modal call, so Send
                // returns at once and the workflow keeps waiting on the command.
                this.Context.MainForm.AddOwnedForm(this._enterBootLoaderModeDialog);
                this._enterBootLoaderModeDialog.Show(this.MainViewModel.View);
            }, null);
        }
    }
}
