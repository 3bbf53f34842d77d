/*
 * Represents a WriteEmptyCustomProgram command that carries a custom program and two flags saying
 * whether it is the first or the last of the empty programs. The constructor sets all three values
 * once, and the private setters keep them read-only afterwards.
 */
namespace HardwareInterface.Commands
{
    using BusinessObject.CustomProgram;

    public class CommandWriteEmptyCustomProgram : Command
    {
        #region Properties

        public CustomProgram CustomProgram { get => this._customProgram; private set => this._customProgram = value; }

        public bool LastEmptyPrg { get => this._lastEmptyPrg; private set => this._lastEmptyPrg = value; }

        public bool FirstEmptyPrg { get => this._firstEmptyPrg; private set => this._firstEmptyPrg = value; }
        #endregion Properties

        #region Constructor

        /// <summary>
        /// The handler defaults to null and is passed unchanged, together with the command type, to
        /// the base Command.
        /// </summary>
        public CommandWriteEmptyCustomProgram(CustomProgram customProgram, bool firstEmptyPrg, bool lastEmptyPrg, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.WriteEmptyCustomProgram, commandCompletedHandler)
        {
            this.CustomProgram = customProgram;
            this.FirstEmptyPrg = firstEmptyPrg;
            this.LastEmptyPrg = lastEmptyPrg;
        }

        #endregion Constructor

        #region Fields

        private CustomProgram _customProgram;

        private bool _lastEmptyPrg;
        private bool _firstEmptyPrg;
        #endregion Fields
    }
}
