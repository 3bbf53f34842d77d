using System;

namespace HardwareInterface.EventArgs
{
    /// <summary>
    /// Carries the interface that connected. It is set once in the constructor and is read-only
    /// outside.
    /// </summary>
    public class ConnectedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Gets the abstract interface of the pipettor which was the cause of this event
        /// </summary>
        public IInterface PipettorInterface { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pipettorInterface"></param>
        public ConnectedEventArgs(IInterface pipettorInterface)
        {
            PipettorInterface = pipettorInterface;
        }
    }
}
