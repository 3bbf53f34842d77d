using System;
using System.Collections.Generic;
using System.IO.Ports;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;
using HardwareInterface.HelperClasses;

namespace HardwareInterface.SerialPorts.SerialCommands
{
    /// <summary>
    /// Base of every serial command: it carries out one Command on the port. ExecuteCommandInternal
    /// queues steps with Add (a framed message, a sub-command or any other worker); the steps run one
    /// after the other, and a handler may queue further steps. The command ends once, with OnCompleted
    /// or OnFailed; a failed step drops the steps still queued and reaches OnFailed.
    /// </summary>
    internal abstract class RS232Command : IAsyncWorker
    {
        #region Fields

        private readonly Queue<IAsyncWorker> _steps = new Queue<IAsyncWorker>();
        private readonly CommandCompletedHandler _commandCompletedHandler;
        private IAsyncWorker _runningStep;
        private bool _finished;

        #endregion

        #region Constructor

        protected RS232Command(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
        {
            InterfaceSerial = interfaceSerial;
            Command = command;
            _commandCompletedHandler = commandCompletedHandler;
            // Reply data is indexed from 8, the length of the frame header before it.
            ParserMethods = new ParserMethods(8);
        }

        #endregion

        #region Properties

        protected InterfaceRS232 InterfaceSerial { get; private set; }

        protected SerialPort SerialPort { get; private set; }

        protected ParserMethods ParserMethods { get; private set; }

        protected Command Command { get; private set; }

        /// <summary>
        /// True once the user canceled the command (Command.CancelAsync).
        /// </summary>
        protected bool IsCancellationPanding
        {
            get { return Command.State == Command.CommandState.Canceled; }
        }

        /// <summary>
        /// Milliseconds to wait for each answer when Add is given no timeout.
        /// </summary>
        protected virtual int DefaultTimeout
        {
            get { return 2000; }
        }

        #endregion

        #region Events

        public event EventHandler Completed;

        public event EventHandler<RS232ExceptionEventArgs> Failed;

        #endregion

        #region Methods

        protected abstract void ExecuteCommandInternal();

        public void Execute(SerialPort serialPort)
        {
            SerialPort = serialPort;
            try
            {
                ExecuteCommandInternal();
            }
            catch (Exception ex)
            {
                OnFailed(new RS232ExceptionEventArgs(ex));
            }
        }

        /// <summary>
        /// Queues a framed message of the given type. A timeout of 0 means DefaultTimeout;
        /// sendCountMaximum counts every send of the message, the first one included.
        /// </summary>
        protected void Add(SerialPortCommandType commandType, string data, EventHandler<RS232CommunicatorCompletedEventArgs> completedHandler = null,
                           bool expectAnswer = true, int timeout = 0, int sendCountMaximum = 3)
        {
            Add(new RS232Communicator((int)commandType, data, ParserMethods, completedHandler)
                {
                    ExpectAnswer = expectAnswer,
                    Timeout = timeout > 0 ? timeout : DefaultTimeout,
                    RetryOnError = sendCountMaximum
                });
        }

        /// <summary>
        /// Queues a sub-command, carried out by the command class of this pipette's generation. On
        /// success the command's own handler runs, then commandCompletedHandler; on failure OnFailed
        /// gets an RS232Exception whose inner exception is the sub-command's and which keeps its code.
        /// </summary>
        protected void Add(Command command, CommandCompletedHandler commandCompletedHandler = null)
        {
            Add(InterfaceSerial.CommandFactory.GetCommand(InterfaceSerial, command, delegate(Command subCommand)
                {
                    if (subCommand.State != Command.CommandState.Success)
                        return;
                    subCommand.RaiseCommandCompletedHandler();
                    if (commandCompletedHandler != null)
                        commandCompletedHandler(subCommand);
                }));
        }

        protected void Add(IAsyncWorker worker)
        {
            lock (_steps)
            {
                _steps.Enqueue(worker);
                if (_runningStep != null)
                    return;
            }
            RunNextStep();
        }

        private void RunNextStep()
        {
            IAsyncWorker step;
            lock (_steps)
            {
                if (_finished || _steps.Count == 0)
                {
                    _runningStep = null;
                    return;
                }
                step = _runningStep = _steps.Dequeue();
            }
            step.Completed += delegate { RunNextStep(); };
            step.Failed += OnStepFailed;
            try
            {
                step.Execute(SerialPort);
            }
            catch (Exception ex)
            {
                OnStepFailed(step, new RS232ExceptionEventArgs(ex));
            }
        }

        private void OnStepFailed(object sender, RS232ExceptionEventArgs e)
        {
            lock (_steps)
            {
                _steps.Clear();
                _runningStep = null;
            }
            if (sender is RS232Command)
                e = new RS232ExceptionEventArgs(new RS232Exception(e.Exception.Message, e.Exception, e.Exception.ErrorCode));
            OnFailed(e);
        }

        /// <summary>
        /// Returns false when the command has already ended.
        /// </summary>
        private bool Finish()
        {
            lock (_steps)
            {
                if (_finished)
                    return false;
                _finished = true;
                _steps.Clear();
                return true;
            }
        }

        protected void ReportProgressChanged(int progressPercentage, object userState = null)
        {
            Command.ReportProgressChanged(progressPercentage, userState);
        }

        protected virtual void OnCompleted(RS232CommandCompletedEventArgs e)
        {
            if (!Finish())
                return;
            Command.Completed(e.Result);
            if (_commandCompletedHandler != null)
                _commandCompletedHandler(Command);
            var handler = Completed;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnFailed(RS232ExceptionEventArgs e)
        {
            if (!Finish())
                return;
            Command.Exception = new HardwareInterfaceException("See inner exception for more details!", e.Exception);
            if (_commandCompletedHandler != null)
                _commandCompletedHandler(Command);
            var handler = Failed;
            if (handler != null)
                handler(this, e);
        }

        #endregion
    }
}
