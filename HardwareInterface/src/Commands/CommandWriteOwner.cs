/*
 * Packages an owner string as a WriteOwner command, handing an optional completion handler to the
 * base Command.
 */
namespace HardwareInterface.Commands
{
    public class CommandWriteOwner : Command
    {
        public string Owner { get; private set; }

        public CommandWriteOwner(string owner, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.WriteOwner, commandCompletedHandler)
        {
            // The owner is stored exactly as given, with no check for null or length.
            Owner = owner;
        }
    }
}
