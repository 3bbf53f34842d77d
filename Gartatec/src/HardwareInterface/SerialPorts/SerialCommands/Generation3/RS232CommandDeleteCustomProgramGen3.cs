/*
 * Deletes a custom program with one serial DeleteCustomProgram exchange while a timer reports
 * progress every 2 seconds until the reply arrives. ExecuteCommandInternal creates the timer,
 * queues the request and then starts the timer. The reply handler reports completion and stops the
 * timer, and Dispose detaches and releases it. The timer and the progress counter are shared
 * between the timer callback and the reply handler.
 */
using System;
using System.Timers;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation3
{
    [CommandGen3Mapping(Command.CommandType.DeleteCustomProgram)]
    class RS232CommandDeleteCustomProgramGen3 : RS232Command, IDisposable
    {
        #region Private Fields

        private readonly int _programId;
        private bool disposedValue;

        #endregion Private Fields

        #region Private Properties

        /// <summary>
        /// Counter shown in the timer reports; it starts at 0 and grows by one per tick, with no
        /// upper bound.
        /// </summary>
        private int DeleteProgress { get; set; }

        private Timer UpdateTimer { get; set; }

        #endregion Private Properties

        #region Constructor

        public RS232CommandDeleteCustomProgramGen3(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _programId = ((CommandDeleteCustomProgram)command).ProgramId;
            DeleteProgress = 0;
        }

        #endregion Constructor

        #region Private Methods

        private void OnDeleteCustomProgramCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            OnCompleted(new RS232CommandCompletedEventArgs(null));
            UpdateTimer.Stop();
        }

        #endregion Private Methods

        #region Protected Properties

        protected override int DefaultTimeout => 180000;   // deleting program on all pipettes, and manys steps may take a very very long time.

        #endregion Protected Properties

        #region Protected Methods

        protected override void ExecuteCommandInternal()
        {
            // The timer is created on each execution, so Dispose and the reply handler need
            // ExecuteCommandInternal to have run first.
            UpdateTimer = new Timer { Interval = 2000 }; // Send update every 2 seconds
            UpdateTimer.Elapsed += OnUpdateTimer;
            var param = string.Empty;
            param += ParserMethods.ConvertToByteString(_programId, 2); // Program Id requested to be deleted.
            // The third field is fixed at 0 here, where the assist delete sends the assist
            // version.
            param += ParserMethods.ConvertToByteString(0, 1);
            Add(SerialPortCommandType.DeleteCustomProgram, param, OnDeleteCustomProgramCompleted, true, DefaultTimeout, 2);
            // The timer starts only after the request is queued.
            UpdateTimer.Start();
            ReportProgressChanged(0, "Start delete custom programs");
        }

        private void OnUpdateTimer(object sender, ElapsedEventArgs e)
        {
            // The post-increment reports the old value: the tick at about 2 s reports 0 and the
            // tick at 4 s reports 1, so the report at 10 s shows 4.
            ReportProgressChanged(DeleteProgress++, "Delete custom programs");
        }

        #endregion Protected Methods

        #region IDisposable Support
        /// <summary>
        /// The timer is cleaned up only when this is called with disposing true, and only once,
        /// because disposedValue blocks repeated calls.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    UpdateTimer.Stop();
                    UpdateTimer.Elapsed -= OnUpdateTimer;
                    UpdateTimer = null;
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }

}
