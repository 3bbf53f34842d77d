/*
 * Runs the firmware upgrade workflow while saving the device's two startup pictures beforehand and
 * writing them back at the end. Start goes on only after the user confirms with OK. The backup
 * step reads picture 1, then picture 2, then runs the base backup. Completions are routed through
 * HandleCommandCompleted, and each one queues the next command. Reconnecting enters communication
 * mode, waits and sends Connect, while recovery sets the model code from the backup, waits 10
 * seconds, reconnects and runs the recovery command; _stateVision tells these Connect results
 * apart from others. Each step sets its own progress band on a 0–100 scale, and a picture read as
 * null is skipped when writing back.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Timers;

using BusinessObject;
using DatabaseInterface;
using HardwareInterface;
using HardwareInterface.Commands;

using GARTATEC.View.HelperClasses;

using Timer = System.Timers.Timer;

namespace GARTATEC.View.Navigation.Pipettor.Generation1.FirmwareManager
{
    public class FirmwareUpgradeManagerControlUnitVision : FirmwareUpgradeManagerControlUnit
    {
        /// <summary>
        /// None sends Connect completions to the base handler. WaitForSetModel covers the span from
        /// queuing SetModel until the Connect after it succeeds or the user cancels.
        /// </summary>
        protected enum FirmwareUpgradeStateVision
        {
            None = 0,
            WaitForSetModel
        }
        private FirmwareUpgradeStateVision _stateVision;
        
        /// <summary>
        /// Progress bands: picture reads 0–5 and 5–10, backup 10–15, set model 85–90, picture
        /// writes 90–95 and 95–100.
        /// </summary>
        private const int ReadStartupPicture1EndValue = 5;
        private const int ReadStartupPicture2EndValue = 10;
        private const int RecoveryEndValue = 90;
        private const int ReadStartupPictureEndValue = 95;
        
        private Image _startupPicture1;
        private Image _startupPicture2;

        public FirmwareUpgradeManagerControlUnitVision(Pipette pipettor, IInterface hardwareInterface, ApplicationController context)
            : base(pipettor, hardwareInterface, context)
        {
        }

        public override void Start(string[] files)
        {
            // Cancel ends the workflow through OnWorkflowCompleted without calling base.Start, so
            // nothing is queued.
            if(Context.Show(LanguageManager[(int)Language.LanguageText.TextSafeStartupVersionSelectChange], ApplicationController.ApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
            {
                OnWorkflowCompleted();
                return;
            }
            base.Start(files);
        }

        private void EnqueueReadStartupPicture1()
        {
            CurrentProgressStartValue = 0;
            CurrentProgressEndValue = ReadStartupPicture1EndValue;
            Command c = new CommandReadStartupPicture(1, null);
            
            EnqueueCommand(c);
        }

        private void EnqueueReadStartupPicture2()
        {
            CurrentProgressStartValue = ReadStartupPicture1EndValue;
            CurrentProgressEndValue = ReadStartupPicture2EndValue;
            Command c = new CommandReadStartupPicture(2, null);
            EnqueueCommand(c);
        }

        private void EnqueueWriteStartupPicture1()
        {
            CurrentProgressStartValue = RecoveryEndValue;
            CurrentProgressEndValue = ReadStartupPictureEndValue;
            // Holds the image stored when the picture-1 read completed; callers queue this only
            // when it is not null.
            Command c = new CommandWriteStartupPicture(1, _startupPicture1, null);
            EnqueueCommand(c);
        }

        private void EnqueueWriteStartupPicture2()
        {
            CurrentProgressStartValue = ReadStartupPictureEndValue;
            CurrentProgressEndValue = 100;
            Command c = new CommandWriteStartupPicture(2, _startupPicture2, null);
            EnqueueCommand(c);
        }

        protected override void EnqueueBackupCommand()
        {
            CurrentProgressStartValue = ReadStartupPicture2EndValue;
            // The backup band follows the two picture reads, from 10 to 15.
            CurrentProgressEndValue = 15;
            base.EnqueueBackupCommand();
        }

        protected override void HandleCommandCompleted(Command command)
        {
            // The four types handled here chain the picture and set-model steps; every other type
            // goes to the base handler.
            switch (command.Type)
            {
                case Command.CommandType.SetModel:
                    HandleSetModelCommandComplete();
                    break;
				case Command.CommandType.EnterCommunicationMode:
					HandleEnterCommunicationModeCommandCompleted();
					break;
                case Command.CommandType.ReadStartupImage:
                    OnReadStartupPictureCommandComplete(command);
                    break;
                case Command.CommandType.WriteStartupImage:
                    HandleWriteStartupPictureCommandComplete(command);
                    break;
                default:
                    base.HandleCommandCompleted(command);
                    break;
            }
        }

        protected override void HandleConnectCommandCompleted(Command command)
        {
            // With None, the Connect is not part of set-model recovery, so base handling applies.
            if(_stateVision == FirmwareUpgradeStateVision.None)
            {
                base.HandleConnectCommandCompleted(command);
            }
            else
            {
                if (command.State == Command.CommandState.Success &&
                    _stateVision == FirmwareUpgradeStateVision.WaitForSetModel)
                {
                    // The state is reset before recovery is queued so that later Connect results
                    // go back to the base handler.
                    _stateVision = FirmwareUpgradeStateVision.None;
                    EnqueueRecoveryCommand();
                }
                else if (_stateVision == FirmwareUpgradeStateVision.WaitForSetModel)
                {
                    // While waiting for the model to be set, a failed connect is retried only if
                    // the user asks for it; otherwise the upgrade is canceled.
                    if(Context.Show(LanguageManager[(int)Language.LanguageText.TextInterruptedSetModelPipettor],
                                    ApplicationController.ApplicationName,
                                    MessageBoxButtons.RetryCancel,
                                    MessageBoxIcon.Error) == DialogResult.Retry)
                    {
                        EnqueueCommand(new Command(Command.CommandType.Connect));
                    }
                    else
                    {
                        _stateVision = FirmwareUpgradeStateVision.None;
                        OnFirmwareUpgradeCanceled();
                    }
                }
            }
        }

        protected virtual void HandleSetModelCommandComplete()
        {
            // A one-shot delay of 10 seconds (AutoReset false) comes before the reconnect after
            // SetModel, and SetModel's result is not looked at; Elapsed runs on a thread-pool
            // thread, not the GUI thread.
            Timer t = new Timer(10000) { Enabled = true, AutoReset = false };
            t.Elapsed += OnSetModelReconnectElapsed;
            t.Start();
        }

        protected virtual void OnSetModelReconnectElapsed(Object sender, EventArgs e)
        {
            Timer t = (Timer) sender;
            t.Stop();
            t.Enabled = false;
            // The timer fires once, so it is disposed in its own callback; nothing else holds a
            // reference to it.
            t.Dispose();
            EnqueueCommand(new Command(Command.CommandType.Connect));
        }
		
		protected virtual void HandleEnterCommunicationModeCommandCompleted()
		{
			// The command's result is not checked; this blocks the calling thread for 4 seconds,
			// then queues Connect.
			Thread.Sleep(4000);
            EnqueueCommand(new Command(Command.CommandType.Connect));
		}

        private void OnReadStartupPictureCommandComplete(Command command)
        {
            // A null Result leaves that picture field null, so it is skipped when writing back.
            int id = ((CommandReadStartupPicture) command).PictureId;
            if (id == 1)
            {
                _startupPicture1 = (Image) command.Result;
                EnqueueReadStartupPicture2();
            }

            if (id == 2)
            {
                _startupPicture2 = (Image) command.Result;
                // After picture 2 the base backup runs, finishing the 0–15 band.
                EnqueueBackupCommand();
            }
        }

        private void HandleWriteStartupPictureCommandComplete(Command command)
        {
            int id = ((CommandWriteStartupPicture)command).PictureId;
            if(id == 1)
            {
                // Picture 2 is written only if it was read as non-null; otherwise the upgrade
                // finishes after picture 1.
                if(_startupPicture2 != null)
                {
                    EnqueueWriteStartupPicture2();
                }
                else
                {
                    OnFirmwareUpgradeDone();
                }
            }

            if(id == 2)
            {
                OnFirmwareUpgradeDone();
            }
        }

        protected override void HandleRecoveryCommandCompleted(Command command)
        {
            if (command.State != Command.CommandState.Success)
            {
              // On Retry only the recovery command is queued again; SetModel and the reconnect are
              // not repeated.
              if(Context.Show(LanguageManager[(int)Language.LanguageText.TextInterruptedSetModelPipettor], 
                              ApplicationController.ApplicationName,
                              MessageBoxButtons.RetryCancel,
                              MessageBoxIcon.Error) == DialogResult.Retry)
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
              // Write-back starts with the first non-null picture. For example, if picture 1 is
              // null and picture 2 was read, only picture 2 is written, covering 95–100; if both
              // are null, the upgrade is done at once.
              if(_startupPicture1 != null)
              {
                  EnqueueWriteStartupPicture1();
              }
              else if(_startupPicture2 != null)
              {
                  EnqueueWriteStartupPicture2();
              }
              else
              {
                  OnFirmwareUpgradeDone();
              }
            }


        
        }

        public override void PrepareBackup()
        {
            base.PrepareBackup();
            EnqueueReadStartupPicture1();
        }

        protected override void PrepareDisconnect()
        {
            base.PrepareDisconnect();
            
            // Pipettes older than Version277 get a Connect. Newer ones get Disconnect, with the
            // internal ROM write queued right after it.
            if(Pipettor.PipetteVersion < Pipette.Version277)
            {
                EnqueueCommand(new Command(Command.CommandType.Connect));
            } else
            {
                Command c = new Command(Command.CommandType.Disconnect);
                EnqueueCommand(c);
                PrepareWritingInternalRom();
            }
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
            // Blocks the calling thread for one second before queuing the communication-mode
            // command.
            Thread.Sleep(1000);
            EnqueueCommand(new Command(Command.CommandType.EnterCommunicationMode));
        }

        protected override void PrepareRecovery()
        {
            base.PrepareRecovery();
            CurrentProgressStartValue = 85;
            CurrentProgressEndValue = RecoveryEndValue;
            // The state must be set before SetModel is queued so that the Connect sent after the
            // 10-second timer takes the set-model branch of HandleConnectCommandCompleted.
            _stateVision = FirmwareUpgradeStateVision.WaitForSetModel;
            EnqueueCommand(new CommandSetModel(Backup.ModelCode));
        }

        protected override string DisconnectMessage
        {
            get
            {
                // A single localized text, unlike the step list used by the other pipettor type.
                return LanguageManager[(int) Language.LanguageText.TextSafeStartupClosePCFinish];
            }
        }
    }
}
