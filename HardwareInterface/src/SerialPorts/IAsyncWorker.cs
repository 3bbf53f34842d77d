namespace HardwareInterface.SerialPorts
{
    using System;
    using System.IO.Ports;

    internal interface IAsyncWorker
    {
        /// <summary>
        /// Gets raised when the job has beed finished.
        /// </summary>
        event EventHandler Completed;

        /// <summary>
        /// Gets raised when an error occurred.
        /// </summary>
        event EventHandler<RS232ExceptionEventArgs> Failed;

        /// <summary>
        /// Runs the job on the given port and reports through Completed or Failed.
        /// </summary>
        void Execute(SerialPort serialPort);
    }
}
