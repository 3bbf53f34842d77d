/*
 * Passes the interface that has just disconnected to event handlers.
 */
using System;

namespace HardwareInterface.EventArgs
{
  public class DisconnectedEventArgs : System.EventArgs
  {
    public IInterface PipettorInterface { get; private set; }

    public DisconnectedEventArgs(IInterface pipettorInterface)
    {
      PipettorInterface = pipettorInterface;
    }
  }
}
