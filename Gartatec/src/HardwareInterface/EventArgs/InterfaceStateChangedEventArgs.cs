/*
 * Passes the new pipettor state to subscribers of state-change events.
 */
using System;

namespace HardwareInterface.EventArgs
{
  public class InterfaceStateChangedEventArgs : System.EventArgs
  {
    public PipettorState State { get; private set; }

    public InterfaceStateChangedEventArgs(PipettorState state)
    {
      State = state;
    }
  }
}
