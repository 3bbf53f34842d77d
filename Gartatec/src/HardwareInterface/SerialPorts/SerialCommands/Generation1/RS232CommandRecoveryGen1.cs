/*
 * Restores a saved backup onto a connected pipette by queuing a long series of serial steps from
 * one ExecuteCommandInternal call. The constructor copies the backup and the pipette out of the
 * CommandRecovery. Execution fails early if either is null. Otherwise it appends info fields,
 * recalibration factors, custom programs, service history, motor statistics, reminder settings,
 * tip spacing stops and optional Viaflo 96 data through Add. Each step's callback reports a rising
 * progress percentage from 2 up to 65, and on to 70 and beyond for Viaflo 96 pipettes. A final
 * stub step raises completion with a null result.
 */
namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    using BusinessObject;
    using BusinessObject.CustomProgram;
    using HardwareInterface.Commands;
    using System;

    [CommandGen1Mapping(Command.CommandType.Recovery)]
    internal class RS232CommandRecoveryGen1 : RS232CommandGen1
    {
        /// <summary>
        /// This is the source of every value written. It is taken from the CommandRecovery in the
        /// constructor and checked for null only when execution starts.
        /// </summary>
        private readonly Backup _backup;
        /// <summary>
        /// This is the target pipette description. It decides whether the tip spacing and Viaflo 96
        /// steps are queued, and it supplies the firmware id and version used in them.
        /// </summary>
        private readonly Pipette _pipettor;

        public RS232CommandRecoveryGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null) : base(interfaceSerial, command, commandCompletedHandler)
        {
            // Casting to CommandRecovery throws InvalidCastException if any other Command type is
            // passed in.
            _backup = ((CommandRecovery) command).Backup;
            _pipettor = ((CommandRecovery) command).Pipettor;
        }

        /// <summary>
        /// This matches the EventArgs signature that RS232CommandStub expects, so the final queued
        /// stub can finish the command with a null result.
        /// </summary>
        private void OnCompleted(object sender, EventArgs e)
        {
            OnCompleted(new RS232CommandCompletedEventArgs(null));
        }

        protected override void ExecuteCommandInternal()
        {

            // Both null checks run before anything is queued, so a missing backup or pipette fails
            // the command with no serial traffic.
            if (_backup == null)
            {
                OnFailed(new RS232ExceptionEventArgs(new ArgumentException("Backup not set to an instance of an object!", "_backup")));
                return;
            }

            if (_pipettor == null)
            {
                OnFailed(new RS232ExceptionEventArgs(new ArgumentException("Pipettor not set to an instance of an object!", "_pipettor")));
                return;
            }

            // One string buffer is reset before each payload, and every char appended stands for
            // one payload byte.
            string s = string.Empty;

            //set serial number
            s += "\x01";
            // The serial number follows the leading byte as is, with no length prefix, unlike the
            // owner and the password below.
            s += _backup.Serialnumber;
            Add(SerialPortCommandType.SetInfo,
                s,
                delegate(object sender, RS232CommunicatorCompletedEventArgs args) { ReportProgressChanged(2, null);},true); 

            //set owner
            s = string.Empty;
            s += "\x02";
            // The owner is prefixed by its length as one char, so an owner of ABC gives the bytes
            // 2, 3, A, B, C.
            s += ((char) _backup.Owner.Length);
            s += _backup.Owner;
            Add(SerialPortCommandType.SetInfo,
                s,
                delegate(object sender, RS232CommunicatorCompletedEventArgs args) { ReportProgressChanged(4, null); },true); 

            //set write protect
            s = string.Empty;
            s += "\x03";
            // Six write-protect settings follow in fixed order, one char each, so the order of
            // these lines defines the byte layout.
            s += ((char)_backup.WriteProtect.PasswordProtect);
            s += ((char)_backup.WriteProtect.StandardPrograms);
            s += ((char)_backup.WriteProtect.CustomPrograms);
            s += ((char)_backup.WriteProtect.Calibration);
            s += ((char)_backup.WriteProtect.Toolbox);
            s += ((char)_backup.WriteProtect.TipSpacing);
            Add(SerialPortCommandType.SetInfo,
                s,
                delegate(object sender, RS232CommunicatorCompletedEventArgs args) { ReportProgressChanged(7, null); },true); 

            s = string.Empty;
            s += "\x04";
            // The password uses the same one-char length prefix as the owner.
            s += ((char) _backup.WriteProtect.Password.Length);
            s += _backup.WriteProtect.Password;
            Add(SerialPortCommandType.SetInfo,
                s,
                delegate(object sender, RS232CommunicatorCompletedEventArgs args) { ReportProgressChanged(10, null); },true); 

            //set factory recalibrate
            s = string.Empty;
            s += "\x00";
            // Each factor is split high byte first: 1000 gives 1000/256 = 3 and 1000%256 = 232.
            // Only values from 0 to 65535 fit in these two bytes.
            s += ((char)(_backup.FactoryPipetteFactor / 256));
            s += ((char)(_backup.FactoryPipetteFactor % 256));
            s += ((char)(_backup.FactoryRepeatFactor / 256));
            s += ((char)(_backup.FactoryRepeatFactor % 256));
            Add(SerialPortCommandType.FactoryRecalibrate,
                s,
                delegate(object sender, RS232CommunicatorCompletedEventArgs args) { ReportProgressChanged(15, null); },true,7000); 

            //set user recalibrate
            s = string.Empty;
            s += "\x00";
            // The user factors use the same high-then-low split as the factory factors above.
            s += ((char)(_backup.UserPipetteFactor / 256));
            s += ((char)(_backup.UserPipetteFactor % 256));
            s += ((char)(_backup.UserRepeatFactor / 256));
            s += ((char)(_backup.UserRepeatFactor % 256));
            Add(SerialPortCommandType.UserRecalibrate,
                s,
                delegate(object sender, RS232CommunicatorCompletedEventArgs args) { ReportProgressChanged(20, null); },true,7000); 
            
            // One write command is queued per custom program, and each completion maps its SortId
            // into the progress band from 20 to 30.
            foreach (var customProgram in _backup.CustomPrograms)
            {
                var writeCommand = new CommandWriteCustomProgram(customProgram, delegate(Command command)
                    {
                        CustomProgram program = ((CommandWriteCustomProgram) command).CustomProgram;
                        // Only the program whose SortId equals the list count closes the band at
                        // 30.
                        if(program.SortId == _backup.CustomPrograms.Count)
                        {
                            ReportProgressChanged(30, null);
                            return;
                        }
                        // Other programs report 20 plus half their SortId, truncated: SortId 7
                        // gives 23.5, which is reported as 23.
                        int percentage = (int)(20.0 + (program.SortId*0.5));
                        ReportProgressChanged(percentage, null); //write custom programs
                    });
                Add(writeCommand,null);
            }

            foreach (var serviceHistoryEntry in _backup.ServiceHistory)
            {
                // The flag is set on the backup's own entry objects, so it stays set on _backup
                // after the restore.
                serviceHistoryEntry.NewEntry = true; //show restored entries as new entries
                var writeCommand = new CommandWriteServiceHistoryEntry(serviceHistoryEntry, _pipettor, delegate(Command command)
                    {
                        ServiceHistoryEntry entry = ((CommandWriteServiceHistoryEntry) command).Entry;
                        // The position is found with IndexOf, so if the same entry appears twice,
                        // both completions report the first index.
                        int index = _backup.ServiceHistory.IndexOf(entry);
                        // The last entry in the list reports 50. Others report 30 plus half their
                        // index, so index 4 gives 32.
                        if(index == _backup.ServiceHistory.Count - 1)
                        {
                            ReportProgressChanged(50, null);
                            return;
                        }
                        int percentage = (int)(30.0 + (index*0.5));
                        ReportProgressChanged(percentage, null);//service history entries
                });
                Add(writeCommand, null);
            }

            //set motor statistics
            s = string.Empty;
            // The millions count and the steps count are each written as four bytes through
            // ConvertToByteString.
            s += ParserMethods.ConvertToByteString(_backup.MotorStepsMillions, 4);
            s += ParserMethods.ConvertToByteString(_backup.MotorSteps, 4);
            Add(SerialPortCommandType.SetMotorStatistics,
                s,
                delegate(object sender, RS232CommunicatorCompletedEventArgs args) { ReportProgressChanged(55, null); },true);

            //set timer reminder
            s = string.Empty;
            // Six fields each start with a 1 byte: TimerOn after a zero byte, TimerDays as two
            // bytes high first, and RemindTime as four bytes. Then come the same three fields for
            // the cycles reminder.
            s += "\x01";
            s += ((char)0x00);
            s += ((char)(_backup.TimerOn));
            s += "\x01";
            s += ((char)(_backup.TimerDays / 256));
            s += ((char)(_backup.TimerDays % 256));
            s += "\x01";
            s += ParserMethods.ConvertToByteString(_backup.RemindTime, 4);

            s += "\x01";
            s += ((char)0x00);
            s += ((char)(_backup.CyclesReminderOn));
            s += "\x01";
            s += ((char)(_backup.Cycles / 256));
            s += ((char)(_backup.Cycles % 256));
            s += "\x01";
            s += ParserMethods.ConvertToByteString(_backup.RemindSteps, 4);
            Add(SerialPortCommandType.SetCalibrationReminder,
                s,
                delegate(object sender, RS232CommunicatorCompletedEventArgs args) { ReportProgressChanged(60, null); },true); 

            //12Channel tip spacing data
            if (_pipettor.Type.TipSpacingAvailable)
            {
                s = string.Empty;
                s += "\x00";
                // With no TipSpacingPosition, the four value bytes are left out and only the bytes
                // 0, 1, 0, 1, 0, 1, 0 are sent.
                if( _backup.TipSpacingPosition != null)
                    s += ((char)(_backup.TipSpacingPosition.NuberOfPositions));
                s += "\x01";
                s += "\x00";
                if (_backup.TipSpacingPosition != null)
                    s += ((char)((ushort)_backup.TipSpacingPosition.FirstPosition));
                s += "\x01";
                s += "\x00";
                if (_backup.TipSpacingPosition != null)
                    s += ((char)((ushort)_backup.TipSpacingPosition.SecondPosition));
                s += "\x01";
                s += "\x00";
                if (_backup.TipSpacingPosition != null)
                    s += ((char)((ushort)_backup.TipSpacingPosition.ThirdPosition));
                Add(SerialPortCommandType.SetTipSpacingStops,
                    s,
                    delegate(object sender, RS232CommunicatorCompletedEventArgs args) { ReportProgressChanged(65, null); },true);
            }
            else
            {
                // The stub keeps the 65 progress report when the pipette type has no tip spacing,
                // so progress reaches the same value on both paths.
                Add(new RS232CommandStub(delegate(object sender, EventArgs args) { ReportProgressChanged(65, null); })); //tip spacing skipped
            }

            //set viaflo 96 specific data 
            if (_pipettor.IsViaflo96 && _backup.Viaflo96Data != null)
            {
                // Viaflo 96 data is sent only when the pipette is a Viaflo 96 and the backup
                // carries data for it. Otherwise progress stops at 65 before completion.
                s = string.Empty;
                s += "\x00";
                // Every Viaflo 96 payload starts with a zero byte and the firmware id as one char,
                // followed by a further leading byte: 2 here and 4 for head data.
                s += ((char) _pipettor.Type.FirmwareId);

                s += "\x02";
                s += ParserMethods.ConvertToByteString(_backup.Viaflo96Data.DeckBrightness, 2);
                s += ParserMethods.ConvertToByteString(_backup.Viaflo96Data.Handlesensitivity, 2);
                s += ParserMethods.ConvertToByteString(_backup.Viaflo96Data.DetentAOnOff, 2);
                s += ParserMethods.ConvertToByteString(_backup.Viaflo96Data.DetentAPosition, 4);
                s += ParserMethods.ConvertToByteString(_backup.Viaflo96Data.DetentBOnOff, 2);
                s += ParserMethods.ConvertToByteString(_backup.Viaflo96Data.DetentBPosition, 4);
                s += ParserMethods.ConvertToByteString(_backup.Viaflo96Data.DetentingStrength, 2);
                s += ParserMethods.ConvertToByteString(_backup.Viaflo96Data.ColumnDetent, 2);
                Add(SerialPortCommandType.GetSetSpecificForType,
                    s,
                    delegate(object sender, RS232CommunicatorCompletedEventArgs args)
                        {
                            ReportProgressChanged(70, null);
                        }
                    , true); 

                // This local is captured by every head-data callback below, so they all share it
                // and each completion adds 5. Four heads report 75, 80, 85 and 90.
                int percentage = 70;
                // Older pipette versions receive the backup's stored head data. From Version283
                // on, heads 1 to 4 are written with every Z value set to ConvertZPosition(0.0M),
                // and HeadData is ignored.
                if (_pipettor.PipetteVersion < Pipette.Version283)
                {
                    foreach (var headData in _backup.Viaflo96Data.HeadData)
                    {
                        s = string.Empty;
                        s += "\x00";
                        s += ((char) _pipettor.Type.FirmwareId);

                        s += "\x04";
                        s += ParserMethods.ConvertToByteString(headData.HeadNo, 2);
                        s += ParserMethods.ConvertToByteString(headData.HeadSpecificZHeightAEnabled, 2);
                        s += ParserMethods.ConvertToByteString(headData.HeadSpecificZHeightA, 4);
                        s += ParserMethods.ConvertToByteString(headData.HeadSpecificZHeightBEnabled, 2);
                        s += ParserMethods.ConvertToByteString(headData.HeadSpecificZHeightB, 4);

                        Add(SerialPortCommandType.GetSetSpecificForType,
                            s,
                            delegate(object sender, RS232CommunicatorCompletedEventArgs args)
                                {
                                    percentage += 5;
                                    ReportProgressChanged(percentage, null);
                                }, true);
                            //send specific head data for viaflo 96
                    }
                }
                else
                {
                    for (int headNo = 1; headNo <= 4; ++headNo)
                    {
                        s = string.Empty;
                        s += "\x00";
                        s += ((char) _pipettor.Type.FirmwareId);

                        s += "\x04";

                        s += ParserMethods.ConvertToByteString(headNo, 2);
                        
                        // Twenty identical four-byte values follow the head number.
                        s += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0M), 4);
                        s += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0M), 4);
                        s += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0M), 4);
                        s += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0M), 4);
                        s += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0M), 4);
                        s += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0M), 4);
                        s += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0M), 4);
                        s += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0M), 4);
                        s += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0M), 4);
                        s += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0M), 4);
                        s += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0M), 4);
                        s += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0M), 4);
                        s += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0M), 4);
                        s += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0M), 4);
                        s += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0M), 4);
                        s += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0M), 4);
                        s += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0M), 4);
                        s += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0M), 4);
                        s += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0M), 4);
                        s += ParserMethods.ConvertToByteString(ParserMethods.ConvertZPosition(0.0M), 4);

                        Add(SerialPortCommandType.GetSetSpecificForType,
                            s,
                            delegate(object sender, RS232CommunicatorCompletedEventArgs args)
                                {
                                    percentage += 5;
                                    ReportProgressChanged(percentage, null);
                                }, true);
                            //send specific head data for viaflo 96
                    }
                }
            }

            // This stub is appended after all other steps, and its handler reports completion with
            // a null result.
            Add(new RS232CommandStub(OnCompleted));
        }
    }
}
