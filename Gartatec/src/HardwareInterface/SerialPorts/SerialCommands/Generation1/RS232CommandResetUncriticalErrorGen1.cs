/*
 * Sends a reset-uncritical-error request through the Generation 1 serial command queue. Once the
 * communicator signals that the exchange has finished, it reports completion with no result data.
 */
using HardwareInterface.Commands;


namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    /// <summary>
    /// Command class provides means for resetting UncriticalError in HAT(IFCBoard)
    /// </summary>
    [CommandGen1Mapping(Command.CommandType.ResetUncriticalError)]
    internal class RS232CommandResetUncriticalErrorGen1 : RS232CommandGen1
    {

        #region Constructors

        public RS232CommandResetUncriticalErrorGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            :   base(interfaceSerial,command, commandCompletedHandler)
        {
        }

        #endregion

        #region Private member functions

        /// <summary>
        /// The event arguments are not inspected, so completion is reported the same way whatever
        /// the communicator passes in.
        /// </summary>
        private void OnResetUncriticalErrorCompleted(object sender,RS232CommunicatorCompletedEventArgs e )
        {
            //command completed successfully
            OnCompleted(new RS232CommandCompletedEventArgs(null));
        }

        #endregion
        
        #region Implementation of abstraction in RS232CommandGen1

        protected override void ExecuteCommandInternal()
        {

            // Queues the request with an empty payload, and sendCountMaximum lets it be sent up to
            // three times.
            Add(SerialPortCommandType.ResetUncriticalError, string.Empty, OnResetUncriticalErrorCompleted, true, sendCountMaximum:3);

        }

        #endregion


    }
}
