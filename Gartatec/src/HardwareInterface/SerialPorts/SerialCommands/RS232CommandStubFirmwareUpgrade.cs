/*
 * Simulates a firmware upgrade without touching the port. It reports progress from 0 through 99
 * with a 20 ms pause after each step, about two seconds in all, then raises Completed with a null
 * result.
 */
using System.IO.Ports;
using System.Threading;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands
{
    class RS232CommandStubFirmwareUpgrade : RS232Command
    {
        #region Constructor

        public RS232CommandStubFirmwareUpgrade(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
        }

        #endregion Constructor

        #region Protected Methods

        protected override void ExecuteCommandInternal()
        {
            for (int i = 0; i < 100; i++)
            {
                ReportProgressChanged(i, null);
                Thread.Sleep(20);
            }

            OnCompleted(new RS232CommandCompletedEventArgs(null));
        }

        #endregion Protected Methods
    }

}
