/*
 * Command of type WriteEmptyCustomProgram carrying one program and two flags, FirstEmptyPrg and
 * LastEmptyPrg. Both flags may be true for a single write. The constructor takes firstEmptyPrg
 * before lastEmptyPrg, the reverse of the property order.
 */
using BusinessObject;

namespace HardwareInterface.Commands
{
    public class CommandWriteEmptyCustomProgram : Command
    {
        public BusinessObject.CustomProgram.CustomProgram CustomProgram { get; private set; }
        
        public bool LastEmptyPrg { get; private set; }

        public bool FirstEmptyPrg { get; private set; }

        public CommandWriteEmptyCustomProgram(BusinessObject.CustomProgram.CustomProgram customProgram, bool firstEmptyPrg, bool lastEmptyPrg,
            CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.WriteEmptyCustomProgram, commandCompletedHandler)
        {
            CustomProgram = customProgram;
            FirstEmptyPrg = firstEmptyPrg;
            LastEmptyPrg = lastEmptyPrg;
        }
    }
}
