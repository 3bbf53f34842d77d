/*
 * Upgrades the control unit firmware with a single WriteInternalRom command. Start(files) requires
 * at least one name, sets IsBusy, stores the first name and queues the command. When
 * HandleCommandCompleted sees that command finish, a success shows a modal reboot message on the
 * GUI thread and then reports completion. A failure reports cancellation. Both outcomes report
 * ProgressEndValue and complete the workflow.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HardwareInterface;
using HardwareInterface.Commands;
using GARTATEC.View.HelperClasses;

namespace GARTATEC.View.Navigation.Pipettor.Generation2.FirmwareManager
{
    public class FirmwareUpgradeManagerControlUnitViaflo96 : PipetteWorkflow
    {
        protected int CurrentProgressStartValue { get; set; }
        protected int CurrentProgressEndValue { get; set; }
        protected string ProgressMessageTemplate { get; private set; }

        protected const int ProgressStartValue = 0;
        /// <summary>
        /// Both final progress reports use this value.
        /// </summary>
        protected const int ProgressEndValue = 100;

        private string _internalRomFileFullName;

        public FirmwareUpgradeManagerControlUnitViaflo96(BusinessObject.Pipette pipettor, IInterface hardwareInterface, ApplicationController context)
            :base(pipettor, hardwareInterface, context)
        {
        }


        /// <summary>
        /// Queues a Connect command with no callback. Its completion reaches HandleCommandCompleted
        /// but is ignored there, because only WriteInternalRom is handled.
        /// </summary>
        protected void PrepareReconnect()
        {
            EnqueueCommand(new Command(Command.CommandType.Connect, null));
        }

        public override void Start(string[] files)
        {
            if (files.Length < 1)
            {
                throw new ArgumentException("Invalid rom file names!", "files");
            }

            base.Start(files);

            Start(files[0]);
        }

        public void Start(string internalFileFullName)
        {
            // Setting IsBusy here as well lets this overload run on its own. After Start(string[])
            // the repeated true is a no-op in the setter, so nothing is subscribed twice.
            IsBusy = true;

            _internalRomFileFullName = internalFileFullName;

            EnqueueInternalFirmwareUpgradeCommand();
        }

        protected override void HandleCommandCompleted(Command command)
        {
            // Other commands that finish on the shared interface while the workflow is busy are
            // ignored.
            if (command.Type == Command.CommandType.WriteInternalRom)
            {
                OnFirmwareUpdateCompleted(command);
            }
        }

        protected void OnFirmwareUpdateCompleted(Command command)
        {
            // On failure the workflow reports cancellation and completes.
            if (command.State == Command.CommandState.Success)
            {
                // Send waits until the user closes the modal reboot dialog, so completion is
                // reported only after that.
                this.Context.GuiSyncContext.Send(state =>
                {
                    MessageBoxEx.ShowDialog(DisconnectMessage, LanguageManager[(int)LANGUAGE.TEXT.TEXT_REBOOT], DialogResult.OK, SystemIcons.Information, this.Context.MainForm);
                }, null);
                OnFirmwareUpgradeDone();
            }
            else
            {
                OnFirmwareUpgradeCanceled();
            }
        }

        protected void OnFirmwareUpgradeDone()
        {
            OnProgressChanged(new System.ComponentModel.ProgressChangedEventArgs(ProgressEndValue, LanguageManager[(int)LANGUAGE.TEXT.TEXT_DOWNLOAD_COMPLETE_PLEASE_RESTART_YOUR_PC_AND_OR_PIPETTE]));;
            OnWorkflowCompleted();
        }

        protected  virtual void EnqueueInternalFirmwareUpgradeCommand()
        {
            CommandFirmwareUpgrade command = new CommandFirmwareUpgrade(Command.CommandType.WriteInternalRom, _internalRomFileFullName, null, false);
            // Goes through EnqueueCommand, so the command's progress is forwarded unchanged to
            // ProgressChanged.
            EnqueueCommand(command);
        }

        protected virtual  void OnFirmwareUpgradeCanceled()
        {
            OnProgressChanged(new System.ComponentModel.ProgressChangedEventArgs(ProgressEndValue, LanguageManager[(int)LANGUAGE.TEXT.TEXT_DOWNLOAD_CANCELED]));;
            OnWorkflowCompleted();
        }

        protected string DisconnectMessage
        {
            get
            {
                // The trailing newline becomes part of the text shown in the reboot dialog.
                return LanguageManager[(int)LANGUAGE.TEXT.TEXT_RebootTheDeviceBySwitchingItOFFandBackOn] + Environment.NewLine;
            }
        }

    }
}
