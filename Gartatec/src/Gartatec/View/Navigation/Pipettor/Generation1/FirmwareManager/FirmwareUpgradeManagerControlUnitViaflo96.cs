/*
 * Drives the ROM-writing steps of a firmware upgrade by overriding the base workflow's prepare and
 * completion hooks. The disconnect step puts the device into transparent mode through a command
 * while a dialog asks the user to do this by hand on the device. The dialog's button cancels that
 * command, and the command's completion closes the dialog before calling the handler that was
 * passed in. A successful transparent-mode entry leads to the internal ROM write. Its success
 * leads to the external ROM write and then to a Connect command. A failed write offers a retry
 * through transparent mode, or cancels the upgrade.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HardwareInterface;
using HardwareInterface.Commands;
using GARTATEC.View.HelperClasses;
using BusinessObject;

namespace GARTATEC.View.Navigation.Pipettor.Generation1.FirmwareManager
{
    public class FirmwareUpgradeManagerControlUnitViaflo96 : FirmwareUpgradeManagerControlUnit
    {
        /// <summary>
        /// Set on the GUI thread while the transparent-mode prompt is open, and set back to null
        /// when the command completes; null means no prompt is open.
        /// </summary>
        private MessageBoxEx _enterTransparentModeDialog;
        
        public FirmwareUpgradeManagerControlUnitViaflo96(Pipette pipettor, IInterface hardwareInterface, ApplicationController context)
            : base(pipettor, hardwareInterface, context)
        {
            
        }

        protected override void HandleWriteInternalRomCommandCompleted(Command command)
        {
            // Any state other than Success counts as failure, including a command canceled from
            // the prompt; only Retry goes on, and any other answer ends the upgrade.
            if(command.State != Command.CommandState.Success)
            {
                if(Context.Show(LanguageManager[(int)Language.LanguageText.TextInterruptedSetReconnectPipettor],
                                ApplicationController.ApplicationName,
                                MessageBoxButtons.RetryCancel,
                                MessageBoxIcon.Error) == DialogResult.Retry)
                {
                    // The retry path re-enters transparent mode and then writes the internal ROM
                    // again before the external firmware.
                    EnterTransparentMode(OnReenterTransparentModeForInternalRomCompleted);
                }
                else
                {
                    OnFirmwareUpgradeCanceled();
                }
            }
            else
            {
                // Success goes straight on to the external ROM write, so the internal ROM is
                // written before the external one on this path.
                PrepareWritingExternalRom();
            }
        }

        protected override void HandleWriteExternalRomCommandCompleted(Command command)
        {
            if (command.State != Command.CommandState.Success)
            {
                if (Context.Show(LanguageManager[(int)Language.LanguageText.TextInterruptedSetReconnectPipettor],
                                ApplicationController.ApplicationName,
                                MessageBoxButtons.RetryCancel,
                                MessageBoxIcon.Error) == DialogResult.Retry)
                {
                    // After transparent mode is entered again, the handler passed here decides
                    // which write comes next.
                    EnterTransparentMode(OnEnterTransparentModeForExternalRomCompleted);
                }
                else
                {
                    OnFirmwareUpgradeCanceled();
                }
            }
            else
            {
                // Connect is reached only after the external write reports Success.
                PrepareReconnect();
            }
        }

        public override void PrepareBackup()
        {
            base.PrepareBackup();
            // Base preparation runs before the command is queued, the same order every Prepare
            // override in this class follows.
            EnqueueBackupCommand();
        }

        protected override void PrepareDisconnect()
        {
            base.PrepareDisconnect();
            // Instead of a disconnect command, the device is switched to transparent mode, which
            // needs the user to act on the device; only a Success result leads to the internal ROM
            // write.
            EnterTransparentMode(OnEnterTransparentModeForInternalRomCompleted);
        }

        protected override void PrepareWritingInternalRom()
        {
            base.PrepareWritingInternalRom();
            EnqueueInternalFirmwareUpgradeCommand();
        }

        protected override void PrepareWritingExternalRom()
        {
            base.PrepareWritingExternalRom();
            EnqueueExternalFirmwareUpgradeCommand();
        }

        protected override void PrepareReconnect()
        {
            base.PrepareReconnect();
            // The Connect command is queued with a null completion handler, unlike transparent
            // mode, which always gets its own callback.
            EnqueueCommand(new Command(Command.CommandType.Connect, null));
        }

        protected override void PrepareRecovery()
        {
            base.PrepareRecovery();

            EnqueueRecoveryCommand();
        }

        /// <summary>
        /// Callback for the first transparent-mode entry, from PrepareDisconnect; any result other
        /// than Success, such as a cancel from the prompt, ends the upgrade.
        /// </summary>
        private void OnEnterTransparentModeForInternalRomCompleted(Command command)
        {
            if (command.State == Command.CommandState.Success)
            {
                PrepareWritingInternalRom();
            }
            else
            {
                OnFirmwareUpgradeCanceled();
            }
        }

        /// <summary>
        /// Used only when retrying after a failed internal write; writes the internal ROM again.
        /// </summary>
        private void OnReenterTransparentModeForInternalRomCompleted(Command command)
        {
            if (command.State == Command.CommandState.Success)
            {
                PrepareWritingInternalRom();
            }
            else
            {
                OnFirmwareUpgradeCanceled();
            }
        }

        /// <summary>
        /// Callback for the retry after a failed external write; any result other than Success
        /// cancels the upgrade.
        /// </summary>
        private void OnEnterTransparentModeForExternalRomCompleted(Command command)
        {
            if (command.State == Command.CommandState.Success)
            {
                PrepareWritingInternalRom();
            }
            else
            {
                OnFirmwareUpgradeCanceled();
            }
        }

        /// <summary>
        /// Queues an EnterTransparentMode command and then shows a prompt telling the user to enter
        /// the mode by hand; on completion the prompt is closed first, then commandCompletedHandler
        /// runs.
        /// </summary>
        public void EnterTransparentMode(CommandCompletedHandler commandCompletedHandler)
        {
            Command c = new Command(Command.CommandType.EnterTransparentMode, (command1 => {
                // Send runs the close synchronously on the GUI thread, so the prompt is gone
                // before the handler runs and possibly shows its own retry dialog.
                Context.GuiSyncContext.Send(state =>
                {
                    if(_enterTransparentModeDialog != null)
                    {
                        _enterTransparentModeDialog.Close();
                        _enterTransparentModeDialog = null;
                    }
                }, null);
                commandCompletedHandler(command1);
            }));
            HardwareInterface.Add(c);

            Context.GuiSyncContext.Send(delegate
                                        {
                                            _enterTransparentModeDialog = new MessageBoxEx(LanguageManager[(int) Language.LanguageText.TextSetModelTransparentModeEnterManually],
                                                                                           LanguageManager[(int)Language.LanguageText.CogKeyText],
                                                                                           DialogResult.Cancel,
                                                                                           SystemIcons.Information,
                                                                                           Context.MainForm)
                                                                      {
                                                                          TopMost = true,
                                                                          StartPosition = FormStartPosition.CenterParent
                                                                      };
                                            // The button only asks for the pending command to be
                                            // canceled; the prompt is not closed here, since
                                            // closing is done in the command's completion
                                            // callback.
                                            _enterTransparentModeDialog.ButtonClicked += (sender, args) =>
                                                                                         {
                                                                                             c.CancelAsync();
                                                                                         };
                                            // Making the prompt an owned form of the main window,
                                            // and also TopMost, keeps it above the main window
                                            // while the user works on the device.
                                            Context.MainForm.AddOwnedForm(_enterTransparentModeDialog);
                                            _enterTransparentModeDialog.Show(MainViewModel.View);
                                        }, null);
        }

        protected override string DisconnectMessage
        {
            get
            {
                // Builds an instruction line, a blank line, then one line per upgrade step, each
                // ending in a newline.
                return LanguageManager[(int) Language.LanguageText.TextInitializeVSClosePCFinish] + Environment.NewLine + Environment.NewLine +
                       LanguageManager[(int)Language.LanguageText.TextInitializeVSFirmwareShutdown] + Environment.NewLine +
                       LanguageManager[(int)Language.LanguageText.TextInitializeVSFirmwareWriteInternalRom] + Environment.NewLine +
                       LanguageManager[(int)Language.LanguageText.TextInitializeVSFirmwareWriteExternalRom] + Environment.NewLine +
                       LanguageManager[(int)Language.LanguageText.TextInitializeVSFirmwareWriteAddressCalib] + Environment.NewLine +
                       LanguageManager[(int)Language.LanguageText.TextInitializeVSFirmwareRestart] + Environment.NewLine +
                       LanguageManager[(int)Language.LanguageText.TextInitializeVSFirmwareReset] + Environment.NewLine;
            }
        }
    }
}
