/*
 * Worker that does no port I/O: Execute ignores the port and raises completion at once on the
 * caller's thread. It calls the handler given to the constructor first, then the Completed
 * subscribers. Nothing in this class raises Failed.
 */
using System;

namespace HardwareInterface.SerialPorts.SerialCommands
{
    class RS232CommandStub : IAsyncWorker
    {
        #region Constructor

        public RS232CommandStub(EventHandler completedHandler)
        {
            _completedHandler = completedHandler;
        }

        #endregion Constructor

        #region Public Events

        public virtual event EventHandler Completed;

        #endregion Public Events

        #region Protected Methods

        protected virtual void OnCompleted(System.EventArgs e)
        {
            if (_completedHandler != null)
                _completedHandler(this, e);

            // Copying the event to a local before the null check keeps a concurrent unsubscribe
            // from causing a null invocation.
            var handler = Completed;
            if (handler != null)
                handler(this, e);
        }

        #endregion Protected Methods

        #region Public Events

        public virtual event EventHandler<RS232ExceptionEventArgs> Failed;

        #endregion Public Events

        #region Protected Methods

        protected virtual void OnFailed(RS232ExceptionEventArgs e)
        {
            var handler = Failed;

            if (handler != null)
                handler(this, e);
        }

        #endregion Protected Methods

        #region Public Methods

        public void Execute(System.IO.Ports.SerialPort serialPort)
        {
            OnCompleted(new RS232CommandCompletedEventArgs(null));
        }

        #endregion Public Methods

        #region Private Fields

        private readonly EventHandler _completedHandler;

        #endregion Private Fields
    }
}
