/*
 * A base class for generation 2 pipette workflows built on a shared IInterface command queue.
 * Calling Start sets IsBusy, which subscribes to CommandCompleted; from then on each finished
 * command goes to the subclass's HandleCommandCompleted. Commands queued with EnqueueCommand
 * report progress through ProgressChanged. OnWorkflowCompleted clears IsBusy, which unsubscribes,
 * and then posts WorkflowCompleted to the GUI context.
 */
using System;
using System.ComponentModel;
using HardwareInterface;
using HardwareInterface.Commands;
using HardwareInterface.EventArgs;
using GARTATEC.View.MainView;

namespace GARTATEC.View.Navigation.Pipettor.Generation2
{
    public abstract class PipetteWorkflow
    {
        private bool _isBusy;

        public bool IsBusy
        {
            get { return (this._isBusy); }
            protected set
            {
                // The early return on an unchanged value prevents a duplicate subscription, which
                // would deliver each completion twice.
                if (this._isBusy.Equals(value))
                {
                    return;
                }

                this._isBusy = value;

                if (this._isBusy)
                {
                    // The subscription covers every command on the interface, not only those this
                    // workflow queued, so HandleCommandCompleted implementations check the command
                    // type.
                    this.HardwareInterface.CommandCompleted += this.OnCommandCompleted;
                }
                else
                {
                    this.HardwareInterface.CommandCompleted -= this.OnCommandCompleted;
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
            this.Context = context;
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

            // Post does not wait, so WorkflowCompleted handlers run later on the GUI thread, after
            // IsBusy is already false.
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
            // Attaches the overridable progress hook to each command before it is added to the
            // queue.
            command.ProgressChangedHandler = this.OnCommandProgressChanged;
            this.HardwareInterface.Add(command);
        }

        private void OnCommandCompleted(object sender, CommandCompletedEventArgs e)
        {
            this.HandleCommandCompleted(e.Command);
        }

        protected abstract void HandleCommandCompleted(Command command);

        /// <summary>
        /// Overrides validate their arguments and call this before queueing commands, so their
        /// completions are observed.
        /// </summary>
        public virtual void Start(string[] files)
        {
            this.IsBusy = true;
        }
    }
}
