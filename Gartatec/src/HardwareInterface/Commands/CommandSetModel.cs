/*
 * Command of type SetModel carrying an integer model code, fixed at construction, with an optional
 * completion handler.
 */
namespace HardwareInterface.Commands
{
    public class CommandSetModel : Command
    {
        public int ModelCode { get; private set; }

        public CommandSetModel(int modelCode, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.SetModel, commandCompletedHandler)
        {
            ModelCode = modelCode;
        }
    }
}
