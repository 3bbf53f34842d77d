namespace HardwareInterface.Commands
{
    /// <summary>
    /// Command for setting a new model of pipettor.
    /// </summary>
    public class CommandSetModel : Command
    {

        /// <summary>
        /// The new model code
        /// </summary>
        public int ModelCode { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="modelCode"></param>
        /// <param name="commandCompletedHandler"></param>
        public CommandSetModel(int modelCode, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.SetModel, commandCompletedHandler)
        {
            // Stored as given, with no range check, and fixed after construction.
            ModelCode = modelCode;
        }
    }
}
