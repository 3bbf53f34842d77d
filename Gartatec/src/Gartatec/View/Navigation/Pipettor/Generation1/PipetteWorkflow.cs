/*
 * A base class for pipette workflows that run hardware commands through a shared IInterface queue
 * and report progress and completion. Start sets IsBusy, and that subscribes to the interface's
 * CommandCompleted event, so every finished command is passed to the subclass's
 * HandleCommandCompleted. Subclasses queue their work through EnqueueCommand, which routes each
 * command's progress into ProgressChanged. OnWorkflowCompleted clears IsBusy, which removes the
 * subscription, and then raises WorkflowCompleted on the GUI context.
 */
using System;
using System.ComponentModel;
using HardwareInterface;
using HardwareInterface.Commands;
using HardwareInterface.EventArgs;
using GARTATEC.View.MainView;

namespace GARTATEC.View.Navigation.Pipettor.Generation1
{
    public abstract class PipetteWorkflow
    {
        private bool _isBusy;

        public bool IsBusy
        {
            get { return (this._isBusy); }
            protected set
            {
                // Returning on an unchanged value keeps the handler from being added twice. A
                // second true would otherwise make every completion reach HandleCommandCompleted
                // twice.
                if (this._isBusy.Equals(value))
                {
                    return;
                }

                this._isBusy = value;

                if (this._isBusy)
                {
                    // While the workflow is busy, every command that completes on the shared
                    // interface arrives here, including commands this workflow never queued.
                    // Subclasses therefore filter by command type.
                    this.HardwareInterface.CommandCompleted += OnCommandCompleted;
                }
                else
                {
                    this.HardwareInterface.CommandCompleted -= OnCommandCompleted;
                }
            }
        }

        protected BusinessObject.Pipette Pipettor { get; private set; }
        protected IInterface HardwareInterface { get; private set; }
        protected ApplicationController Context { get; set; }
        protected MainViewModel MainViewModel { get { return (this.Context.MainViewModel); } }
        protected LocalizationManager LanguageManager { get { return (this.Context.LanguageManager); } }

        protected PipetteWorkflow(BusinessObject.Pipette pipettor, IInterface hardwareInterface, ApplicationController context)
        {
            this.Pipettor = pipettor;
            this.HardwareInterface = hardwareInterface;
            Context = context;
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        protected virtual void OnProgressChanged(ProgressChangedEventArgs e)
        {
            if (this.ProgressChanged != null)
            {
                this.ProgressChanged(this, e);
            }
        }

        protected virtual void OnCommandProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.OnProgressChanged(e);
        }

        public event EventHandler WorkflowCompleted;

        protected virtual void OnWorkflowCompleted()
        {
            this.IsBusy = false;

            // Post queues the event on the GUI thread without waiting. Listeners therefore run
            // after this method returns, and IsBusy is already false when they run.
            this.Context.GuiSyncContext.Post(a =>
            {
                if (this.WorkflowCompleted != null)
                {
                    this.WorkflowCompleted(this, EventArgs.Empty);
                }
            }, null);
        }

        protected virtual void EnqueueCommand(Command command)
        {
            // Progress for each queued command passes through OnCommandProgressChanged, which
            // subclasses override to change the message.
            command.ProgressChangedHandler = OnCommandProgressChanged;
            this.HardwareInterface.Add(command);
        }

        private void OnCommandCompleted(object sender, CommandCompletedEventArgs e)
        {
            HandleCommandCompleted(e.Command);
        }

        protected abstract void HandleCommandCompleted(Command command);

        /// <summary>
        /// Overrides check the file list and call this first, so the completion handler is
        /// subscribed before any command is queued.
        /// </summary>
        public virtual void Start(string[] files)
        {
            this.IsBusy = true;
        }

    }
}
