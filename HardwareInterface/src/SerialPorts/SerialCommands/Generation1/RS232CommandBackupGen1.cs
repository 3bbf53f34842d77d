/*
 * Builds a Backup snapshot of a first-generation pipettor by queuing a chain of serial requests
 * and sub-commands, each with a handler that parses its reply into the shared _backup object.
 * ExecuteCommandInternal seeds _backup from the in-memory Pipette. It then queues general info,
 * tip spacing stops, write protection, 20 or 9 custom program slots depending on firmware version,
 * service history and, for Viaflo96 units, type-specific and per-head data. A stub queued last
 * completes the command with the filled object. Handlers also report progress along the way. A
 * nested class reads a single custom program in the older reply layout.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;
using BusinessObject.CustomProgram.Step;
using BusinessObject;
using HardwareInterface.Extensions;
using TipSpacingPosition = BusinessObject.TipSpacingPosition;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    /// <summary>
    /// Read information from pipettor and put it into the backup object.
    /// </summary>
    [CommandGen1Mapping(Commands.Command.CommandType.Backup)]
    internal class RS232CommandBackupGen1 : RS232CommandGen1
    {
        /// <summary>
        /// Counts finished custom program reads and feeds the progress value; the older-firmware
        /// branch also uses it as its loop variable while queuing.
        /// </summary>
        private int _customprogramIndex;
        /// <summary>
        /// Pipettor to back up, taken from the CommandBackup. Its version decides which reads are
        /// queued and how the replies are interpreted.
        /// </summary>
        private readonly Pipette _pipette;
        /// <summary>
        /// Created fresh in ExecuteCommandInternal, filled by the reply handlers and handed out as
        /// the command result.
        /// </summary>
        private Backup _backup;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="interfaceSerial"></param>
        /// <param name="command"></param>
        /// <param name="commandCompletedHandler"></param>
        public RS232CommandBackupGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _pipette = ((CommandBackup)command).Pipettor;
        }

        /// <summary>
        /// OnCommandCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGetInfoCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // Each field is a fixed-position slice of the GetInfo reply given as offset then
            // width; for example, the owner is 12 characters at offset 10. The owner seeded from
            // the Pipette is replaced here.
            _backup.Owner = ParserMethods.ParseStringValue(e.Result, 10, 12);
            _backup.FactoryPipetteFactor = ParserMethods.ParseIntValue(e.Result, 45, 2, 0);
            _backup.FactoryRepeatFactor = ParserMethods.ParseIntValue(e.Result, 49, 2, 0);
            _backup.UserPipetteFactor = ParserMethods.ParseIntValue(e.Result, 47, 2, 0);
            _backup.UserRepeatFactor = ParserMethods.ParseIntValue(e.Result, 51, 2, 0);
            _backup.MotorStepsMillions = ParserMethods.ParseIntValue(e.Result, 67, 4, 0);
            _backup.MotorSteps = ParserMethods.ParseIntValue(e.Result, 71, 4, 0);

            _backup.Time = ParserMethods.ParseIntValue(e.Result, 63, 4, 0);
            _backup.TimerOn = ParserMethods.ParseIntValue(e.Result, 59, 2, 0);

            // For older firmware the raw value is multiplied by 30 and clamped to the range 30 to
            // 365, while newer firmware values are used as read. Example: raw 0 becomes 30, raw 5
            // becomes 150, and raw 13 gives 390, which is clamped to 365.
            var limitVersionCheck = new Version(2, 77);
            var days = ParserMethods.ParseIntValue(e.Result, 61, 2, 0);
            if (_pipette.PipetteVersion < limitVersionCheck)
            {
                days *= 30;
                if (days < 30)
                {
                    days = 30;
                }
                if (days > 365)
                {
                    days = 365;
                }
            }
            _backup.TimerDays = days;

            // Older firmware has no stored reminder time, so it is derived as Time plus TimerDays
            // × 86,400; for example, 30 days adds 2,592,000.
            if (_pipette.PipetteVersion >= limitVersionCheck)
            {
                _backup.RemindTime = ParserMethods.ParseIntValue(e.Result, 81, 4, 0);
            }
            else
            {
                _backup.RemindTime = _backup.Time + _backup.TimerDays * 24 * 60 * 60;
            }

            // The cycle reminder fields exist only in the newer reply; older units get the
            // reminder off and one cycle.
            if (_pipette.PipetteVersion >= limitVersionCheck)
            {
                _backup.CyclesReminderOn = ParserMethods.ParseIntValue(e.Result, 85, 2, 0);
                _backup.Cycles = ParserMethods.ParseIntValue(e.Result, 87, 2, 0);
            }
            else
            {
                _backup.CyclesReminderOn = 0;
                _backup.Cycles = 1;
            }

            // Older units fall back to the motor step count, so this must stay after the
            // MotorSteps assignment above.
            if (_pipette.PipetteVersion >= limitVersionCheck)
            {
                _backup.RemindSteps = ParserMethods.ParseIntValue(e.Result, 89, 4, 0);
            }
            else
            {
                _backup.RemindSteps = _backup.MotorSteps;
            }

            // General info counts as the first 20 percent, and custom program progress builds on
            // that value.
            ReportProgressChanged(20, null);
        }

        /// <summary>
        /// OnCommandCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGetTipSpacingStopsCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // Reads the current position, the number of positions and three stop positions from
            // fixed offsets. This handler is queued only when the pipettor type offers tip
            // spacing; otherwise the property is not set here.
            _backup.TipSpacingPosition = new TipSpacingPosition
                                             {
                                                 CurrentPosition = ParserMethods.ParseIntValue(e.Result, 10, 2, 0),
                                                 NuberOfPositions = ParserMethods.ParseIntValue(e.Result, 14, 2, 0),
                                                 FirstPosition = ParserMethods.ParseIntValue(e.Result, 16, 2, 0),
                                                 SecondPosition = ParserMethods.ParseIntValue(e.Result, 20, 2, 0),
                                                 ThirdPosition = ParserMethods.ParseIntValue(e.Result, 24, 2, 0)
                                             };
        }

        /// <summary>
        /// OnCommandCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGetWriteProtectCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // Each flag is a single character at offsets 10 to 15 of the reply.
            _backup.WriteProtect = new WriteProtect
            {
                PasswordProtect = ParserMethods.ParseIntValue(e.Result, 10, 1, 0),
                StandardPrograms = ParserMethods.ParseIntValue(e.Result, 11, 1, 0),
                CustomPrograms = ParserMethods.ParseIntValue(e.Result, 12, 1, 0),
                Calibration = ParserMethods.ParseIntValue(e.Result, 13, 1, 0),
                Toolbox = ParserMethods.ParseIntValue(e.Result, 14, 1, 0),
                TipSpacing = ParserMethods.ParseIntValue(e.Result, 15, 1, 0)
            };
        }

        /// <summary>
        /// OnCommandCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGetWriteProtectPasswordCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // Creates the container if no write-protect reply has set it, so the password can
            // still be stored.
            if (_backup.WriteProtect == null)
            {
                _backup.WriteProtect = new WriteProtect();
            }
            // The password length is one character at offset 10, and the text follows from offset
            // 11. A zero length gives an empty string without parsing.
            var length = ParserMethods.ParseIntValue(e.Result, 10, 1, 0);
            if (length > 0)
            {
                _backup.WriteProtect.Password = ParserMethods.ParseStringValue(e.Result, 11, length);
            }
            else
            {
                _backup.WriteProtect.Password = string.Empty;
            }
        }

        private void OnReadCustomProgramCompleted(Command command)
        {
            // The index is incremented before use, so on the newer-firmware path the 20 reads
            // report 23, 26, … up to 80 percent.
            _customprogramIndex++;
            var customprogram = command.Result as CustomProgram.CustomProgram;
            // A null result is skipped, so only programs actually returned are added to the
            // backup.
            if (customprogram != null)
            {
                _backup.CustomPrograms.Add(customprogram);
            }

            int progress = 20 + 3 * _customprogramIndex;
            ReportProgressChanged(progress, null);
        }

        private void OnReadServiceHistoryCompleted(Command command)
        {
            // This is a direct cast: a Result of another type throws InvalidCastException, and a
            // null Result leaves ServiceHistory null.
            _backup.ServiceHistory = (List<ServiceHistoryEntry>)command.Result;
            ReportProgressChanged(80, null);
        }

        /// <summary>
        /// OnCommandCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGetSpecificInfoCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // Replaces any existing Viaflo96Data object, so it has to run before the head replies;
            // ExecuteCommandInternal queues it ahead of them.
            _backup.Viaflo96Data = new Viaflo96Data()
            {
                DeckBrightness = ParserMethods.ParseIntValue(e.Result, 21, 2, 0),
                Handlesensitivity = ParserMethods.ParseIntValue(e.Result, 23, 2, 0),
                DetentAOnOff = ParserMethods.ParseIntValue(e.Result, 25, 2, 0),
                DetentAPosition = ParserMethods.ParseIntValue(e.Result, 27, 4, 0),
                DetentBOnOff = ParserMethods.ParseIntValue(e.Result, 31, 2, 0),
                DetentBPosition = ParserMethods.ParseIntValue(e.Result, 33, 4, 0),
                DetentingStrength = ParserMethods.ParseIntValue(e.Result, 37, 2, 0),
                ColumnDetent = ParserMethods.ParseIntValue(e.Result, 39, 2, 0)
            };
        }

        /// <summary>
        /// OnCommandCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGetSpecificInfoHeadCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            var viaflo96DataHead = new Viaflo96DataHead()
            {
                HeadNo = ParserMethods.ParseIntValue(e.Result, 13, 2, 0),
                HeadSpecificZHeightAEnabled = ParserMethods.ParseIntValue(e.Result, 18, 2, 0),
                HeadSpecificZHeightA = ParserMethods.ParseIntValue(e.Result, 20, 4, 0),
                HeadSpecificZHeightBEnabled = ParserMethods.ParseIntValue(e.Result, 24, 2, 0),
                HeadSpecificZHeightB = ParserMethods.ParseIntValue(e.Result, 26, 4, 0),
            };

            // Creates the data object when the general reply has not, so head entries are kept
            // either way.
            var viaflo96Data = _backup.Viaflo96Data;
            if (viaflo96Data == null)
            {
                viaflo96Data = new Viaflo96Data();
                _backup.Viaflo96Data = viaflo96Data;
            }

            viaflo96Data.HeadData.Add(viaflo96DataHead);
        }

        private void OnBackupCompleted(object sender, EventArgs e)
        {
            // Passes the filled backup on as the command result.
            OnCompleted(new RS232CommandCompletedEventArgs(_backup));
        }

        protected override void ExecuteCommandInternal()
        {
            // Without a pipettor nothing is queued and the command fails with an
            // ArgumentException.
            if (_pipette == null)
            {
                OnFailed(new RS232ExceptionEventArgs(new ArgumentException("Pipettor not set to an instance of an object!", "_pipettor")));
                return;
            }

            // These identity fields come from the in-memory pipettor, not from the device.
            _backup = new Backup()
            {
                Version = _pipette.PipetteVersion.ToString(),
                Owner = _pipette.Owner,
                Serialnumber = _pipette.SerialNumber,
                ModelCode = _pipette.Type.ModelCode
            };

            // GetInfo is queued first because its handler sets the 20 percent mark that custom
            // program progress builds on.
            Add(SerialPortCommandType.GetInfo, string.Empty, OnGetInfoCompleted);
            if (_pipette.Type.TipSpacingAvailable)
            {
                Add(SerialPortCommandType.GetTipSpacingStops, string.Empty, OnGetTipSpacingStopsCompleted);
            }

            // At Pipette.Version277 and above, write-protect queries are made and 20 slots are
            // read through CommandReadCustomProgram. Below it, defaults are used and 9 slots are
            // read with the nested reader.
            if (_pipette.PipetteVersion >= Pipette.Version277)
            {
                Add(SerialPortCommandType.GetWriteProtect, string.Empty, OnGetWriteProtectCompleted);
                Add(SerialPortCommandType.GetWriteProtectPassword, string.Empty, OnGetWriteProtectPasswordCompleted);

                // Read custom programs
                for (var i = 1; i <= 20; i++)
                {
                    var commandReadCustomProgram = new CommandReadCustomProgram(i, _pipette);
                    Add(commandReadCustomProgram, OnReadCustomProgramCompleted);
                }
            }
            else
            {
                // Older firmware gives no write-protect reply, so every flag is zero and the
                // password is empty.
                _backup.WriteProtect = new WriteProtect
                {
                    PasswordProtect = 0,
                    StandardPrograms = 0,
                    CustomPrograms = 0,
                    Calibration = 0,
                    Toolbox = 0,
                    TipSpacing = 0,
                    Password = string.Empty
                };

                // Read custom programs
                for (_customprogramIndex = 1; _customprogramIndex <= 9; _customprogramIndex++)
                {
                    var commandReadCustomProgram = new CommandReadCustomProgram(_customprogramIndex, _pipette);
                    // Each read is wrapped in the nested reader, which parses the older reply
                    // layout itself and reports back through OnReadCustomProgramCompleted.
                    Add(new SerialPortCommandOldReadCustomProgramGen1(InterfaceSerial, commandReadCustomProgram, OnReadCustomProgramCompleted));
                }
            }

            // Read service history
            var commandReadServiceHistory = new CommandReadServiceHistory(_pipette);
            Add(commandReadServiceHistory, OnReadServiceHistoryCompleted);

            // Type-specific data is read only for Viaflo96 units at Pipette.Version279 or above.
            // Per-head data is added only below Pipette.Version283.
            if (_pipette.IsViaflo96 && _pipette.PipetteVersion >= Pipette.Version279)
            {
                // The parameter is a zero character, the pipette id as a character and a selector
                // character. Each head request uses another selector followed by the head number 1
                // to 4.
                var parameter = "\0" + (char)(int)_pipette.Type.PipetteId + "\u0001";
                Add(SerialPortCommandType.GetSetSpecificForType, parameter, OnGetSpecificInfoCompleted);
                if (_pipette.PipetteVersion < Pipette.Version283)
                {
                    //Info over heads
                    for (var headIndex = 1; headIndex <= 4; headIndex++)
                    {
                        parameter = "\0" + (char)(int)_pipette.Type.PipetteId + "\u0003\0" + (char)headIndex;
                        Add(SerialPortCommandType.GetSetSpecificForType, parameter, OnGetSpecificInfoHeadCompleted);
                    }
                }
            }

            // Finalize and end backup.
            Add(new RS232CommandStub(OnBackupCompleted));
        }

        /// <summary>
        /// Old custom program read command for generation 1
        /// </summary>
        private class SerialPortCommandOldReadCustomProgramGen1 : RS232CommandGen1
        {
            /// <summary>
            /// Slot number that is requested and then checked against the reply.
            /// </summary>
            private readonly int _programId;
            private readonly Pipette _pipettor;
            /// <summary>
            /// Built while parsing a reply and returned as the result.
            /// </summary>
            private CustomProgram.CustomProgram _customProgram;

            public SerialPortCommandOldReadCustomProgramGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
                : base(interfaceSerial, command, commandCompletedHandler)
            {
                _programId = ((CommandReadCustomProgram)command).ProgramId;
                _pipettor = ((CommandReadCustomProgram)command).Pipettor;
            }

            /// <summary>
            /// OnCommandCompleted
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void OnReadCustomProgramNameCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
            {
                //Check
                if (e.Result.Length <= 4)
                {
                    // Replies of four characters or fewer carry no program, so the read completes
                    // with a null result instead of failing.
                    OnCompleted(new RS232CommandCompletedEventArgs(null));
                    return;
                }

                // 2 Bytes Programnummer
                var parsedProgramId = ParserMethods.ParseIntValue(e.Result, 10, 2, 0);
                // A reply for a different slot fails the read with an RS232Exception carrying
                // error code 0.
                if (_programId != parsedProgramId)
                {
                    string msg = string.Format("Wrong received program number. <expected> {0} <actual> {1}", _programId, parsedProgramId);
                    OnFailed(new RS232ExceptionEventArgs(new RS232Exception(msg, 0)));
                    return;
                }

                // Aktiv (1)
                var parseIntValue = ParserMethods.ParseIntValue(e.Result, 12, 1, 0);
                // An inactive slot completes with null, which OnReadCustomProgramCompleted skips.
                if (parseIntValue == 0)
                {
                    OnCompleted(new RS232CommandCompletedEventArgs(null));
                    return;
                }

                // 1 Byte Name Länge
                var bytelength = ParserMethods.ParseIntValue(e.Result, 13, 1, 0);
                // The name length sits at offset 13 and the name starts at 14; for example, a
                // length of 5 reads characters 14 to 18.
                _customProgram = new CustomProgram.CustomProgram
                                     {
                                         SortId = _programId,
                                         PipetteId = _pipettor.Type.PipetteId,
                                         Name = ParserMethods.ParseStringValue(e.Result, 14, bytelength),
                                     };
                // Programs in this layout take the pipettor's first volume type, whose
                // multiplicator is used to convert step values during parsing.
                _customProgram.VolumeType = _pipettor.Type.VolumeTypes[0];
                _customProgram.TipSpacingType = _pipettor.Type.TipSpacingType;

                // The step count sits at offset 29 and step records start at 31. Each step begins
                // with a one-character action id, and index is passed by reference so every parse
                // advances it to the next record.
                var index = 31;
                var stepcount = ParserMethods.ParseIntValue(e.Result, 29, 2, 0);
                for (var i = 1; i <= stepcount; i++)
                {
                    var actionId = (Step.ActionId)ParserMethods.ParseIntValue(e.Result, ref index, 1, 0);
                    var customProgramstep = ParserMethods.ParseCustomProgramStep(e.Result, ref index, actionId, _customProgram.VolumeType.VolumeToStepsMultiplicator, _customProgram.TipSpacingType);
                    // SortId is 1-based and follows reply order.
                    customProgramstep.SortId = i;
                    _customProgram.Steps.Add(customProgramstep);
                }
                OnCompleted(new RS232CommandCompletedEventArgs(_customProgram));
            }

            protected override void ExecuteCommandInternal()
            {
                // The request parameter is a zero character followed by the slot number as a
                // character.
                var parameter = "\0" + (char)_programId;
                Add(SerialPortCommandType.ReadCustomProgram, parameter, OnReadCustomProgramNameCompleted);
            }
        }
    }

}
