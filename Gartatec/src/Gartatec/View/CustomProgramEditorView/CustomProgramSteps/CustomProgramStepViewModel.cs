/*
 * Base for the view models behind each step editor. It holds the wrapper being edited and a
 * bindable hint text. It also offers lifecycle hooks that subclasses override: activation,
 * deactivation with a cancel flag, a deactivation check and a language change. By default these
 * hooks do nothing or allow deactivation. Subclasses supply the WinForms view, which Dispose
 * releases.
 */
using NLog;
using UTILS;
using GARTATEC.View.Navigation;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps
{
    public abstract class CustomProgramStepViewModel : BindableBase
    {
        private string _hint;

        protected CustomProgramStepViewModel(CustomProgramStepWrapper dataContext)
        {
            DataContext = dataContext;
        }

        public string Hint
        {
            get { return _hint; }
            set { Set(ref _hint, value); }
        }

        public CustomProgramStepWrapper DataContext { get; }

        /// <summary>
        /// A program with no owner, or a library owner, is never write-protected; any other owner
        /// is cast to Pipette, and the cast throws for another type.
        /// </summary>
        public bool IsWriteprotected
        {
            get
            {
                if (DataContext.Step.CustomProgram.Owner == null)
                    return false;
                if (DataContext.Step.CustomProgram.Owner.IsLibrary)
                    return false;
                if (((BusinessObject.Pipette) DataContext.Step.CustomProgram.Owner).WriteProtected.CustomPrograms_b)
                    return true;

                return false;
            }
        }


        public abstract System.Windows.Forms.Control View { get; }

        public void Dispose()
        {
            View.Dispose();
        }

        public virtual void Activate()
        {
        }

        public virtual void Deactivate(ref bool cancel)
        {
        }

        public virtual bool CanDeactivate()
        {
            return true;
        }

        public virtual void SetLanguage(LocalizationManager languageManager)
        {
        }
    }
}
