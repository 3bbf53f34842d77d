/*
 * Exception thrown when a firmware upgrade fails, for example on a bad file, an unreachable
 * bootloader, or a flash erase or write that fails.
 */
using System;

namespace HardwareInterface.Exceptions
{
    public class FirmwareUpgradeException : Exception
    {
        public FirmwareUpgradeException()
        {
        }

        public FirmwareUpgradeException(string message) : base(message)
        {
        }

        public FirmwareUpgradeException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
