/*
 * Declares the callback signature that takes the finished Command as its only argument.
 */
namespace HardwareInterface.Commands
{
    public delegate void CommandCompletedHandler(Command command);
}
