namespace HardwareInterface.Commands
{
    /// <summary>
    /// Signature of an event handler for the Completed events.
    /// </summary>
    /// <param name="command">The command.</param>
    public delegate void CommandCompletedHandler(Command command);
}
