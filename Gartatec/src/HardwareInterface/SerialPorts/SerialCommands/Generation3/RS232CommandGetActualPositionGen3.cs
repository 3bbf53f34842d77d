/*
 * Reads the pipettor's current X and Z position and its error state from one serial
 * GetActualPosition reply. The reply handler picks the conversion from connection flags that the
 * Connect handler stored on the interface. A direct connection uses fixed scale factors. An ASSIST
 * connection builds a throwaway program step so the Z limit can be looked up, then uses the
 * ParserMethods converter for the ASSIST version. The resulting position object is passed to
 * OnCompleted.
 */
using System;
using System.Linq;
using BusinessObject;
using BusinessObject.CustomProgram;
using BusinessObject.CustomProgram.Step.Provider;
using BusinessObject.CustomProgram.Step.Type;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation3
{
    [CommandGen3Mapping(Command.CommandType.GetActualPosition)]
    class RS232CommandGetActualPositionGen3 : RS232Command
    {
        #region Private Fields

        /// <summary>
        /// Kept so that IsConnectionOverASSIST, PipetteId and AssistVersion can be read when the
        /// reply arrives.
        /// </summary>
        private InterfaceRS232 _interface;
        private readonly Pipette _pipettor;

        #endregion Private Fields

        #region Constructor

        public RS232CommandGetActualPositionGen3(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _interface = interfaceSerial;
            _pipettor = ((CommandGetActualPosition) command).Pipettor;
        }

        #endregion Constructor

        #region Private Methods

        private void OnGetActualPositionCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            var position = new Viaflo96Position();
            // original command
            if (_interface.IsConnectionOverASSIST == 0)
            {
                // Drops the first two characters of the reply and splits the rest on commas into
                // at most five fields: x, z, z height, error code and error type. At least four
                // fields must be present, or five when the error code is nonzero, or the indexing
                // below throws.
                var position2 = e.Result.Substring(2).Split(new[] { ',', }, 5);

                int xPos;
                // A field that does not parse leaves 0.
                int.TryParse(position2[0], out xPos);
                // Raw counts are scaled by 0.002032 and rounded to one decimal: raw 10000 gives
                // 20.32, which is stored as 20.3.
                position.XPos = (decimal)System.Math.Round(xPos * 0.002032, 1);
                int zPos;
                int.TryParse(position2[1], out zPos);
                // Z is counted down from 128355 and clamped to 0..128355 before being scaled by
                // 0.0015: raw 28355 gives 100000 and then 150.0, and raw 0 gives 128355 and then
                // 192.5.
                zPos = 128355 - zPos;
                // Keep value within expected regular range
                if (zPos < 0)
                {
                    zPos = 0;
                }
                else if (zPos > 128355)
                {
                    zPos = 128355;
                }
                position.ZPos = (decimal)System.Math.Round(zPos * 0.0015, 1);

                int zHeightPos;
                int.TryParse(position2[2], out zHeightPos);
                // The raw z height index is shifted by one before the cast, so raw 0 maps to enum
                // value 1.
                position.ZHeightPos = (ZHeightPos)(zHeightPos + 1);

                int errorCode;
                int.TryParse(position2[3], out errorCode);
                position.ErrorCode = errorCode;
                if (errorCode != 0)
                {
                    int errorType;
                    // The error type is read only when the error code is nonzero; otherwise it
                    // keeps its default.
                    int.TryParse(position2[4], out errorType);
                    position.Viaflo96ErrorType = (Viaflo96ErrorType)errorType;
                }
            }
            // versions with ASSIST
            else
            {
                // The step and its program exist only so that
                // CustomProgramStepPositionZProvider.Max receives a program configured with this
                // pipette, volume type, tip spacing and assist version.
                CustomProgramStepMoveAbsolute step = new CustomProgramStepMoveAbsolute();
                step.CustomProgram = new CustomProgram();
                step.BeginLoadData();
                step.CustomProgram.PipetteId = _interface.PipetteId;
                // The first volume type (the list must not be empty) and the first tip spacing, if
                // the pipette has one, are used.
                step.CustomProgram.VolumeType = _pipettor.Type.VolumeTypes[0];
                step.CustomProgram.TipSpacingType = _pipettor.AvailableTipSpacing.FirstOrDefault();
                step.CustomProgram.Owner = _pipettor;
                // v1 ASSIST Plus
                if (_interface.AssistVersion == 0)
                {
                    // AssistVersion 0 selects the standard converters and 1 selects the Plus
                    // converters. Any other value leaves the position as newly constructed, with
                    // no field read.
                    step.CustomProgram.AssistVersion = CustomProgramAssistVersion.Standard;
                    var position2 = e.Result.Substring(2).Split(new[] { ',', }, 5);
                    int convertedValue;

                    int.TryParse(position2[0], out convertedValue);
                    position.XPos = ParserMethods.ConvertXPosition_Assist(convertedValue);
                    int.TryParse(position2[1], out convertedValue);
                    // The z height field at index 2 is not read on ASSIST connections.
                    position.ZPos = ParserMethods.ConvertZPosition_Assist(convertedValue, CustomProgramStepPositionZProvider.Max(step));

                    int errorCode;
                    int.TryParse(position2[3], out errorCode);
                    position.ErrorCode = errorCode;
                    if (errorCode != 0)
                    {
                        int errorType;
                        int.TryParse(position2[4], out errorType);
                        position.Viaflo96ErrorType = (Viaflo96ErrorType)errorType;
                    }
                }
                // v2 ASSIST Plus
                else if (_interface.AssistVersion == 1)
                {
                    step.CustomProgram.AssistVersion = CustomProgramAssistVersion.Plus;
                    var position2 = e.Result.Substring(2).Split(new[] {',',}, 5);
                    int convertedValue;

                    int.TryParse(position2[0], out convertedValue);
                    position.XPos = ParserMethods.ConvertXPosition_Assist_Plus(convertedValue);
                    int.TryParse(position2[1], out convertedValue);
                    position.ZPos = ParserMethods.ConvertZPosition_Assist_Plus(convertedValue, CustomProgramStepPositionZProvider.Max(step));

                    int errorCode;
                    int.TryParse(position2[3], out errorCode);
                    position.ErrorCode = errorCode;
                    if (errorCode != 0)
                    {
                        int errorType;
                        int.TryParse(position2[4], out errorType);
                        position.Viaflo96ErrorType = (Viaflo96ErrorType)errorType;
                    }
                }
            }


            // Every path reaches this call, so a reply always completes the command, with zero
            // values where nothing was parsed.
            OnCompleted(new RS232CommandCompletedEventArgs(position));
        }

        #endregion Private Methods

        #region Protected Methods

        protected override void ExecuteCommandInternal()
        {
            // The parameter is empty because the query takes no arguments.
            Add(SerialPortCommandType.GetActualPosition, string.Empty, OnGetActualPositionCompleted, true, 0, 2);
        }

        #endregion Protected Methods
    }
}
