/*
 * Implements the generation 3 serial commands, each class tied by CommandGen3Mapping to a
 * Command.CommandType. Most classes build a short payload in ExecuteCommandInternal and queue it
 * with Add, naming a callback. That callback parses e.Result at fixed offsets and ends the command
 * with OnCompleted, or with OnFailed when an error is found. The multi-step readers keep a counter
 * in a field, and each callback sends the next request until a count is reached, reporting
 * progress on the way. These are the custom program list readers, the service history reader and
 * the startup picture reader. The base unit firmware upgrade is different: it writes the file
 * straight to SerialPort and then polls for a RUN reply.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using BusinessObject;
using BusinessObject.CustomProgram;
using BusinessObject.CustomProgram.Step;
using BusinessObject.CustomProgram.Step.Provider;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation3
{

    #region Custom Program

    #region Read / Write custom program

    /// <summary>
    /// Reads one custom program by id. The reply callback checks the echoed id, parses the program
    /// and completes with it. OnFailed turns the two "no program in this slot" codes into a null
    /// result.
    /// </summary>
    [CommandGen3Mapping(Command.CommandType.ReadCustomProgram)]
    internal class RS232CommandReadCustomProgramGen3 : RS232Command
    {
        /// <summary>
        /// Custom Program id.
        /// </summary>
        private readonly int _programId;

        /// <summary>
        /// Pipettor - Needed for parsing.
        /// </summary>
        private readonly Pipette _pipettor;


        public RS232CommandReadCustomProgramGen3(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            // The soft cast with ?? gives id 0 when the command is not a CommandReadCustomProgram,
            // instead of throwing.
            _programId = (command as CommandReadCustomProgram)?.ProgramId ?? 0;
            // Also soft-cast: a command of another type leaves the pipettor null, and
            // ExecuteCommandInternal then fails before anything is sent.
            _pipettor = (command as CommandReadCustomProgram)?.Pipettor;
        }

        /// <summary>
        /// Convert command result to CustomProgram.
        /// </summary>
        /// <param name="data">Data received by the serial connection.</param>
        /// <returns>Custom Program object.</returns>
        internal CustomProgram ConvertToCustomProgram(string data)
        {
           

            #region Parse data

            // Custom program index (0/11)
            int customProgramIndex = ParserMethods.ParseIntValue(data, 12, 2);

            // Mode (0/14)
            int mode = ParserMethods.ParseIntValue(data, 14, 1);
    
            // Custom program name length (0/15)
            int nameLength = ParserMethods.ParseIntValue(data, 15, 1);
            // The name starts right after the length field at 15. For nameLength 5 it covers
            // positions 16 to 20, and the step count is then read at 16 + 5 = 21.
            string programName = ParserMethods.ParseStringValue(data, 16, nameLength);
            

            #endregion

            #region Create custom program

            // An empty name is replaced by "Custom " plus the id, so program 3 becomes "Custom 3".
            // Generation is cast from the type here and set again further down.
            CustomProgram program = new CustomProgram()
            {
                SortId = _programId,
                PipetteId = _pipettor.Type.PipetteId,
                Generation = (CustomProgramGeneration)_pipettor.Type.Generation,
                Name = string.IsNullOrEmpty(programName) ? $"Custom {_programId}" : programName
            };


      
            // BeginLoadData is paired with the EndLoadData just before the return, and all volume,
            // owner and step assignments happen between the two.
            program.BeginLoadData();
            if (_pipettor.IsViaflo96)
            {
                // Only Viaflo96 pipettors take the volume type from the program index and read
                // Mode from the reply. Others keep the default mode and use VolumeTypes[0], so
                // that list must not be empty.
                program.VolumeType = ParserMethods.GetVolumeTypeOfVialfo96Customprogram(customProgramIndex, _pipettor.Type.VolumeTypes);
                // Mode
                program.Mode = (CustomProgramMode)mode;
            }
            else
            {
                // Only one volume assigned to pipettor => selected volume type is 0.
                program.VolumeType = _pipettor.Type.VolumeTypes[0];
            }

            // Tip spacing and owner come from the pipettor, not from the reply.
            program.TipSpacingType = _pipettor.Type.TipSpacingType;
            program.Owner = _pipettor;

            // Set pipettor generation
            if (_pipettor.Type.Generation == 3) 
            {
                // Generation 3 maps to Generation3 and any other value to Generation2. This
                // replaces the value cast in the initializer.
                program.Generation = CustomProgramGeneration.Generation3;
            } 
            else
            {
                program.Generation = CustomProgramGeneration.Generation2;
            }
            #endregion

            #region Parse custom program steps

            // Number of steps (Max 20)
            int offset = 16 + nameLength;
            // The ref overload moves offset past the field it reads, so every later read continues
            // where the previous one stopped.
            int numberOfSteps = ParserMethods.ParseIntValue(data, ref offset, 2);

            // Each step is a 2-wide step number and a 1-wide action id, then an action-specific
            // body. ParseCustomProgramStep consumes that body by advancing offset, so a body read
            // with the wrong length shifts all later steps.
            for (int i = 0; i < numberOfSteps; i++)
            {
                // Step no.
                int index = ParserMethods.ParseIntValue(data, ref offset, 2);

                // Action id
                int actionId = ParserMethods.ParseIntValue(data, ref offset, 1);

                // Stays 0 when no available volume matches the program's volume, and that 0 is
                // passed to the step parser as it is.
                decimal volumeToStepsMultiplicator = 0;

                // Matches on the Volume value and stops at the first match. The Gen2 multiplicator
                // is taken whatever the pipettor generation.
                foreach (VolumeType type in _pipettor.AvailableVolumes)
                {
                    if (type.Volume == program.VolumeType.Volume)
                    {
                        volumeToStepsMultiplicator = type.VolumeToStepsMultiplicatorGen2;
                        break;
                    }
                }


                // Parse step depending on action id. If no action is stored, we get a null value.
                CustomProgramStep step = ParserMethods.ParseCustomProgramStep(data, ref offset,
                    (ActionId)actionId, volumeToStepsMultiplicator, program);

                // A null value indicates that there was no usable step stored.
                if (null != step)
                {
                    // Check for extended volume            
                    if (step is ICustomProgramStepVolumeProvider)
                    {
                        // The is-check above guarantees this cast succeeds, so the null test below
                        // always passes.
                        ICustomProgramStepVolumeProvider provider = step as ICustomProgramStepVolumeProvider;
                        if (provider != null)
                        {
                            // One volume step outside the program's Min..Max marks the whole
                            // program as ExtendedVolume. With Min 10 and Max 300, a step of 5 sets
                            // it. Nothing here clears it again.
                            if ((provider.Volume < program.VolumeType.Min || provider.Volume > program.VolumeType.Max))
                            {
                                program.ExtendedVolume = true;
                            }
                        }
                    }


                    // Add step to steplist.
                    // No sort id on C3
                    step.SortId = index;
                    // Steps are appended in reply order. SortId keeps the device step number, so
                    // step numbers whose parse gave null leave gaps.
                    program.Steps.Add(step);
                }
            }
            #endregion


            //endload
            program.EndLoadData();

            // Returned only after EndLoadData has closed the load phase.
            return program;
        }

        /// <summary>
        /// Read command for reading custom program completed event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Communicator event arguments.</param>
        private void OnReadCustomProgramCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // Custom program index (0/10)
            int customProgramIndex = ParserMethods.ParseIntValue(e.Result, 10, 2);

            // The reply echoes the program number at 10. A mismatch goes through this class's
            // OnFailed override, so it ends as a failure unless its ErrorCode equals one of the
            // two "no program" codes.
            if (_programId != customProgramIndex)
            {
                OnFailed(new RS232ExceptionEventArgs(new RS232Exception(
                    $"Wrong received program number. <expected> {_programId} <actual> {customProgramIndex}")));
                return;
            }

            // Parsing starts only after the echoed id matched.
            CustomProgram program = ConvertToCustomProgram(e.Result);
            
            // The completed result is the CustomProgram; the list readers below test
            // Command.Result for that type.
            OnCompleted(new RS232CommandCompletedEventArgs(program));
        }

        /// <summary>
        /// On failed event.
        /// </summary>
        /// <param name="e">Serial Exception event arguments.</param>
        protected override void OnFailed(RS232ExceptionEventArgs e)
        {
            var exception = e.Exception;

            // The wrapper puts the program id into the message, so a failure inside a
            // multi-program read names the slot it came from. It wraps the inner exception of the
            // one received.
            var wrappedException = new RS232Exception($"ProgramId: {_programId}", e.Exception.InnerException);

            if (exception != null)
            {
                // These two codes mean the slot holds no program, and the command completes with a
                // null result. The list reader treats that null as the end of its scan.
                if (exception.ErrorCode == (int)Command.ResponseTypes.ValueOutOfRange ||
                    exception.ErrorCode == (int)Command.ResponseTypes.ProgramNumberNotInRangeOrNotAvailable)
                {
                    // No custom program set -> ignore error and give a null program back.
                    OnCompleted(new RS232CommandCompletedEventArgs(null));
                }
                else
                {
                    // Unexpected error.
                    base.OnFailed(new RS232ExceptionEventArgs(wrappedException));
                }
            }
            else
            {
                base.OnFailed(new RS232ExceptionEventArgs(wrappedException));
            }
        }

        /// <summary>
        /// Execute command after initialization.
        /// </summary>
        protected override void ExecuteCommandInternal()
        {
            // Checked at execution time rather than in the constructor, because the reply parsing
            // dereferences _pipettor throughout.
            if (_pipettor == null)
            {
                OnFailed(new RS232ExceptionEventArgs(
                    new ArgumentException("Pipettor not set to an instance of an object!", nameof(_pipettor))));
                return;
            }
            // Build command string
            var  commandSequence = string.Empty;

            // 1) Program ID
            commandSequence += ParserMethods.ConvertToByteString(_programId, 2);
            // 2) Assist mode for valuable program.
            commandSequence += ParserMethods.ConvertToByteString(0, 1);

            // The payload is the program id as a 2-wide byte string followed by a 1-wide 0. The
            // ReadCustomProgram_Com reply goes to OnReadCustomProgramCompleted.
            Add(SerialPortCommandType.ReadCustomProgram_Com, commandSequence, OnReadCustomProgramCompleted);
        }
    }



    //----------------------------------------------------------------------
    #endregion

    #region Read assist custom program

    [CommandGen3Mapping(Command.CommandType.ReadAssistCustomProgram)]
    internal class RS232CommandReadAssistCustomProgramGen3 : RS232Command
    {
        /// <summary>
        /// Custom Program id.
        /// </summary>
        private readonly int _programId;

        /// <summary>
        /// Pipettor - Needed for parsing.
        /// </summary>
        private readonly Pipette _pipettor;
        /// <summary>
        /// Sent in the request and also stamped onto the parsed program.
        /// </summary>
        private readonly CustomProgramAssistVersion _assistVersion;


        /// <summary>
        /// Unlike the plain read, these direct casts throw when the command is not a
        /// CommandReadAssistCustomProgram.
        /// </summary>
        public RS232CommandReadAssistCustomProgramGen3(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _programId = ((CommandReadAssistCustomProgram)command).ProgramId;
            _pipettor = ((CommandReadAssistCustomProgram)command).Pipettor;
            _assistVersion = ((CommandReadAssistCustomProgram)command).AssistVersion;
        }

        /// <summary>
        /// Read command for reading custom program completed event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Communicator event arguments.</param>
        private void OnReadCustomProgramCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // Same echo check as the plain read: the program number at 10 must equal the requested
            // id.
            int readprogramId = ParserMethods.ParseIntValue(e.Result, 10, 2);
            if (_programId != readprogramId)
            {
                OnFailed(new RS232ExceptionEventArgs(new RS232Exception(
                    $"Wrong received program number. <expected> {_programId} <actual> {readprogramId}")));
                return;
            }  

            int nameLength = ParserMethods.ParseIntValue(e.Result, 12, 2);
            int state = ParserMethods.ParseIntValue(e.Result, 14, 1);
            // Custom program name length (0/15)
            int numberOfCharInProgramName = ParserMethods.ParseIntValue(e.Result, 15, 1);
            // The name length is taken from position 15, and the step list begins at 16 plus that
            // length.
            string programName = ParserMethods.ParseStringValue(e.Result, 16, numberOfCharInProgramName);


            #region Create custom program

            // Same fallback as the plain read: an empty name becomes "Custom " plus the id.
            CustomProgram program = new CustomProgram()
            {
                SortId = _programId,
                PipetteId = _pipettor.Type.PipetteId,
                Generation = (CustomProgramGeneration)_pipettor.Type.Generation,
                Name = string.IsNullOrEmpty(programName) ? $"Custom {_programId}" : programName
            };


            // Every pipettor uses the first volume type here, and Mode is not read from the reply.
            program.VolumeType = _pipettor.Type.VolumeTypes[0];
            // Marks the result as an assist program and records which assist version was
            // requested.
            program.IsAssistCustomProgram = true;
            program.AssistVersion = _assistVersion;
            program.TipSpacingType = _pipettor.Type.TipSpacingType;
            program.Owner = _pipettor;
  
            #endregion

            #region Parse custom program steps

            // Number of steps (Max 20)
            int offset = 16 + numberOfCharInProgramName;
            // Offset moves forward with each ref read, just as in the plain read.
            int numberOfSteps = ParserMethods.ParseIntValue(e.Result, ref offset, 2);

            // Same step layout as the plain read: a 2-wide number, a 1-wide action id, then a body
            // consumed by ParseCustomProgramStep.
            for (int i = 0; i < numberOfSteps; i++)
            {
                // Step no.
                int index = ParserMethods.ParseIntValue(e.Result, ref offset, 2);

                // Action id
                int actionId = ParserMethods.ParseIntValue(e.Result, ref offset, 1);

                // Remains 0 when no available volume equals the program's volume.
                decimal volumeToStepsMultiplicator = 0;

                foreach (VolumeType type in _pipettor.AvailableVolumes)
                {
                    if (type.Volume == program.VolumeType.Volume)
                    {
                        volumeToStepsMultiplicator = type.VolumeToStepsMultiplicatorGen2;
                        break;
                    }
                }


                // Parse step depending on action id. If no action is stored, we get a null value.
                CustomProgramStep step = ParserMethods.ParseCustomProgramStep(e.Result, 
                    ref offset,
                    (ActionId)actionId, volumeToStepsMultiplicator, program);

                // A null value indicates that there was no usable step stored.
                if (null != step)
                {
                    // Add step to steplist.
                    // No sort id on C3
                    step.SortId = index;
                    // Non-null steps are appended in reply order, with SortId set to the device
                    // step number.
                    program.Steps.Add(step);
                }
            }
            #endregion

            // Completes straight from the callback, with the parsed program as its result.
            OnCompleted(new RS232CommandCompletedEventArgs(program));
        }

        /// <summary>
        /// On failed event.
        /// </summary>
        /// <param name="e">Serial Exception event arguments.</param>
        protected override void OnFailed(RS232ExceptionEventArgs e)
        {

            // Unlike the plain read, the exception is passed on unchanged, without the program id
            // wrapper.
            var exception = e.Exception;
            if (exception != null)
            {
                // The same two codes give a null result, which ends the assist list reader's scan.
                if (exception.ErrorCode == (int)Command.ResponseTypes.ValueOutOfRange ||
                    exception.ErrorCode == (int)Command.ResponseTypes.ProgramNumberNotInRangeOrNotAvailable)
                {
                    // No custom program set -> ignore error and give a null program back.
                    OnCompleted(new RS232CommandCompletedEventArgs(null));
                }
                else
                {
                    // Unexpected error.
                    base.OnFailed(e);
                }
            }
            else
            {
                base.OnFailed(e);
            }
        }

        /// <summary>
        /// Execute command after initialization.
        /// </summary>
        protected override void ExecuteCommandInternal()
        {
            // The guard comes before the request because parsing the reply dereferences _pipettor.
            if (_pipettor == null)
            {
                OnFailed(new RS232ExceptionEventArgs(
                    new ArgumentException("Pipettor not set to an instance of an object!", nameof(_pipettor))));
                return;
            }
         
            var commandSequence = string.Empty;
            // 1) Program ID
            commandSequence += ParserMethods.ConvertToByteString(_programId, 2);
            // 2) Assist mode 310 or 350 for custom valuable programs. (unimportant for reading)
            commandSequence += ParserMethods.ConvertToByteString((int)_assistVersion, 1);

            // Uses the same serial command type as the plain read; only the second payload field
            // differs.
            Add(SerialPortCommandType.ReadCustomProgram_Com, commandSequence, OnReadCustomProgramCompleted);
        }
    }

    #endregion

    #region Read assist custom programs

    /// <summary>
    /// Reads assist programs slot by slot, from 1 up to the pipettor's MaxCustomProgramCount,
    /// through one sub-command per slot. It collects programs that have steps and completes with
    /// the list.
    /// </summary>
    [CommandGen3Mapping(Command.CommandType.ReadAssistCustomPrograms)]
    internal class RS232CommandReadAssistCustomProgramsGen3 : RS232Command
    {

        private readonly Pipette _pipettor;
        /// <summary>
        /// The accumulator that every completion path returns, including early stops.
        /// </summary>
        private readonly List<CustomProgram> _result;
        private readonly CustomProgramAssistVersion _assistVersion;

        /// <summary>
        /// Starts at 0 and is incremented before each request, so the first slot read is 1.
        /// </summary>
        private int _index;

        /// <summary>
        /// Read from the pipettor on every use rather than stored.
        /// </summary>
        private int MaxCustomProgramCount => _pipettor.MaxCustomProgramCount;

        public RS232CommandReadAssistCustomProgramsGen3(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null) : base(interfaceSerial,
            command, commandCompletedHandler)
        {
            _pipettor = ((CommandReadAssistCustomPrograms) command).Pipettor;
            _result = new List<CustomProgram>();
            _assistVersion = ((CommandReadAssistCustomPrograms)command).AssistVersion;

        }

        private void ReadCustomProgram()
        {
            _index++;

            // With Max 20 and index 5, progress is 100/20 × 5 = 25.
            double progress = (100.0 / MaxCustomProgramCount) * _index;
            ReportProgressChanged((int)progress);

            // Each slot is read by a new sub-command, and its completion comes back in
            // OnReadCustomProgramCommandCompleted.
            CommandReadAssistCustomProgram command = new CommandReadAssistCustomProgram(_index, _pipettor, _assistVersion);
            Add(command, OnReadCustomProgramCommandCompleted);
        }

        private void OnReadCustomProgramCommandCompleted(Command command)
        {

            // A result that is not a CustomProgram ends the scan with the programs collected so
            // far. That includes the null a single read gives for an unavailable slot.
            if (command.Result is CustomProgram result)
            {
                // A program with zero steps is left out, but the scan still moves on to the next
                // slot.
                if (result.Steps.Count > 0) // Don't add empty custom programs.
                    _result.Add(result);
            }
            else
            {
                // Error while reading program.
                OnCompleted(new RS232CommandCompletedEventArgs(_result));
                return;
            }

            // Stops after the last slot. With Max 20 that means exactly 20 requests unless a read
            // ends the scan early.
            if (_index == MaxCustomProgramCount)
            {
                OnCompleted(new RS232CommandCompletedEventArgs(_result));
            }
            else
            {
                ReadCustomProgram();
            }
        }

        protected override void OnFailed(RS232ExceptionEventArgs e)
        {
            // Only an inner RS232Exception with the "not in range or not available" code ends the
            // scan with the partial list. Every other failure goes to the base class.
            var exception = e.Exception.InnerException as RS232Exception;
            if (exception != null && exception.ErrorCode == (int)Command.ResponseTypes.ProgramNumberNotInRangeOrNotAvailable)
            {
                // No timer counting.
                OnCompleted(new RS232CommandCompletedEventArgs(_result));
            }
            else
            {
                base.OnFailed(e);
            }
        }

        /// <summary>
        /// Every successful end reports 100 and its message before the base completion.
        /// </summary>
        protected override void OnCompleted(RS232CommandCompletedEventArgs e)
        {
            ReportProgressChanged(100, "Read custom programs completed!");
            base.OnCompleted(e);
        }

        
        /// <summary>
        /// Progress starts at 0, then the first slot request is sent.
        /// </summary>
        protected override void ExecuteCommandInternal()
        {
            ReportProgressChanged(0, "Read custom programs...");
            ReadCustomProgram();
        }
    }
    #endregion


    #region Read/Write multi custom program
    /// <summary>
    /// Same slot-by-slot loop as the assist list reader, but each slot is read with a plain
    /// CommandReadCustomProgram.
    /// </summary>
    [CommandGen3Mapping(Command.CommandType.ReadCustomPrograms)]
    internal class RS232CommandReadCustomProgramsGen3 : RS232Command
    {

        private readonly Pipette _pipettor;
        private readonly List<CustomProgram> _result;
        /// <summary>
        /// Index of custom program to load.
        /// </summary>
        private int _index;

        /// <summary>
        /// Evaluated from the pipettor on every use, so it is also the stop value for _index.
        /// </summary>
        private int MaxCustomProgramCount => _pipettor.MaxCustomProgramCount;

        public RS232CommandReadCustomProgramsGen3(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null) : base(interfaceSerial,
            command, commandCompletedHandler)
        {
            _pipettor = ((CommandReadCustomPrograms) command).Pipettor;
            _result = new List<CustomProgram>();
        }

        private void ReadCustomProgram()
        {
            _index++;

            double progress = (100.0 / MaxCustomProgramCount) * _index;
            ReportProgressChanged((int)progress);

            // The plain single read includes the Viaflo96 volume and mode handling, which the
            // assist read skips.
            CommandReadCustomProgram command = new CommandReadCustomProgram(_index, _pipettor);
            Add(command, OnReadCustomProgramCommandCompleted);
        }

        private void OnReadCustomProgramCommandCompleted(Command command)
        {

            // A null or non-program result, as given for an empty or unavailable slot, stops the
            // scan with what has been collected.
            if (command.Result is CustomProgram result)
            {
                // Programs without steps are skipped, while the scan continues.
                if (result.Steps.Count > 0) // Don't add empty custom programs.
                    _result.Add(result);
            }
            else
            {
                // Error while reading program.
                OnCompleted(new RS232CommandCompletedEventArgs(_result));
                return;
            }

            // Ends after slot MaxCustomProgramCount has been processed.
            if (_index == MaxCustomProgramCount)
            {
                OnCompleted(new RS232CommandCompletedEventArgs(_result));
            }
            else
            {
                ReadCustomProgram();
            }
        }

        /// <summary>
        /// Only the "not in range or not available" code on the inner RS232Exception completes with
        /// the partial list; other failures fail the command.
        /// </summary>
        protected override void OnFailed(RS232ExceptionEventArgs e)
        {
            var exception = e.Exception.InnerException as RS232Exception;
            if (exception != null && exception.ErrorCode == (int)Command.ResponseTypes.ProgramNumberNotInRangeOrNotAvailable)
            {
                // No timer counting.
                OnCompleted(new RS232CommandCompletedEventArgs(_result));
            }
            else
            {
                base.OnFailed(e);
            }
        }

        /// <summary>
        /// Reports 100 before forwarding the completion.
        /// </summary>
        protected override void OnCompleted(RS232CommandCompletedEventArgs e)
        {
            ReportProgressChanged(100, "Read custom programs completed!");
            base.OnCompleted(e);
        }

        
        /// <summary>
        /// Reports 0, then requests slot 1.
        /// </summary>
        protected override void ExecuteCommandInternal()
        {
            ReportProgressChanged(0, "Read custom programs...");
            ReadCustomProgram();
        }
    }

    #endregion



    //----------------------------------------------------------------------

    #endregion

    #region Service


    #region Read service history
    [CommandGen3Mapping(Command.CommandType.ReadServiceHistory)]
    internal class RS232CommandReadServiceHistoryGen3 : RS232Command
    {
        /// <summary>
        /// 200 entries for a Mini96 pipette, otherwise 40. It is used for the list size, the
        /// progress figure and the stop condition.
        /// </summary>
        private readonly int HistoryCapacity;
        /// <summary>
        /// 1-based: it is incremented before each request.
        /// </summary>
        private int _entryId;
        private readonly List<ServiceHistoryEntry> _serviceHistory;

        private readonly Pipette _pipette;

        public RS232CommandReadServiceHistoryGen3(InterfaceRS232 interfaceSerial, Command command,
            CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _pipette = ((CommandReadServiceHistory)command).Pipette;

            if (_pipette != null && _pipette.IsMini96)
            {
                HistoryCapacity = 200;
            }
            else
            {
                HistoryCapacity = 40;
            }

            // Pre-sized to the capacity chosen above.
            _serviceHistory = new List<ServiceHistoryEntry>(HistoryCapacity);
        }

        private void Read()
        {
            // The first request asks for entry 1.
            _entryId++;

            string commandSequence = string.Empty;

            // 1) No error
            commandSequence += "\0";
            // 2) Index of history entry.
            commandSequence += ((char)_entryId).ToString();

            // The reply goes to OnReadEntryCompleted, which then asks for the next entry.
            Add(SerialPortCommandType.ReadServiceHistroyEntry, commandSequence, OnReadEntryCompleted);
        }

        private void OnReadEntryCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // Integer progress: entry 10 of 40 gives 1000 / 40 = 25.
            int progress = (100 * _entryId) / HistoryCapacity;
            ReportProgressChanged(progress);

            int entryYear = 0;
            int entryMonth = 0;
            int entryDay = 0;
            int entryHour = 0;
            int entryMinute = 0;
            try
            {
                // The date is sent as digit text: year in 4 characters at 10, then month, day,
                // hour and minute in 2 each at 14, 16, 18 and 20. If one field fails to parse, the
                // fields after it stay 0.
                entryYear = int.Parse(ParserMethods.ParseStringValue(e.Result, 10, 4));
                entryMonth = int.Parse(ParserMethods.ParseStringValue(e.Result, 14, 2));
                entryDay = int.Parse(ParserMethods.ParseStringValue(e.Result, 16, 2));
                entryHour = int.Parse(ParserMethods.ParseStringValue(e.Result, 18, 2));
                entryMinute = int.Parse(ParserMethods.ParseStringValue(e.Result, 20, 2));
            } catch(Exception)
            {

            }

            string entry = string.Empty;
            // The entry text starts at 23 minus ReceiveDataOffset. It is read until the first
            // '\n', and each '\r' becomes Environment.NewLine, so the reply must contain a '\n'
            // after this point.
            int counter = 23 - ParserMethods.ReceiveDataOffset;
            char tmpChar = e.Result[counter];

            while (tmpChar != '\n')
            {
                if (tmpChar == '\r')
                    entry += Environment.NewLine;
                else
                    entry += tmpChar;

                counter++;
                tmpChar = e.Result[counter];
            }

            // Entries read from the device are marked as not new. The text passes through the
            // pipette's formatter before it is stored.
            ServiceHistoryEntry historyEntry = new ServiceHistoryEntry()
            {
                Date = new DateTime(entryYear, entryMonth, entryDay, entryHour, entryMinute, 0),
                Entry = _pipette.TextFormatter.FormatTextForGartatec(entry),
                NewEntry = false
            };
            // Inserting at 0 reverses the read order: entry 1 ends up last and the highest entry
            // read ends up first.
            _serviceHistory.Insert(0, historyEntry);

            // Stops once the capacity is reached; otherwise it requests the next entry.
            if (_entryId == HistoryCapacity)
            {
                OnCompleted(new RS232CommandCompletedEventArgs(_serviceHistory));
            }
            else
            {
                Read();
            }
        }

        protected override void OnFailed(RS232ExceptionEventArgs e)
        {
            if (e.Exception != null)
            {
                // Either code ends the read early with the entries gathered so far. A device
                // holding 12 entries answers the 13th request this way and returns 12.
                if (e.Exception.ErrorCode == (int)Command.ResponseTypes.ValueOutOfRange ||
                    e.Exception.ErrorCode == (int)Command.ResponseTypes.ServiceHistoryEntryNotAvailable)
                {
                    OnCompleted(new RS232CommandCompletedEventArgs(_serviceHistory));
                    return;
                }
            }
            // Any other error, or a missing exception, fails the command.
            base.OnFailed(e);
        }

        protected override void OnCompleted(RS232CommandCompletedEventArgs e)
        {
            // Every successful end, full or early, reports 100 first.
            ReportProgressChanged(100, "Reading service history completed!");
            base.OnCompleted(e);
        }

        protected override void ExecuteCommandInternal()
        {
            // Progress starts at 0, then entry 1 is requested.
            ReportProgressChanged(0, "Reading service history...");

            Read();
        }
    }
    #endregion



    #endregion

    #region Start up picture

    /// <summary>
    /// Reads a startup picture in 8 blocks of RGB565 words, assembles them into a 128x128 bitmap
    /// rotated 180 degrees, and completes with the Bitmap.
    /// </summary>
    [CommandGen3Mapping(Command.CommandType.ReadStartupImage)]
    internal class RS232CommandReadStartupScreenGen3 : RS232Command
    {
        /// <summary>
        /// Total number of RGB565 pixels on screen. (128x128 pixels full picture. 256 byte per block)
        /// ==> (256 [pixels per block] * 8 [blocks/picture]) / 2 [pixels per word]
        /// </summary>
        private const int TotalNbrOfPixels = 16384;

        /// <summary>
        /// PictureId of start up screen to load.
        /// </summary>
        private readonly int _pictureId;

        /// <summary>
        /// Block number of picture to load.
        /// </summary>
        private int _blockNumber;
                
        /// <summary>
        /// Index of buffer.
        /// </summary>
        private int _bufferIndex;

        /// <summary>
        /// Buffer to store RGB565 pixel data.
        /// </summary>
        private readonly char[] _pixelData = new char[(TotalNbrOfPixels + 1)];

        public RS232CommandReadStartupScreenGen3(InterfaceRS232 interfaceSerial, Command command,
            CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            // Only the picture id is taken from the command; the block counter and buffer index
            // start at 0.
            _pictureId = ((CommandReadStartupPicture)command).PictureId;
        }

        /// <summary>
        /// Called first with an empty string, when nothing is parsed. After that each reply comes
        /// back here: it is unpacked into the buffer, and then the next block is requested or the
        /// picture is finished.
        /// </summary>
        private void ReadBlock(string result = "")
        {
            // 100 / 8 is 12 in integer math, so progress runs 0, 12, 24 up to 96, and the final
            // 100 comes from OnReadCompleted.
            int progress = (100 / 8) * _blockNumber;
            ReportProgressChanged(progress);

            if (_blockNumber > 0)
            {
                const int offset = 0;

                // The first two characters form the error code, high byte first: characters 0x01
                // and 0x02 give 258. A nonzero code fails the command and requests no further
                // blocks.
                int errorCode = (result[offset] * 256) + result[offset + 1];
                if (errorCode != 0)
                {
                    OnFailed(new RS232ExceptionEventArgs(new RS232Exception(errorCode)));
                    return;
                }

                // Drops the two error code characters and the three that follow them, so only
                // pixel bytes remain.
                result = result.Remove(offset, 5);

                // Each pixel is two characters, low byte first: 0x00 then 0xF8 gives 0xF800.
                // _bufferIndex keeps counting across blocks.
                for (int i = 0; i < result.Length; i += 2)
                {
                    _pixelData[_bufferIndex] = (char)((result[i + 1] * 256) + result[i]);
                    _bufferIndex++;
                }
            }

            // Requests blocks 0 to 7. The payload carries the number before the increment, and the
            // increment counts that block as requested.
            if (_blockNumber < 8)
            {
                string commandSequence = string.Empty;
                // 1) start picture id
                commandSequence += ParserMethods.ConvertToByteString(_pictureId, 2);
                // 2) current block number
                commandSequence += ParserMethods.ConvertToByteString(_blockNumber, 1);

                _blockNumber++;
                Add(SerialPortCommandType.ReadStartupScreen, commandSequence, OnReadBlockCompleted);
            }
            else
            {
                // Reached on the ninth call, after the reply to block 7 has been unpacked.
                OnReadCompleted();
            }
        }

        private void OnReadCompleted()
        {
            Bitmap startupScreenPicture = new Bitmap(128, 128);

            // Pixels are taken from the buffer in row-major order, left to right and top to
            // bottom.
            int bufferIndex = 0;

            for (int y = 0; y < startupScreenPicture.Height; y++)
            {
                for (int x = 0; x < startupScreenPicture.Width; x++)
                {
                    //		R5	   											0xF 8 0 0
                    // Convert from RGB565 to RGB888
                    // Example Image: Red: 00, Green: FC, Blue: 00 VALUE 0xFC00
                    int red = ((_pixelData[bufferIndex] & 0xF800) >> 8);
                    // 0xF800 gives red (0xF800 & 0xF800) >> 8 = 0xF8, and since that is above 0x10
                    // the low bits are filled to 0xFF. Smaller values keep 0 in the low bits.
                    if (red > 0x10)
                        red |= 0x07;

                    //      G6                                                             0x07 E 0 0
                    int green = ((_pixelData[bufferIndex] & 0x07E0) >> 3);
                    // The green mask 0x07E0 shifted right by 3 gives 0..0xFC, so 0x07E0 becomes
                    // 0xFC and then 0xFF. Values above 0x8 get the two low bits set.
                    if (green > 0x8)
                        green |= 0x03;

                    //          B5                                  0x00 0 1 F
                    int blue = ((_pixelData[bufferIndex] & 0x001F) << 3);
                    // The 5 blue bits shifted left by 3 give 0..0xF8, so 0x1F becomes 0xF8 and
                    // then 0xFF.
                    if (blue > 0x10)
                        blue |= 0x07;

                    startupScreenPicture.SetPixel(x, y, Color.FromArgb(red, green, blue));
                    bufferIndex++;
                }
            }

            // LCD orientation
            startupScreenPicture.RotateFlip(RotateFlipType.Rotate180FlipNone);

            // Completion of the whole picture reports 100, with the picture id in the message.
            ReportProgressChanged(100, $"Reading startup screen picture ({_pictureId}) completed!");

            OnCompleted(new RS232CommandCompletedEventArgs(startupScreenPicture));
        }

        private void OnReadBlockCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // Every block reply goes back into ReadBlock, which chains the next request.
            ReadBlock(e.Result);
        }

        protected override void ExecuteCommandInternal()
        {
            ReportProgressChanged(0, $"Reading startup screen picture ({_pictureId})...");
            // The first call has no reply to parse and only sends the request for block 0.
            ReadBlock();
        }
    }
    #endregion

    #region Version
    /// <summary>
    /// Reads three major/minor pairs from the GetInfo reply and completes with an array of three
    /// Version values.
    /// </summary>
    [CommandGen3Mapping(Command.CommandType.ReadVersion)]
    internal class RS232CommandReadVersionGen3 : RS232Command
    {
        public RS232CommandReadVersionGen3(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null) : base(interfaceSerial, command, commandCompletedHandler)
        { }

        private void OnConnectCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            Version[] version = new Version[3];

            // The pairs are single-width fields at 32/33, 34/35 and 110/111, in that order in the
            // array.
            int major = ParserMethods.ParseIntValue(e.Result, 32, 1);
            int minor = ParserMethods.ParseIntValue(e.Result, 33, 1);
            version[0] = new Version(major, minor);

            major = ParserMethods.ParseIntValue(e.Result, 34, 1);
            minor = ParserMethods.ParseIntValue(e.Result, 35, 1);
            version[1] = new Version(major, minor);

            major = ParserMethods.ParseIntValue(e.Result, 110, 1);
            minor = ParserMethods.ParseIntValue(e.Result, 111, 1);
            version[2] = new Version(major, minor);

            OnCompleted(new RS232CommandCompletedEventArgs(version));
        }

        protected override void ExecuteCommandInternal()
        {
            // GetInfo is sent with an empty payload; write protection uses the same request and
            // reads another field of the reply.
            Add(SerialPortCommandType.GetInfo, string.Empty, OnConnectCompleted);
        }
    }

    #endregion

    #region Slewing get/set
    /// <summary>
    /// Reads the slewing setting and completes with a bool.
    /// </summary>
    [CommandGen3Mapping(Command.CommandType.GetSlewingMode)]
    internal class RS232CommandGetSlewingModeGen3 : RS232Command
    {
        public RS232CommandGetSlewingModeGen3(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        { }

        private void OnGetSlewingModeCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // Everything after the first two reply characters is parsed as an int, and any nonzero
            // value becomes true. Text that is not numeric makes int.Parse throw.
            var result = Convert.ToBoolean(int.Parse(e.Result.Substring(2)));
            OnCompleted(new RS232CommandCompletedEventArgs(result));
        }

        protected override void ExecuteCommandInternal()
        {
            string commandSequence = string.Empty;
            // Uses the same command type as the set class, with operand character 2 instead of the
            // 0 or 1 the set class sends.
            commandSequence += ((char)2).ToString();
            Add(SerialPortCommandType.SetSlewingEnable, commandSequence, OnGetSlewingModeCompleted, true, 0, 2);
        }

    }
    #endregion Slewing get/ set

    #region Slewing set
    [CommandGen3Mapping(Command.CommandType.SetSlewingMode)]
    internal class RS232CommandSetSlewingModeGen3 : RS232Command
    {
        /// <summary>
        /// State of the slewing mode.
        /// </summary>
        private readonly bool _slewingModeEnabled;

        public RS232CommandSetSlewingModeGen3(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null) : base(interfaceSerial, command, commandCompletedHandler)
        {
            // The direct cast throws if the command is not a CommandSetSlewingMode.
            _slewingModeEnabled = ((CommandSetSlewingMode) command).SlewingModeEnabled;
        }

        private void OnSetSlewingModeCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // The reply is read the same way as in the get class, so the completed value is the
            // state the device reports back.
            var result = Convert.ToBoolean(int.Parse(e.Result.Substring(2)));
            OnCompleted(new RS232CommandCompletedEventArgs(result));
        }

        protected override void ExecuteCommandInternal()
        {
            string commandSequence = string.Empty;
            // set SlewingEN. Operand 0x01=Enable, 0x00=Disable
            commandSequence += Convert.ToChar(_slewingModeEnabled ? 1 : 0).ToString();
            // Same command type and extra arguments as the get class; only the operand differs.
            Add(SerialPortCommandType.SetSlewingEnable, commandSequence, OnSetSlewingModeCompleted, true, 0, 2);
        }
    }

    #endregion Slewing set

    #region Write protection set / get
    [CommandGen3Mapping(Command.CommandType.ReadWriteProtect)]
    internal class RS232CommandReadWriteProtectionGen3 : RS232Command
    {
        public RS232CommandReadWriteProtectionGen3(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null) : base(interfaceSerial, command, commandCompletedHandler)
        { }

        private void OnCmdCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // The single-width field at 109 of the GetInfo reply is wrapped in a WriteProtect
            // object.
            WriteProtect writeProtect = new WriteProtect(ParserMethods.ParseIntValue(e.Result, 109, 1));
            OnCompleted(new RS232CommandCompletedEventArgs(writeProtect));
        }

        protected override void ExecuteCommandInternal()
        {
            // Sends GetInfo with an empty payload, as the version reader does.
            Add(SerialPortCommandType.GetInfo, string.Empty, OnCmdCompleted);
        }
    }
    #endregion

    #region Reset critical error
    [CommandGen3Mapping(Command.CommandType.ResetUncriticalError)]
    internal class RS232CommandResetUncriticalErrorGen3 : RS232Command
    {
        public RS232CommandResetUncriticalErrorGen3(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null) : base(interfaceSerial, command, commandCompletedHandler)
        { }
        private void OnResetUncriticalErrorCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // Completes with a null result once the device replies; the reply content is not
            // examined.
            OnCompleted(new RS232CommandCompletedEventArgs(null));
        }

        protected override void ExecuteCommandInternal()
        {
            // Sends ResetUncriticalError with an empty payload.
            Add(SerialPortCommandType.ResetUncriticalError, string.Empty, OnResetUncriticalErrorCompleted);
        }
    }
    #endregion

    /// <summary>
    /// RS232 command upgrade firmware.
    /// </summary>
    [CommandGen3Mapping(Command.CommandType.BaseUnitFirmwareUpgrade)]
    internal class RS232CommandUpgradeFirmwareBaseUnitGen3 : RS232CommandUpgradeFirmwareGen3
    {
        public RS232CommandUpgradeFirmwareBaseUnitGen3(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        { }

        /// <summary>
        /// Writes the firmware file line by line directly on SerialPort with XOn/XOff flow control,
        /// then waits for a 'RUN\r\n' reply. Any failure throws FirmwareUpgradeException once the
        /// handshake is back to None.
        /// </summary>
        protected override void UpgradeFirmware(string filename)
        {
            int waitRound = 0;
            StringBuilder resultStringBuilder = new StringBuilder();
            char tmpChar = '0';
            bool resDetected = false;
            bool errorOccured = false;
         
            // With XOn/XOff the device can pause the sender while it handles lines.
            SerialPort.Handshake = Handshake.XOnXOff;
            SerialPort.DiscardInBuffer();

            // Load content of firmware file line by line.
            StringBuilder fileContent = new StringBuilder();
            string line;
            int lineCount = 0;
            // The whole file is read first so the total line count is known for progress.
            StreamReader fileReader = new StreamReader(filename);
            while ((line = fileReader.ReadLine()) != null)
            {
                fileContent.Append(line);
                fileContent.Append(Environment.NewLine);
                lineCount++;
            }
            fileReader.Close();

            // Send content of firmware file.
            int linesSent = 0;
            StringReader contentReader = new StringReader(fileContent.ToString());
            SerialPort.DiscardInBuffer();
            resultStringBuilder.Length = 0;

            while ((line = contentReader.ReadLine()) != null)
            {
                // Input is cleared before every line, so only bytes after the last line can
                // satisfy the RUN check.
                SerialPort.DiscardInBuffer();
                try
                {
                    SerialPort.WriteLine(line);
                }
                catch (Exception)
                {
                    // A write exception stops sending at once and skips the wait for RUN.
                    errorOccured = true;
                    break;
                }

                linesSent++;
                // With 200 lines and 50 sent, progress is 100.0 / 200 × 50 = 25.
                ReportProgressChanged((int)(100.0 / lineCount * linesSent));
            }
            contentReader.Close();

            if (!errorOccured)
            {
                // Loop waiting for an R response meaning that the RUN line was sent.  
                // This loop waits for an 'R' character to show up in the
                // receive buffer and for 4 characters to appear after that
                // so the full 'RUN\r\n' string will have been read.  The
                // waitRound parameter is used for error checking in case the
                // system has crashed for some reason and is not sending an allowable
                // response.
                int totalLeftToRead = 0;
                do
                {
                    Thread.Sleep(1);
                    // Bytes are read one per round only once some are waiting and no 'R' has been
                    // seen yet; other bytes before the 'R' are thrown away.
                    if (totalLeftToRead > 0 && !resDetected)
                    {
                        tmpChar = (char)SerialPort.ReadByte();
                        if (tmpChar == 'R')
                            resDetected = true;
                    }
                    totalLeftToRead = SerialPort.BytesToRead;
                    waitRound++;

                    // More than 2000 rounds with at least 1 ms of sleep each means roughly two
                    // seconds or more without a complete reply, and that counts as failure.
                    if (waitRound > 2000)
                    {

                        errorOccured = true;
                        break;
                    }

                } while (!(resDetected && totalLeftToRead >= 4)); // 'RUN\r\n'

                if (!errorOccured)
                {
                    // 'RUN\r\n'
                    resultStringBuilder.Length = 0;
                    // The 'R' already consumed by the loop starts the string, and the four bytes
                    // after it complete the five-character reply.
                    resultStringBuilder.Append(tmpChar);

                    for (int i = 0; i < 4; i++)
                    {
                        tmpChar = (char)SerialPort.ReadByte();
                        resultStringBuilder.Append(tmpChar);
                    }

                    // The five characters must be exactly 'RUN\r\n' from the start; anything else
                    // fails the upgrade.
                    if (resultStringBuilder.ToString().IndexOf("RUN\r\n", StringComparison.Ordinal) != 0)
                        errorOccured = true;
                }
            }

            // The handshake is reset before the possible throw, so the port leaves this method
            // without flow control.
            SerialPort.Handshake = Handshake.None;
            if (errorOccured)
                throw new FirmwareUpgradeException("Base unit upgrade failed!");
        }
    }
}
