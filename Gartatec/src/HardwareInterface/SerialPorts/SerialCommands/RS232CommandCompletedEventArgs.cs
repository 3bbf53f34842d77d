namespace HardwareInterface.SerialPorts.SerialCommands
{
    /// <summary>
    /// The result of a serial command, which becomes the Command's Result.
    /// </summary>
    internal class RS232CommandCompletedEventArgs : System.EventArgs
    {
        public RS232CommandCompletedEventArgs(object result = null)
        {
            Result = result;
        }

        public object Result { get; private set; }
    }
}
