/*
 * Command of type WriteOwner carrying the owner text exactly as given, fixed at construction, with
 * an optional handler.
 */
using System;

namespace HardwareInterface.Commands
{
    public class CommandWriteOwner : Command
    {
        public String Owner { get; private set; }

        public CommandWriteOwner(String owner, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.WriteOwner, commandCompletedHandler)
        {
            Owner = owner;
        }
    }
}
