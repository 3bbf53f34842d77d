/*
 * Exception for firmware upgrade failures; it adds nothing to Exception beyond its constructors.
 */
using System;

namespace HardwareInterface.Exceptions
{
  public class FirmwareUpgradeException : Exception
  {
    public FirmwareUpgradeException()
    {
    }

    public FirmwareUpgradeException(string message)
      : base(message)
    {
    }

    public FirmwareUpgradeException(string message, Exception innerException)
      : base(message, innerException)
    {
    }
  }
}
