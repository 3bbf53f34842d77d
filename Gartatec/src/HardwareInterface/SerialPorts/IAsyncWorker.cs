namespace HardwareInterface.SerialPorts
{
    using System;
    using System.IO.Ports;

    /// <summary>
    /// Interface defines the basic methods and events which are needed 
    /// for an asynchronous worker to work with the SerialPortManager.
    /// </summary>
    internal interface IAsyncWorker
    {
        #region Events
        
        /// <summary>
        /// Raised when the worker object completes its task.
        /// </summary>
        event EventHandler Completed;

        /// <summary>
        /// Raised when the worker object failed to finish its task due to a runtime exception.
        /// </summary>
        event EventHandler<RS232ExceptionEventArgs> Failed;
        
        #endregion

        #region Methods
        
        /// <summary>
        /// Indicates to the worker object to start working on its task.
        /// </summary>
        /// <param name="serialPort">The serial port to use for communication.</param>
        void Execute(SerialPort serialPort);
        
        #endregion
    }
}
