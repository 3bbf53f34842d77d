/*
 * Tracks one request to the hardware from creation to its outcome: its type, a state that starts
 * as New, an optional result, an exception and two callbacks. Completed moves the state to Success
 * unless it is Canceled. Assigning Exception sets the failure state from the exception chain.
 * Reset puts the command back to New and clears the exception so the same instance can be run
 * again. Progress reports and the completion callback are passed on to the handlers only when
 * handlers are set.
 */
using System;
using System.ComponentModel;
using HardwareInterface.Exceptions;

namespace HardwareInterface.Commands
{

  /// <summary>
  /// Base-class to all commands
  /// </summary>
  public class Command
  {
    /// <summary>
    /// Initialized a new instance of the Command-class
    /// </summary>
    /// <param name="type">the type of the command</param>
    public Command(CommandType type, CommandCompletedHandler commandCompletedHandler = null)
    {
      State = CommandState.New;
      Type = type;
      CommandCompletedHandler = commandCompletedHandler;
    }

    /// <summary>
    /// Gets the state of the command
    /// </summary>
    public CommandState State { get; private set; }

    /// <summary>
    /// Gets the type of the command
    /// </summary>
    public CommandType Type { get; private set; }

    /// <summary>
    /// Gets the optional result of the command
    /// </summary>
    public object Result { get; private set; }

    public CommandCompletedHandler CommandCompletedHandler { get; set; }

    public EventHandler<ProgressChangedEventArgs> ProgressChangedHandler { get; set; }

    /// <summary>
    /// Does nothing when no progress handler is attached, so callers can report progress without
    /// checking first.
    /// </summary>
    public void ReportProgressChanged(int progressPercentage, object userState)
    {
      if (ProgressChangedHandler != null)
        ProgressChangedHandler(this, new ProgressChangedEventArgs(progressPercentage, userState));
    }

    private HardwareInterfaceException _exception;
    public HardwareInterfaceException Exception
    {
      get { return _exception; }
      // Assigning null only clears the stored exception and leaves State as it is.
      internal set
      {
        _exception = value;
        if (_exception != null)
        {
          // Timeout has priority: a TimeoutException anywhere in the inner-exception chain gives
          // Timeout, even when the direct inner exception would have meant PortBusy.
          if (IsTimeoutException(_exception))
          {
            State = CommandState.Timeout;
          }
          else if (_exception.InnerException is System.UnauthorizedAccessException)
          {
            State = CommandState.PortBusy;
          }
          else
          {
            State = CommandState.Error;
          }
        }
      }
    }

    /// <summary>
    /// Marks the command as completed
    /// </summary>
    /// <param name="result">optional result of the command</param>
    public void Completed(object result = null)
    {
      // A canceled command stays Canceled, and the result passed in is dropped.
      if (State != CommandState.Canceled)
      {
        State = CommandState.Success;
        Result = result;
      }
    }

    /// <summary>
    /// Aborts execution of the command
    /// </summary>
    public void CancelAsync()
    {
      // Only changes State; it sends nothing to the hardware itself.
      State = CommandState.Canceled;
    }

    /// <summary>
    /// Resets the state of the command to "New" so it can be re-executed
    /// </summary>
    public void Reset()
    {
      State = CommandState.New;
      Exception = null;
    }

    /// <summary>
    /// Invokes the completion callback synchronously with this command as the argument.
    /// </summary>
    internal void RaiseCommandCompletedHandler()
    {
      if (CommandCompletedHandler != null)
        CommandCompletedHandler(this);
    }

    /// <summary>
    /// Walks the chain from the outer exception inward until InnerException is null.
    /// </summary>
    private bool IsTimeoutException(Exception exception)
    {
      Exception inner = exception;
      while (inner != null)
      {
        if (inner is TimeoutException)
          return true;

        inner = inner.InnerException;
      }
      return false;
    }

    public enum CommandState
    {
      New,
      Success,
      PortBusy,
      Error,
      Timeout,
      Canceled
    }

    public enum CommandType
    {
      Connect,
      Disconnect,
      ReadCustomProgram,
      ReadAssistCustomProgram,
      ReadCustomPrograms,
      ReadAssistCustomPrograms,
      WriteCustomProgram,
      WriteAssistCustomProgram,
      WriteCustomPrograms,
      WriteAssistCustomPrograms,
      WriteEmptyCustomProgram,
      ReadServiceHistory,
      WriteServiceHistoryEntry,
      ReadStartupImage,
      WriteStartupImage,
      ReadPassword,
      WritePassword,
      ReadOwner,
      WriteOwner,
      ReadTipSpacing,
      WriteTipSpacing,
      ReadWriteProtect,
      WriteWriteProtect,
      ReadVersion,
      WriteVersion,
      Backup,
      Recovery,
      WriteInternalRom,
      WriteExternalRom,
      BaseUnitFirmwareUpgrade,
      ClearServiceHistory,
      SetModel,
      SetBatteryLevel,
      DeleteCustomProgram,
      DeleteAssistCustomProgram,
      EnterCommunicationMode,
      GetActualPosition,
      SetSlewingMode,
      GetSlewingMode,
      EnterTransparentMode,
      EnterBaseUnitBootloaderMode,
      ResetUncriticalError,
      GetActualYPosition, 
      GetActionState
    }

    public enum ResponseTypes
    {
      UnknownComand = 100,
      ValueOutOfRange = 101,
      SaveServiceHistoryFailed = 102,
      ServiceHistoryEntryNotAvailable = 103,
      ProgramNumberNotInRangeOrNotAvailable = 104,
      ErrorDuringReadingStartupsScreen = 105,
      StartupScreenNotAvailable = 106,
      ProgramNotExecutable = 107,
      SystemError = 108,
      FileSystemFull = 110,
      WrongCommunicationMode = 114,
    }
  }
}
