/*
 * Restores a pipette from a Backup by queuing a chain of Generation 1 serial requests and nested
 * commands in a fixed order: device info, factory and user calibration, custom programs, service
 * history, motor statistics, calibration reminder, tip spacing and, for Viaflo96 pipettes, deck
 * and head settings. Each queued item's handler reports a rising progress percentage, and a final
 * stub raises completion with no result. When the backup or pipettor is missing, nothing is queued
 * and the command fails instead.
 */
using System;
using BusinessObject;
using BusinessObject.CustomProgram;
using BusinessObject.Settings;
using HardwareInterface.Commands;
using HardwareInterface.SerialPorts;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    [CommandGen1Mapping(Command.CommandType.Recovery)]
    internal class RS232CommandRecoveryGen1: RS232CommandGen1
    {
        #region
        readonly Backup _backup;
        readonly Pipette _pipettor;
        #endregion

        #region
        /// <summary>
        /// The command must be a CommandRecovery; its backup and pipettor are read once here and
        /// checked only when the command runs.
        /// </summary>
        public RS232CommandRecoveryGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null) : base(interfaceSerial, command, commandCompletedHandler)
        {
            _backup = ((CommandRecovery)command).Backup;
            _pipettor = ((CommandRecovery) command).Pipettor;
        }
        #endregion

        #region
        /// <summary>
        /// Matches the EventHandler shape so the final stub can end the command; completion carries
        /// no result.
        /// </summary>
        void OnCompleted(Object sender, EventArgs e)
        {
            OnCompleted(new RS232CommandCompletedEventArgs(null));
        }

        protected override void ExecuteCommandInternal()
        {
            // Both checks run before anything is queued, so a failure here queues no requests.
            if (_backup== null)
            {
                OnFailed(new RS232ExceptionEventArgs(new ArgumentException("Backup not set to an instance of an object!", "_backup")));
                return;
            }
            if (_pipettor == null)
            {
                OnFailed(new RS232ExceptionEventArgs(new ArgumentException("Pipettor not set to an instance of an object!", "_pipettor")));
                return;
            }
            // SetInfo subcommand 0x01 carries the serial number as raw characters with no length
            // prefix; each SetInfo handler reports a fixed progress step.
            var txRequest = String.Empty;
            txRequest += (char)0x01;
            txRequest += _backup.Serialnumber;
            Add(SerialPortCommandType.SetInfo, txRequest, (sender, args) => ReportProgressChanged(2));

            txRequest = String.Empty;
            // Subcommand 0x02 sends the owner prefixed with its length as one character, so an
            // owner of 5 characters starts with 0x05.
            txRequest += (char)0x02;
            txRequest += (char)_backup.Owner.Length;
            txRequest += _backup.Owner;
            Add(SerialPortCommandType.SetInfo, txRequest, (sender, args) => ReportProgressChanged(4));

            txRequest = String.Empty;
            // Subcommand 0x03 packs the six write-protect flags as one character each, in this
            // fixed order.
            txRequest += (char)0x03;
            txRequest += (char)_backup.WriteProtect.PasswordProtect;
            txRequest += (char)_backup.WriteProtect.StandardPrograms;
            txRequest += (char)_backup.WriteProtect.CustomPrograms;
            txRequest += (char)_backup.WriteProtect.Calibration;
            txRequest += (char)_backup.WriteProtect.Toolbox;
            txRequest += (char)_backup.WriteProtect.TipSpacing;
            Add(SerialPortCommandType.SetInfo, txRequest, (sender, args) => ReportProgressChanged(7));

            txRequest = String.Empty;
            // Subcommand 0x04 sends the password with the same one-character length prefix as the
            // owner.
            txRequest += (char)0x04;
            txRequest += (char)_backup.WriteProtect.Password.Length;
            txRequest += _backup.WriteProtect.Password;
            Add(SerialPortCommandType.SetInfo, txRequest, (sender, args) => ReportProgressChanged(10));

            // Factory and user recalibration share one layout: 0x00, then the pipette and repeat
            // factors, each as two bytes with the high byte first.
            txRequest = String.Empty;
            txRequest += (char)0x00;
            // Example: a factor of 1000 becomes 3 (1000 / 256) followed by 232 (1000 % 256).
            txRequest += (char)(_backup.FactoryPipetteFactor / 256);
            txRequest += (char)(_backup.FactoryPipetteFactor % 256);
            txRequest += (char)(_backup.FactoryRepeatFactor / 256);
            txRequest += (char)(_backup.FactoryRepeatFactor % 256);
            Add(SerialPortCommandType.FactoryRecalibrate, txRequest, (sender, args) => ReportProgressChanged(15), true, 7000);

            txRequest = String.Empty;
            txRequest += (char)0x00;
            txRequest += (char)(_backup.UserPipetteFactor / 256);
            txRequest += (char)(_backup.UserPipetteFactor % 256);
            txRequest += (char)(_backup.UserRepeatFactor / 256);
            txRequest += (char)(_backup.UserRepeatFactor % 256);
            Add(SerialPortCommandType.UserRecalibrate, txRequest, (sender, args) => ReportProgressChanged(20), true, 7000);

            // Each program is written by a nested CommandWriteCustomProgram whose handler maps its
            // SortId into the 20–30% range.
            foreach (CustomProgram program in _backup.CustomPrograms)
            {
                var program1 = program;
                CommandCompletedHandler commandCompletedHandler = command =>
                                                                      {
                                                                          var commandWrite =
                                                                              ((CommandWriteCustomProgram) command).
                                                                                  CustomProgram;
                                                                          // The program whose SortId equals the program count
                                                                          // reports 30%; the others report 20 + SortId × 0.5,
                                                                          // truncated, so SortId 7 gives 23.
                                                                          if (commandWrite.SortId ==
                                                                              _backup.CustomPrograms.Count)
                                                                          {
                                                                              ReportProgressChanged(30);
                                                                          }
                                                                          else
                                                                          {
                                                                              var percentage =
                                                                                  (int)
                                                                                  (20 +
                                                                                   commandWrite.SortId*
                                                                                   0.5);
                                                                              ReportProgressChanged(percentage);
                                                                          }
                                                                      };
                var writeCustomProgram = new CommandWriteCustomProgram(program1, commandCompletedHandler);
                Add(writeCustomProgram);
            }

            foreach (ServiceHistoryEntry entry in _backup.ServiceHistory)
            {
                // Each entry is flagged as new on the backup's own objects before its write
                // command is queued.
                entry.NewEntry = true;
                var entry1 = entry;
                var pipettor = _pipettor;
                CommandCompletedHandler commandCompletedHandler = command =>
                                                                      {
                                                                          var commandWrite = ((CommandWriteServiceHistoryEntry) command).Entry;
                                                                          // Progress comes from the entry's position in the
                                                                          // list: the last entry reports 50%, the others 30 +
                                                                          // index × 0.5, so index 4 gives 32.
                                                                          int index = _backup.ServiceHistory.IndexOf(commandWrite);
                                                                          if(index == _backup.ServiceHistory.Count - 1)
                                                                          {
                                                                              ReportProgressChanged(50);
                                                                          }
                                                                          else
                                                                          {
                                                                              var percentage =
                                                                                  (int)
                                                                                  (30 +
                                                                                   index*
                                                                                   0.5);
                                                                              ReportProgressChanged(percentage);
                                                                          }
                                                                      };
                var writeServiceHistoryEntry = new CommandWriteServiceHistoryEntry(entry1, pipettor, commandCompletedHandler);
                Add(writeServiceHistoryEntry);
            }

            txRequest = String.Empty;
            // Motor statistics are sent as two four-byte values: the millions count followed by
            // the step count.
            txRequest += ParserMethods.ConvertToByteString(_backup.MotorStepsMillions, 4);
            txRequest += ParserMethods.ConvertToByteString(_backup.MotorSteps, 4);
            Add(SerialPortCommandType.SetMotorStatistics, txRequest, (sender, args) => ReportProgressChanged(55));

            txRequest = String.Empty;
            // The reminder payload repeats 0x01 followed by a value: the time reminder flag as
            // 0x00 plus one byte, the day count as high and low byte, the four-byte remind time,
            // then the same three fields for the cycles reminder.
            txRequest += (char)0x01;
            txRequest += (char) 0x00;
            txRequest += (char)_backup.TimerOn;
            txRequest += (char)0x01;
            txRequest += (char)(_backup.TimerDays / 256);
            txRequest += (char)(_backup.TimerDays % 256);
            txRequest += (char)0x01;
            txRequest += ParserMethods.ConvertToByteString(_backup.RemindTime, 4);
            txRequest += (char)0x01;
            txRequest += (char)0x00;
            txRequest += (char)_backup.CyclesReminderOn;
            txRequest += (char)0x01;
            txRequest += (char)(_backup.Cycles / 256);
            txRequest += (char)(_backup.Cycles % 256);
            txRequest += (char)0x01;
            txRequest += ParserMethods.ConvertToByteString(_backup.RemindSteps, 4);
            Add(SerialPortCommandType.SetCalibrationReminder, txRequest, (sender, args) => ReportProgressChanged(60));

            // Each tip-spacing value is sent as 0x00 plus one byte, with 0x01 between values; when
            // TipSpacingPosition is null only the fixed bytes are sent, giving a shorter payload.
            if (_pipettor.Type.TipSpacingAvailable)
            {
                txRequest = String.Empty;
                txRequest += (char) 0x00;
                if (_backup.TipSpacingPosition != null)
                    txRequest += (char) _backup.TipSpacingPosition.NuberOfPositions;

                txRequest += (char) 0x01;
                txRequest += (char) 0x00;
                if (_backup.TipSpacingPosition != null)
                    txRequest += (char) _backup.TipSpacingPosition.FirstPosition;

                txRequest += (char) 0x01;
                txRequest += (char) 0x00;
                if (_backup.TipSpacingPosition != null)
                    txRequest += (char) _backup.TipSpacingPosition.SecondPosition;

                txRequest += (char) 0x01;
                txRequest += (char) 0x00;
                if (_backup.TipSpacingPosition != null)
                    txRequest += (char) _backup.TipSpacingPosition.ThirdPosition;

                Add(SerialPortCommandType.SetTipspacingPosition, txRequest,
                    (sender, args) => ReportProgressChanged(65));
            }
            else
            {
                // Without tip spacing a stub still reports 65%, so progress advances the same way
                // on both paths.
                EventHandler handler = (sender, args) => ReportProgressChanged(65);
                Add(new RS232CommandStub(handler));
            }
            
            // Viaflo96 settings are written only when the pipettor is a Viaflo96 and the backup
            // holds its data; otherwise progress goes from 65% straight to completion.
            if (_pipettor.IsViaflo96 && _backup.Viaflo96Data != null)
            {
                txRequest = string.Empty;
                // The payload starts with 0x00, the firmware id and block 0x02, then the deck and
                // detent settings as two- or four-byte fields.
                txRequest += (char)0x00;
                txRequest += (char)_pipettor.Type.FirmwareId;
                txRequest += (char)0x02;
                txRequest += ParserMethods.ConvertToByteString(_backup.Viaflo96Data.DeckBrightness, 2);
                txRequest += ParserMethods.ConvertToByteString(_backup.Viaflo96Data.Handlesensitivity, 2);
                txRequest += ParserMethods.ConvertToByteString(_backup.Viaflo96Data.DetentAOnOff, 2);
                txRequest += ParserMethods.ConvertToByteString(_backup.Viaflo96Data.DetentAPosition, 4);
                txRequest += ParserMethods.ConvertToByteString(_backup.Viaflo96Data.DetentBOnOff, 2);
                txRequest += ParserMethods.ConvertToByteString(_backup.Viaflo96Data.DetentBPosition, 4);
                txRequest += ParserMethods.ConvertToByteString(_backup.Viaflo96Data.DetentingStrength, 2);
                txRequest += ParserMethods.ConvertToByteString(_backup.Viaflo96Data.ColumnDetent, 2);
                Add(SerialPortCommandType.SetPipetteSettings, txRequest, (sender, args) => ReportProgressChanged(70));

                EventHandler<RS232CommunicatorCompletedEventArgs> commandCompletedHandler;
                // All head handlers share this captured counter, so each completed head write adds
                // 5, giving 75, 80, 85 and so on.
                int percentage = 70;
                // Pipettes older than Version283 get each stored head's Z-height data; newer ones
                // get heads 1 to 4 written with zeroed positions, and HeadData is not used.
                if (_pipettor.PipetteVersion < Pipette.Version283)
                {
                    foreach (var headData in _backup.Viaflo96Data.HeadData)
                    {
                        txRequest = string.Empty;
                        txRequest += (char)0x00;
                        txRequest += (char)_pipettor.Type.FirmwareId;
                        // Block 0x04 carries the head number, then a two-byte on/off flag and a
                        // four-byte height for A and again for B.
                        txRequest += (char)0x04;
                        txRequest += ParserMethods.ConvertToByteString(headData.HeadNo, 2);
                        txRequest += ParserMethods.ConvertToByteString(headData.HeadSpecificZHeightAEnabled, 2);
                        txRequest += ParserMethods.ConvertToByteString(headData.HeadSpecificZHeightA, 4);
                        txRequest += ParserMethods.ConvertToByteString(headData.HeadSpecificZHeightBEnabled, 2);
                        txRequest += ParserMethods.ConvertToByteString(headData.HeadSpecificZHeightB, 4);
                        commandCompletedHandler = (sender, args) =>
                                                      {
                                                          percentage += 5;
                                                          ReportProgressChanged(percentage);
                                                      };
                        Add(SerialPortCommandType.SetPipetteSettings, txRequest, commandCompletedHandler);
                    }
                }
                else
                {
                    // These four head writes bring progress to 90% once all of them complete.
                    for (int i = 1; i <= 4; i++)
                    {
                        txRequest = string.Empty;
                        txRequest += (char)0x00;
                        txRequest += (char)_pipettor.Type.FirmwareId;
                        txRequest += (char)0x04;
                        txRequest += ParserMethods.ConvertToByteString(i, 2);
                        // Twenty four-byte fields follow, each the converted value of a 0.0 Z
                        // position.
                        txRequest += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0m), 4);
                        txRequest += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0m), 4);
                        txRequest += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0m), 4);
                        txRequest += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0m), 4);
                        txRequest += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0m), 4);
                        txRequest += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0m), 4);
                        txRequest += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0m), 4);
                        txRequest += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0m), 4);
                        txRequest += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0m), 4);
                        txRequest += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0m), 4);
                        txRequest += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0m), 4);
                        txRequest += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0m), 4);
                        txRequest += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0m), 4);
                        txRequest += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0m), 4);
                        txRequest += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0m), 4);
                        txRequest += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0m), 4);
                        txRequest += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0m), 4);
                        txRequest += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0m), 4);
                        txRequest += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0m), 4);
                        txRequest += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0m), 4);
                        commandCompletedHandler = (sender, args) => 
                                                    {
                                                        percentage += 5;
                                                        ReportProgressChanged(percentage);
                                                    };
                        Add(SerialPortCommandType.SetPipetteSettings, txRequest, commandCompletedHandler);
                    }
                   
                }
            }
            // Queued as the last item; its handler ends the command through OnCompleted with a
            // null result.
            Add(new RS232CommandStub(OnCompleted));
        }
        #endregion
    }
}
