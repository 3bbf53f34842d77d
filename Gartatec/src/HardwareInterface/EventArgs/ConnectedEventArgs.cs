/*
 * Passes the interface that has just connected to event handlers.
 */
using System;

namespace HardwareInterface.EventArgs
{
  public class ConnectedEventArgs : System.EventArgs
  {
    public IInterface PipettorInterface { get; private set; }

    public ConnectedEventArgs(IInterface pipettorInterface)
    {
      PipettorInterface = pipettorInterface;
    }
  }
}
