namespace HardwareInterface.SerialPorts
{
    /// <summary>
    /// The data of a reply, one char per byte, beginning with its two status bytes; empty when the
    /// reply had no data or no answer was awaited.
    /// </summary>
    internal class RS232CommunicatorCompletedEventArgs : System.EventArgs
    {
        public RS232CommunicatorCompletedEventArgs(string result)
        {
            Result = result;
        }

        public string Result { get; private set; }
    }
}
