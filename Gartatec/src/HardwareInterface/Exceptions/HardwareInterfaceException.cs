using System;

namespace HardwareInterface.Exceptions
{

  /// <summary>
  /// Exception thrown by the Interface-Layer
  /// </summary>
  public class HardwareInterfaceException : Exception
  {
    /// <summary>
    /// Flag handled, must be set from outside to true if exception was handled
    /// </summary>
    /// <remarks>Flag handled must be set to true in all event-handlers, otherwise the application crashes with an unhandled exception</remarks>
    public bool Handled { get; set; }

    /// <summary>
    /// Callers must set Handled in their event handlers, otherwise the exception is unhandled and
    /// the application stops.
    /// </summary>
    public HardwareInterfaceException() : base() { ; }
    public HardwareInterfaceException(string message) : base(message) { ; }
    public HardwareInterfaceException(string message, Exception innerException) : base(message, innerException) { ; }
  }
}
