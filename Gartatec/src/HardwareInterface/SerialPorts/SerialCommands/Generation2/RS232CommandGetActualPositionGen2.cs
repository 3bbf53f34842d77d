/*
 * Turns the device's reply to a position query into a position result. After its first two
 * characters, the reply is a comma-separated list of X, Z, Z height, error code and error type. A
 * direct connection converts X and Z with fixed factors here. A connection through an assist
 * device uses ParserMethods conversions instead, which need the maximum Z of a throwaway move step
 * built for the current pipette and assist version.
 */
using System;
using BusinessObject;
using BusinessObject.CustomProgram;
using BusinessObject.CustomProgram.Step;
using BusinessObject.CustomProgram.Step.Provider;
using BusinessObject.CustomProgram.Step.Type;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
    [CommandGen2Mapping(Command.CommandType.GetActualPosition)]
    internal class RS232CommandGetActualPositionGen2 : RS232Command
    {
        private InterfaceRS232 _interface;
        private Pipette _pipettor;
        public RS232CommandGetActualPositionGen2(InterfaceRS232 interfaceSerial, Command command,
               CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _interface = interfaceSerial;
            _pipettor = ((CommandGetActualPosition)command).Pipettor;
        }


        #region On..Completed Eventhandling

        private void OnGetActualPositionCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            Viaflo96Position result = new Viaflo96Position();
            if(_interface.IsConnectionOverASSIST == 0)
            {
                // Split is capped at five parts, so any commas after the fourth stay inside the
                // last field; int.TryParse leaves 0 for a field it cannot parse.
                string[] values = e.Result.Substring((2)).Split(new[] { ',' }, 5);

                int intValue;
                int.TryParse(values[0], out intValue);
                // Example: a raw X of 10000 gives 20.32, which rounds to 20.3.
                result.XPos = (decimal)Math.Round(intValue * 0.002032, 1);

                int.TryParse(values[1], out intValue);

                // Raw Z is inverted against 128355 and clamped to 0..128355; a raw 28355 becomes
                // 100000, which gives a Z of 150.0 below.
                intValue = 128355 - intValue;

                if(intValue < 0)
                {
                    intValue = 0;
                }
                if(intValue > 128355)
                {
                    intValue = 128355;
                }

                result.ZPos = (decimal)Math.Round(intValue * 0.0015, 1);

                int.TryParse(values[2], out intValue);
                // The raw height index is shifted by one before the enum cast, so a raw 0 becomes
                // ZHeightPos value 1.
                result.ZHeightPos = (ZHeightPos)(intValue + 1);

                int.TryParse(values[3], out intValue);
                result.ErrorCode = intValue;

                // The error type field is read only when the error code is nonzero; otherwise it
                // keeps its default.
                if(intValue != 0)
                {
                    int.TryParse(values[4], out intValue);
                    result.Viaflo96ErrorType = (Viaflo96ErrorType)intValue;
                }
            }
            else
            {
                // The step and program exist only so that CustomProgramStepPositionZProvider can
                // give the largest Z for this pipette, volume type and assist version.
                CustomProgramStepMoveAbsolute customProgramStep = new CustomProgramStepMoveAbsolute() { CustomProgram = new CustomProgram() };
                customProgramStep.BeginLoadData();
                customProgramStep.CustomProgram.PipetteId = _interface.PipetteId;
                customProgramStep.CustomProgram.VolumeType = _pipettor.Type.VolumeTypes[0];

                if(_interface.AssistVersion == 0) //ASSIST or ASSIST TWIN
                {
                    customProgramStep.CustomProgram.AssistVersion = CustomProgramAssistVersion.Standard;
                    // The assist branches skip the third field, so ZHeightPos stays at its
                    // default.
                    string[] values = e.Result.Substring((2)).Split(new[] { ',' }, 5);

                    int intValue;
                    int.TryParse(values[0], out intValue);
                    result.XPos = ParserMethods.ConvertXPosition_Assist(intValue);

                    int.TryParse(values[1], out intValue);
                    result.ZPos = ParserMethods.ConvertZPosition_Assist(intValue, CustomProgramStepPositionZProvider.Max(customProgramStep));

                    int.TryParse(values[3], out intValue);
                    result.ErrorCode = intValue;

                    if(intValue != 0)
                    {
                        int.TryParse(values[4], out intValue);
                        result.Viaflo96ErrorType = (Viaflo96ErrorType)intValue;
                    }
                }
                else if(_interface.AssistVersion == 1) //ASSIST PLUS
                {
                    customProgramStep.CustomProgram.AssistVersion = CustomProgramAssistVersion.Plus;

                    string[] values = e.Result.Substring((2)).Split(new[] { ',' }, 5);

                    int intValue;
                    int.TryParse(values[0], out intValue);
                    result.XPos = ParserMethods.ConvertXPosition_Assist_Plus(intValue);

                    int.TryParse(values[1], out intValue);
                    result.ZPos = ParserMethods.ConvertZPosition_Assist_Plus(intValue, CustomProgramStepPositionZProvider.Max(customProgramStep));

                    int.TryParse(values[3], out intValue);
                    result.ErrorCode = intValue;

                    if(intValue != 0)
                    {
                        int.TryParse(values[4], out intValue);
                        result.Viaflo96ErrorType = (Viaflo96ErrorType)intValue;
                    }
                }
            }
            // Reached on every branch; with an AssistVersion other than 0 or 1 the result holds
            // only defaults but is still reported as completed.
            OnCompleted(new RS232CommandCompletedEventArgs(result));         
        }
        #endregion

        #region Public methods

        protected override void ExecuteCommandInternal()
        {
            Add(SerialPortCommandType.GetActualPosition, string.Empty, OnGetActualPositionCompleted);
        }

        #endregion
    }
}
