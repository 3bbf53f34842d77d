namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    using global::HardwareInterface.Commands;

    /// <summary>The serial port command delete custom program.</summary>
    [CommandGen1Mapping(Command.CommandType.DeleteCustomProgram)]
    internal class RS232CommandDeleteCustomProgramGen1 : RS232CommandGen1
    {
        #region Fields

        /// <summary>The program id.</summary>
        private readonly int _programId;

        #endregion

        #region Constructors and Destructors

        /// <summary>Initializes a new instance of the <see cref="RS232CommandDeleteCustomProgramGen1"/> class.</summary>
        /// <param name="interfaceSerial">The serial interface.</param>
        /// <param name="command">The serial port command source.</param>
        /// <param name="commandCompletedHandler">The pipette read completed handler.</param>
        public RS232CommandDeleteCustomProgramGen1(
            InterfaceRS232 interfaceSerial, 
            Command command, 
            CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            // Throws InvalidCastException if the command is not a CommandDeleteCustomProgram.
            this._programId = ((CommandDeleteCustomProgram)this.Command).ProgramId;
        }

        #endregion

        #region Methods

        /// <summary>Delete custom program command completed.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnDeleteCustomprogramCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // The reply content is not checked; any reply counts as a successful delete.
            this.OnCompleted(new RS232CommandCompletedEventArgs(null));
        }

        /// <summary>Committed command.</summary>
        protected override void ExecuteCommandInternal()
        {
            var parameter = string.Empty;
            parameter += ((char)0x00).ToString();
            // The program id is sent as one character after a zero byte, so ids are expected to
            // fit in a single byte.
            parameter += ((char)this._programId).ToString();
            this.Add(SerialPortCommandType.DeleteCustomprogram, parameter, this.OnDeleteCustomprogramCompleted);
        }
        #endregion
    }
}
