/*
 * Restores a backup onto a pipettor through a chain of queued hardware commands. Starting from
 * paths or a path loads the backup. An empty list, an unreadable file, a null backup, a device
 * type mismatch, or a missing tip spacing position on a device that needs one each end the
 * workflow early. A device where IsViaflo96 is true connects first. Any other device is first set
 * to the backup's model code and reconnected after a ten-second timer. Each successful connect
 * queues a service history clear and then the recovery command, and a failed recovery lets the
 * user retry or stop.
 */
using System;
using System.ComponentModel;
using System.Timers;
using System.Windows.Forms;
using HardwareInterface;
using HardwareInterface.Commands;
using BusinessObject;

namespace GARTATEC.View.Navigation.Pipettor.Generation1.BackupRestore
{
    public class RecoveryManager : PipetteWorkflow
    {
        private Backup _backup;

        public RecoveryManager(Pipette pipettor, IInterface hardwareInterface, ApplicationController context) : base(pipettor, hardwareInterface, context)
        {
        }

        public override void Start(string[] files)
        {
            base.Start(files);

            if (files.Length == 0)
            {
                Context.Show("Selected file not valid!", ApplicationController.ApplicationName, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);

                OnWorkflowCompleted();

                return;
            }

            Start(files[0]);
        }

        public void Start(string backupFullFileName)
        {
            IsBusy = true;

            Backup backup;
            try
            {
                backup = Context.ImportExportManager.ImportBackup(backupFullFileName);
            }
            catch (InvalidOperationException)
            {
                Context.Show("Selected file not valid!", ApplicationController.ApplicationName, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);

                OnWorkflowCompleted();

                return;
            }

            Start(backup);
        }

        public void Start(Backup backup)
        {
            IsBusy = true;

            if (backup == null)
            {
                Context.Show("Backup could not be null!", ApplicationController.ApplicationName, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);

                OnWorkflowCompleted();

                return;
            }

            // Model code 0 matches only the IsViaflo96 device type here: such a device needs code
            // 0, and any other device needs a nonzero code. For example, code 3 on a device where
            // IsViaflo96 is false passes.
            if ((Pipettor.IsViaflo96 && backup.ModelCode != 0) || (!Pipettor.IsViaflo96 && backup.ModelCode == 0))
            {
                Context.Show("Selected backup file and device type do not match!", ApplicationController.ApplicationName, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);

                OnWorkflowCompleted();

                return;
            }

            // Unlike the other early exits, this one shows no message, and the backup is not
            // stored.
            if (Pipettor.Type.TipSpacingAvailable && backup.TipSpacingPosition == null)
            {
                OnWorkflowCompleted();

                return;
            }

            OnProgressChanged(new ProgressChangedEventArgs(0, "Restore backup to pipettor..."));

            // Stored for the recovery command, which is built only after a connection succeeds.
            _backup = backup;

            if (Pipettor.IsViaflo96)
            {
                EnqueueCommand(new Command(Command.CommandType.Connect, null));
            }
            else
            {
                // The backup's model is written first; the connect and the recovery follow from
                // the set-model completion.
                EnqueueCommand(new CommandSetModel(backup.ModelCode, null));
            }
        }

        protected override void HandleCommandCompleted(Command command)
        {
            switch (command.Type)
            {
                case Command.CommandType.Connect:
                    HandleConnectCommandCompleted(command);
                    break;

                case Command.CommandType.Recovery:
                    HandleRecoveryCommandCompleted(command);
                    break;

                case Command.CommandType.SetModel:
                    HandleSetModelCommandCompleted();
                    break;
            }
        }

        private void HandleRecoveryCommandCompleted(Command command) 
        {
            // if command was not successful ask user if recovery process 
            // should be retried or aborted
            if (command.State != Command.CommandState.Success &&
                Context.Show(LanguageManager[Catalog.ID._131], ApplicationController.ApplicationName, MessageBoxButtons.RetryCancel, MessageBoxIcon.Hand) == DialogResult.Retry)
            {
                // Retry repeats the whole pair, so service history is cleared again before the
                // next recovery attempt.
                EnqueueRecoveryCommand();
            }
            else
            {
                // Reached on success or on Cancel; both end the workflow with no further message.
                OnWorkflowCompleted();
            }
        }

        protected virtual void HandleConnectCommandCompleted(Command command)
        {
            if (command.State == Command.CommandState.Success)
            {
                EnqueueRecoveryCommand();
            }
            else
            {
                // Each failed connect queues another connect at once, so connecting is retried
                // until it succeeds.
                EnqueueCommand(new Command(Command.CommandType.Connect, null));
            }
        }

        /// <summary>
        /// Starts a one-shot timer: with AutoReset false, Elapsed fires once, 10000 ms later, on a
        /// thread-pool thread rather than the UI thread.
        /// </summary>
        protected virtual void HandleSetModelCommandCompleted() 
        {
            // After setting the model, the connection is terminated without the program and pipettor noticing it.
            // A new connection is tried after a certain time

            System.Timers.Timer heartbeatTimer = new System.Timers.Timer
            {
                Interval = 10000,
                Enabled = true,
                AutoReset = false
            };
            heartbeatTimer.Elapsed += OnSetModelReconnectElapsed;
            // Enabled = true has already started the timer, so this call changes nothing further.
            heartbeatTimer.Start();
        }

        protected virtual void OnSetModelReconnectElapsed(object sender, EventArgs e)
        {
            System.Timers.Timer timerSender = (System.Timers.Timer)sender;
            // The timer is stopped and disposed inside its own handler, so no timer stays alive
            // after a set-model completion. The reconnect result then goes through
            // HandleConnectCommandCompleted.
            timerSender.Stop();
            timerSender.Enabled = false;
            timerSender.Dispose();

            EnqueueCommand(new Command(Command.CommandType.Connect, null));
        }

        /// <summary>
        /// Queues two commands in order. Only the recovery reports progress, and only its
        /// completion is acted on, since ClearServiceHistory has no case in HandleCommandCompleted.
        /// </summary>
        protected virtual void EnqueueRecoveryCommand()
        {
            // Clear SH
            EnqueueCommand(new Command(Command.CommandType.ClearServiceHistory, null));

            // Recovery process
            CommandRecovery command = new CommandRecovery(_backup, Pipettor, null)
            {
                ProgressChangedHandler = OnCommandProgressChanged
            };
            EnqueueCommand(command);
        }
    }
}
