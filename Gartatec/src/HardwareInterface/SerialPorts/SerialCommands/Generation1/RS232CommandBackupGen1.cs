/*
 * Collects a full backup of a connected pipettor over the serial link by queuing a chain of
 * sub-requests and filling one Backup object as each reply arrives. ExecuteCommandInternal seeds
 * the Backup from the Pipette carried by the CommandBackup. It then queues requests for info,
 * optional tip spacing, write protect, custom programs, service history and optional Viaflo96 type
 * and head data, and last a stub whose callback reports the Backup as the result. Each completion
 * handler parses fixed character offsets of its reply into the shared _backup field, and some of
 * them report progress. The firmware version decides whether newer fields are read or are derived
 * or defaulted, and older firmware gets its custom programs through the nested reader class.
 */
namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    using System;

    using global::HardwareInterface.Commands;
    using global::HardwareInterface.Exceptions;

    using BusinessObject;
using System.Collections.Generic;
    using BusinessObject.CustomProgram;

    /// <summary>Reads all pipettor information from pipettor and returns them as a pipette object.</summary>
    [CommandGen1Mapping(Command.CommandType.Backup)]
    internal class RS232CommandBackupGen1 : RS232CommandGen1
    {
        #region Fields

        /// <summary>
        /// An index to the # custom program item
        /// </summary>
        private int _customprogramIndex;

        /// <summary>
        /// reference to the pipette object
        /// </summary>
        private readonly Pipette _pipette;

        /// <summary>
        /// output object
        /// </summary>
        private Backup _backup;

        #endregion

        #region Constructors and Destructors

        /// <summary>Initializes a new instance of the <see cref="RS232CommandBackupGen1"/> class.</summary>
        /// <param name="interfaceSerial">The serial interface.</param>
        /// <param name="command">The serial port command source.</param>
        /// <param name="commandCompletedHandler">The pipette read completed handler.</param>
        public RS232CommandBackupGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            // The cast requires the command to be a CommandBackup, otherwise it throws
            // InvalidCastException; a null Pipettor is accepted here and only rejected when the
            // command executes.
            this._pipette = ((CommandBackup)this.Command).Pipettor;
        }

        #endregion

        #region Methods

        /// <summary>Get info from serial port command completed.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnGetInfoCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // initialize pipette
            this._backup.Owner = this.ParserMethods.ParseStringValue(e.Result, 10, 12);
            // Offsets are fixed positions in the GetInfo reply and the last argument is a
            // character count, so 45, 2 reads the two characters at 45 and 46, and 67, 4 reads 67
            // to 70.
            this._backup.FactoryPipetteFactor = this.ParserMethods.ParseIntValue(e.Result, 45, 2);
            this._backup.FactoryRepeatFactor = this.ParserMethods.ParseIntValue(e.Result, 49, 2);
            this._backup.UserPipetteFactor = this.ParserMethods.ParseIntValue(e.Result, 47, 2);
            this._backup.UserRepeatFactor = this.ParserMethods.ParseIntValue(e.Result, 51, 2);
            this._backup.MotorStepsMillions = this.ParserMethods.ParseIntValue(e.Result, 67, 4);
            this._backup.MotorSteps = this.ParserMethods.ParseIntValue(e.Result, 71, 4);
            this._backup.Time = this.ParserMethods.ParseIntValue(e.Result, 63, 4);
            this._backup.TimerOn = this.ParserMethods.ParseIntValue(e.Result, 59, 2);

            // remind in days: bytes are counted either from the sent command string or from the C# code
            Version changed_days_version = new Version(2, 77);
            // Below 2.77 the raw value is multiplied by 30 and clamped to 30..365: raw 0 gives 0
            // then 30, raw 4 gives 120, and raw 13 gives 390, which becomes 365.
            int days = this.ParserMethods.ParseIntValue(e.Result, 61, 2);
            if (this._pipette.PipetteVersion < changed_days_version)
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

            // From 2.77 on the raw value is stored unchanged, without scaling or clamping.
            this._backup.TimerDays = days;

            // remind timer start
            if (this._pipette.PipetteVersion >= changed_days_version)
            {
                this._backup.RemindTime = this.ParserMethods.ParseIntValue(e.Result, 81, 4);
            }
            else
            {
                // Older firmware supplies no reminder start, so it is derived as Time plus the day
                // count in seconds; 30 days adds 30 * 86400 = 2,592,000.
                this._backup.RemindTime = this._backup.Time + (days * 24 * 60 * 60);
            }

            // reminder cycles
            if (this._pipette.PipetteVersion >= changed_days_version)
            {
                this._backup.CyclesReminderOn = this.ParserMethods.ParseIntValue(e.Result, 85, 2);
                this._backup.Cycles = this.ParserMethods.ParseIntValue(e.Result, 87, 2);
            }
            else
            {
                // Older firmware gets the cycle reminder switched off (0) and a single cycle.
                this._backup.CyclesReminderOn = 0;
                this._backup.Cycles = 1;
            }

            // reminder steps
            if (this._pipette.PipetteVersion >= changed_days_version)
            {
                this._backup.RemindSteps = this.ParserMethods.ParseIntValue(e.Result, 89, 4);
            }
            else
            {
                // Falls back to the MotorSteps value parsed above, which is why MotorSteps must be
                // read before this branch.
                this._backup.RemindSteps = this._backup.MotorSteps;
            }

            // progress bar to 20%
            this.ReportProgressChanged(20);
        }

        /// <summary>Get info from serial port command completed.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnGetTipSpacingStopsCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // Replaces any earlier TipSpacingPosition; this handler is only queued when the
            // pipette type reports tip spacing, otherwise the property stays as the new Backup had
            // it.
            this._backup.TipSpacingPosition = new TipSpacingPosition
        {
                CurrentPosition = this.ParserMethods.ParseIntValue(e.Result, 10, 2), 
                NuberOfPositions = this.ParserMethods.ParseIntValue(e.Result, 14, 2), 
                FirstPosition = this.ParserMethods.ParseIntValue(e.Result, 16, 2), 
                SecondPosition = this.ParserMethods.ParseIntValue(e.Result, 20, 2), 
                ThirdPosition = this.ParserMethods.ParseIntValue(e.Result, 24, 2),
            };
        }

        /// <summary>Get write protect from pipettor serial port command completed.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnGetWriteProtectCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // Each flag is one character at offsets 10 to 15. A new WriteProtect is assigned here,
            // so this must run before the password handler, which is queued right after it, or the
            // password would be discarded.
            this._backup.WriteProtect = new WriteProtect
        {
                PasswordProtect = this.ParserMethods.ParseIntValue(e.Result, 10, 1),
                StandardPrograms = this.ParserMethods.ParseIntValue(e.Result, 11, 1),
                CustomPrograms = this.ParserMethods.ParseIntValue(e.Result, 12, 1),
                Calibration = this.ParserMethods.ParseIntValue(e.Result, 13, 1),
                Toolbox = this.ParserMethods.ParseIntValue(e.Result, 14, 1),
                TipSpacing = this.ParserMethods.ParseIntValue(e.Result, 15, 1),
            };
        }

        /// <summary>Get write protect from pipettor serial port command completed.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnGetWriteProtectPasswordCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // Creates the object if the flags handler has not, so the password always has a
            // WriteProtect to go into.
            if (null == this._backup.WriteProtect)
            {
                this._backup.WriteProtect = new WriteProtect();
            }

            // The character at 10 gives the password length and the password follows from 11;
            // length 3 reads characters 11 to 13, and zero yields an empty string without parsing.
            int length = this.ParserMethods.ParseIntValue(e.Result, 10, 1);
            if (length > 0)
            {
                this._backup.WriteProtect.Password = this.ParserMethods.ParseStringValue(e.Result, 11, length);
            }
            else
            {
                this._backup.WriteProtect.Password = string.Empty;
            }
        }

        /// <summary>Read custom program completed.</summary>
        /// <param name="command">The sender.</param>
        private void OnReadCustomProgramCompleted(Command command)
    {
            // The index counts completed reads, empty slots included, so progress moves on even
            // when no program comes back.
            this._customprogramIndex++;
            CustomProgram program = command.Result as CustomProgram;
            // An empty slot completes with a null result, and the as-cast also yields null for any
            // other type, so only real programs enter the list.
            if (null != program)
            {
                this._backup.CustomPrograms.Add(program);
            }

            // progress bar to 60%
            int progress = 20 + (3 * this._customprogramIndex);
            // On the Version277 path the index starts at 0, so after the k-th reply progress is 20
            // + 3k: 23 after the first, 80 after the twentieth.
            this.ReportProgressChanged(progress);
    }

        /// <summary>
        /// Read service history completed
        /// </summary>
        /// <param name="command">
        /// The sender
        /// </param>
        private void OnReadServiceHistoryCompleted(Command command)
        {
            // The explicit cast throws InvalidCastException if the result is another type; a null
            // result is stored as null.
            this._backup.ServiceHistory = (List<ServiceHistoryEntry>)command.Result;

            // progress bar to 80%
            this.ReportProgressChanged(80);
        }

        /// <summary>
        /// Get specific type information (general only!) command completed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void OnGetSpecificInfoCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // Assigns a fresh Viaflo96Data, replacing any earlier one; head entries survive
            // because the head queries are queued after this general query.
            this._backup.Viaflo96Data = new Viaflo96Data
                                        {
                                            DeckBrightness = this.ParserMethods.ParseIntValue(e.Result, 21, 2), 
                                            Handlesensitivity = this.ParserMethods.ParseIntValue(e.Result, 23, 2), 
                                            DetentAOnOff = this.ParserMethods.ParseIntValue(e.Result, 25, 2), 
                                            DetentAPosition = this.ParserMethods.ParseIntValue(e.Result, 27, 4), 
                                            DetentBOnOff = this.ParserMethods.ParseIntValue(e.Result, 31, 2), 
                                            DetentBPosition = this.ParserMethods.ParseIntValue(e.Result, 33, 4), 
                                            DetentingStrength = this.ParserMethods.ParseIntValue(e.Result, 37, 2), 
                                            ColumnDetent = this.ParserMethods.ParseIntValue(e.Result, 39, 2),
                                        };
        }

        /// <summary>
        /// Get specific type information (head only!) command completed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void OnGetSpecificInfoHeadCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // Head number and Z heights sit at fixed offsets; characters 15 to 17 are not read.
            var head = new Viaflo96DataHead
                       {
                           HeadNo = this.ParserMethods.ParseIntValue(e.Result, 13, 2), 
                           HeadSpecificZHeightAEnabled = this.ParserMethods.ParseIntValue(e.Result, 18, 2), 
                           HeadSpecificZHeightA = this.ParserMethods.ParseIntValue(e.Result, 20, 4), 
                           HeadSpecificZHeightBEnabled = this.ParserMethods.ParseIntValue(e.Result, 24, 2), 
                           HeadSpecificZHeightB = this.ParserMethods.ParseIntValue(e.Result, 26, 4), 
                       };

            // Creates the container if the general reply has not, so the head entry has somewhere
            // to be added.
            if (null == this._backup.Viaflo96Data)
            {
                this._backup.Viaflo96Data = new Viaflo96Data();
            }

            this._backup.Viaflo96Data.HeadData.Add(head);
        }

        /// <summary>
        /// Backup command committed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void OnBackupCompleted(object sender, EventArgs e)
        {
            // The stub is queued last, so this runs after the sub-requests queued before it and
            // passes the assembled _backup as the result.
            this.OnCompleted(new RS232CommandCompletedEventArgs(this._backup));
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        protected override void ExecuteCommandInternal()
        {
            // Checked here rather than in the constructor, so a missing pipettor is reported
            // through OnFailed instead of as an exception from construction.
            if (null == this._pipette)
            {
                this.OnFailed(new RS232ExceptionEventArgs(new ArgumentException("Pipettor not set to an instance of an object!", "_pipettor")));
                return;
            }

            // set initial values
            this._backup = new Backup
            {
                Version = this._pipette.PipetteVersion.ToString(), 
                Owner = this._pipette.Owner, 
                Serialnumber = this._pipette.SerialNumber, 
                ModelCode = this._pipette.Type.ModelCode
            };

            // queue subcommands
            this.Add(SerialPortCommandType.GetInfo, string.Empty, this.OnGetInfoCompleted);

            // old tip spacing
            if (this._pipette.Type.TipSpacingAvailable)
            {
                // Queued only when the pipette type reports tip spacing as available.
                this.Add(SerialPortCommandType.GetTipSpacingStops, string.Empty, this.OnGetTipSpacingStopsCompleted);
            }

            // From Version277 on, write protect and 20 custom program slots are read; older
            // firmware gets zeroed write-protect values and 9 slots read through the nested class.
            if (this._pipette.PipetteVersion >= Pipette.Version277)
            {
                // write protect + password + progress bar to 20%
                this.Add(SerialPortCommandType.GetWriteProtect, string.Empty, this.OnGetWriteProtectCompleted);
                // Queued right after the flags request so the password lands on the WriteProtect
                // that request creates.
                this.Add(SerialPortCommandType.GetWriteProtectPassword, string.Empty, this.OnGetWriteProtectPasswordCompleted);

                // custom programs + progress bar to 20%,50%
                for (int i = 1; i <= 20; i++)
                {
                    // Slots 1 to 20 are requested one by one; each completion goes to
                    // OnReadCustomProgramCompleted, which keeps non-null results.
                    var command = new CommandReadCustomProgram(i, this._pipette);
                    this.Add(command, this.OnReadCustomProgramCompleted);
                }
            }
            else
            {
                // faked data
                this._backup.WriteProtect = new WriteProtect
                {
                    PasswordProtect = 0,
                    StandardPrograms = 0,
                    CustomPrograms = 0,
                    Calibration = 0,
                    Toolbox = 0,
                    TipSpacing = 0,
                    Password = string.Empty
                };

                // progress bar to 20,50%
                this._customprogramIndex = 1;
                // Reuses the shared index as the loop counter, queuing slots 1 to 9.
                while (this._customprogramIndex <= 9)
                {
                    var command = new CommandReadCustomProgram(this._customprogramIndex, this._pipette);
                    // Each slot goes through the nested reader, which sends the raw request and
                    // parses the reply itself, with OnReadCustomProgramCompleted as its completion
                    // handler.
                    base.Add(
                        new SerialPortCommandOldReadCustomProgramGen1(this.InterfaceSerial, command, this.OnReadCustomProgramCompleted)); 
                    this._customprogramIndex++;
                }
            }

            // Service history is requested for every firmware version.
            var svcCommand = new CommandReadServiceHistory(this._pipette);
            this.Add(svcCommand, this.OnReadServiceHistoryCompleted);

            // Viaflo96 head specific data + progress bar to 80%
            if(this._pipette.IsViaflo96 && (this._pipette.PipetteVersion >= Pipette.Version279))
            {
                // general
                string parameter = string.Empty;
                // The parameter is built one char per value: a leading 0x00, the pipette type id,
                // then 0x01 for this general query.
                parameter += ((char)0x00).ToString();
                parameter += ((char)(int)this._pipette.Type.PipetteId).ToString();
                parameter += ((char)0x01).ToString();
                this.Add(SerialPortCommandType.GetSetSpecificForType, parameter, this.OnGetSpecificInfoCompleted);
                
                // head specific
                if (this._pipette.PipetteVersion < Pipette.Version283)
                {
                    // Below Version283 the four heads are queried one at a time; the last char
                    // carries the head number 1 to 4, and each reply adds one entry through
                    // OnGetSpecificInfoHeadCompleted.
                    for (int i = 1; i <= 4; i++)
                    {
                        parameter = string.Empty;
                        parameter += ((char)0x00).ToString();
                        parameter += ((char)(int)this._pipette.Type.PipetteId).ToString();
                        parameter += ((char)0x03).ToString();
                        parameter += ((char)0x00).ToString();
                        parameter += ((char)i).ToString();
                        this.Add(SerialPortCommandType.GetSetSpecificForType, parameter, this.OnGetSpecificInfoHeadCompleted);
                    }
                }
            }

            // stub command to report back backup completed
            this.Add(new RS232CommandStub(this.OnBackupCompleted));
        }
        #endregion

        /// <summary>
        /// Reads one custom program slot for firmware below Pipette.Version277 and completes with a
        /// CustomProgram, or with null for an empty slot.
        /// </summary>
        private class SerialPortCommandOldReadCustomProgramGen1 : RS232CommandGen1
        {
            #region Fields

            /// <summary>
            /// reference to the program id
            /// </summary>
            private readonly int _programId;

            /// <summary>
            /// reference to the pipette object
            /// </summary>
            private readonly Pipette _pipettor;

            /// <summary>
            /// output object
            /// </summary>
            private CustomProgram _customProgram;

            #endregion

            #region Constructors and Destructors

            /// <summary>
            /// Both values come from the wrapped command, which must be a CommandReadCustomProgram
            /// or the cast throws InvalidCastException.
            /// </summary>
            public SerialPortCommandOldReadCustomProgramGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
            {
                this._programId = ((CommandReadCustomProgram)this.Command).ProgramId;
                this._pipettor = ((CommandReadCustomProgram)this.Command).Pipettor;
            }
            #endregion

            #region Methods

            /// <summary>
            /// Get custom program name from pipettor serial port command completed.
            /// </summary>
            /// <param name="sender">
            /// The sender.
            /// </param>
            /// <param name="e">
            /// The e.
            /// </param>
            private void OnReadCustomProgramNameCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
            {
                // A reply of four characters or fewer carries no program data and is treated as an
                // empty slot.
                if (e.Result.Length <= 4)
                {
                    this.OnCompleted(new RS232CommandCompletedEventArgs(null));
                    return;
                }

                // The echoed program number at 10 must match the requested slot; a mismatch fails
                // the command instead of storing a program under the wrong slot.
                if (this._programId != this.ParserMethods.ParseIntValue(e.Result, 10, 2))
                {
                    this.OnFailed(new RS232ExceptionEventArgs(new RS232Exception(string.Format("Wrong received program number. <expected> {0} <actual> {1}", this._programId, this.ParserMethods.ParseIntValue(e.Result, 10, 2)))));
                    return;
                }

                // A zero at 12 marks an unused slot, which completes with null so the backup skips
                // it.
                if (this.ParserMethods.ParseIntValue(e.Result, 12, 1) == 0)
                {
                    this.OnCompleted(new RS232CommandCompletedEventArgs(null));
                    return;
                }

                // The name length is at 13 and the name starts at 14; length 5 reads characters 14
                // to 18.
                int length = this.ParserMethods.ParseIntValue(e.Result, 13, 1);
                this._customProgram = new CustomProgram { SortId = this._programId, PipetteId = this._pipettor.Type.PipetteId, Generation = (CustomProgramGeneration)this._pipettor.Type.Generation, Name = this.ParserMethods.ParseStringValue(e.Result, 14, length), };
                this._customProgram.VolumeType = this._pipettor.Type.VolumeTypes[0];
                this._customProgram.TipSpacingType = this._pipettor.Type.TipSpacingType;

                // get steps
                int pos = 31;
                // The step count is at 29 and step data starts at 31; pos is passed by ref so each
                // parse continues where the previous one stopped, reading the step records back to
                // back.
                int stepcount = this.ParserMethods.ParseIntValue(e.Result, 29, 2);
                for (int i = 1; i <= stepcount; i++)
                {
                    // Each step begins with a one-character action id, which is passed on to
                    // ParseCustomProgramStep to read the rest of that step.
                    var actionId = (BusinessObject.CustomProgram.Step.ActionId)this.ParserMethods.ParseIntValue(e.Result, ref pos, 1);
                    var step = this.ParserMethods.ParseCustomProgramStep(e.Result, ref pos, actionId, this._customProgram.VolumeType.VolumeToStepsMultiplicator, this._customProgram);
                    // SortId numbers the steps from 1 in reply order.
                    step.SortId = i;
                    this._customProgram.Steps.Add(step);
                }
                
                this.OnCompleted(new RS232CommandCompletedEventArgs(this._customProgram));
            }

            /// <summary>
            /// executes Command committed
            /// </summary>
            protected override void ExecuteCommandInternal()
            {
                // request program name
                string parameter = string.Empty;
                // The request is 0x00 followed by the slot number as a char; slot 3 gives the two
                // chars 0x00 and 0x03.
                parameter += ((char)0x00).ToString();
                parameter += ((char)this._programId).ToString();
                this.Add(SerialPortCommandType.ReadCustomProgram, parameter, this.OnReadCustomProgramNameCompleted);
            }
            #endregion
        }
    }
}
