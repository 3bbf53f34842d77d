/*
 * Represents one request to the hardware layer as a type tag plus a mutable outcome: a state, a
 * result object and an exception. Executing code moves the state out of New by calling Completed,
 * assigning Exception or calling CancelAsync. It then calls RaiseCommandCompletedHandler so the
 * callback sees the final state, and ReportProgressChanged can be used at any point before that.
 * Once a command is Canceled, Completed can no longer mark it as successful. Reset returns the
 * state to New so the same instance can be run again.
 */
using System;
using System.ComponentModel;
using HardwareInterface.Exceptions;

namespace HardwareInterface.Commands
{
    public class Command
    {
        /// <summary>
        /// Outcome of the command: New after construction or Reset, Success from Completed, Error
        /// or Timeout from assigning a non-null Exception, Canceled from CancelAsync.
        /// </summary>
        public enum CommandState
        {
            New,
            Success,
            Error,
            Timeout,
            Canceled
        }

        /// <summary>
        /// Selects which operation the command stands for; serial command classes are tied to these
        /// values through attributes such as CommandGen1Mapping.
        /// </summary>
        public enum CommandType
        {
            Connect,
            Disconnect,
            ReadCustomProgram,
            ReadCustomPrograms,
            WriteCustomProgram,
            WriteCustomPrograms,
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
            EnterCommunicationMode,
            GetActualPosition,
            SetSlewingMode,
            GetSlewingMode,
            EnterTransparentMode,
            EnterBaseUnitBootloaderMode,
            ResetUncriticalError
        }

        /// <summary>
        /// Backing field for Exception, kept separate so that the setter can also derive State from
        /// the assigned value.
        /// </summary>
        private HardwareInterfaceException _exception;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type"></param>
        /// <param name="commandCompletedHandler"></param>
        public Command(CommandType type, CommandCompletedHandler commandCompletedHandler = null)
        {
            // Every command starts in New with no result and no exception.
            State = CommandState.New;
            Type = type;
            CommandCompletedHandler = commandCompletedHandler;
        }

        #region Properties

        /// <summary>
        /// Gets the state
        /// </summary>
        public CommandState State { get; private set; }

        /// <summary>
        /// Gets the type
        /// </summary>
        public CommandType Type { get; private set; }

        /// <summary>
        /// Gets the result
        /// </summary>
        public object Result { get; private set; }

        /// <summary>
        /// Gets or sets the command completed handler, raised after Execute()
        /// </summary>
        public CommandCompletedHandler CommandCompletedHandler { get; set; }

        /// <summary>
        /// Gets or sets the progress changed handler
        /// </summary>
        public EventHandler<ProgressChangedEventArgs> ProgressChangedHandler { get; set; }

        /// <summary>
        /// Raise progress changed event.
        /// </summary>
        /// <param name="progressPercentage"></param>
        /// <param name="userState"> </param>
        public void ReportProgressChanged(int progressPercentage, object userState)
        {
            // Nothing is raised when no handler is attached; otherwise the handler runs
            // synchronously on the calling thread.
            if (ProgressChangedHandler != null)
            {
                ProgressChangedHandler(this, new ProgressChangedEventArgs(progressPercentage, userState));
            }
        }

        /// <summary>
        /// Gets the exception
        /// </summary>
        public HardwareInterfaceException Exception
        {
            get
            {
                return _exception;
            }
            internal set
            {
                _exception = value;
                if (_exception != null)
                {
                    // The whole InnerException chain is searched, so an exception wrapping a
                    // timeout still yields Timeout; assigning null leaves State unchanged.
                    State = IsTimeoutException(_exception) ? CommandState.Timeout : CommandState.Error;
                }
            }
        }
        #endregion Properties
        #region Methods

        /// <summary>
        /// Ends the command succesfully
        /// </summary>
        /// <param name="result"></param>
        public void Completed(object result = null)
        {
            // A cancel takes priority, so a result arriving after CancelAsync is dropped and State
            // stays Canceled. Any other state, Error included, is overwritten by Success.
            if (State == CommandState.Canceled)
            {
                return;
            }
            State = CommandState.Success;
            Result = result;
        }

        public void CancelAsync()
        {
            // Only the state changes; nothing in this class interrupts work that is already under
            // way.
            State = CommandState.Canceled;
        }

        /// <summary>
        /// Sets back to new.
        /// </summary>
        public void Reset()
        {
            State = CommandState.New;
            // Assigning null clears the exception without touching State, which was already set to
            // New above. Result keeps its previous value.
            Exception = null;
        }

        internal void RaiseCommandCompletedHandler()
        {
            if (CommandCompletedHandler != null)
            {
                // The handler receives this command so that it can read State, Result and
                // Exception.
                CommandCompletedHandler(this);
            }
        }

        /// <summary>
        /// Gets whether the exception is a <see cref="TimeoutException"/> or not
        /// </summary>
        /// <param name="exception"></param>
        /// <returns></returns>
        private bool IsTimeoutException(Exception exception)
        {
            // Example: an exception whose InnerException is a TimeoutException returns true on the
            // second pass, while a chain with no timeout ends at null and returns false.
            var currentException = exception;
            while (currentException != null)
            {
                if (currentException is TimeoutException)
                {
                    return true;
                }
                currentException = currentException.InnerException;
            }
            return false;
        }

        #endregion Methods

    }
}
