using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using GARTATEC.View.Navigation.Library;

namespace GARTATEC.View.LibraryView
{
    /// <summary>
    /// Hosts one child view model at a time and routes activation and tab switching through it.
    /// </summary>
    public class LibraryViewModel : ViewModel
    {
        private IViewModel   _childViewModel;
        private Control      _childControl;

        public LibraryElementCustomPrograms  Library { get; private set; }
        #region CONSTRUCTOR

        public LibraryViewModel(LibraryElementCustomPrograms libraryWrapper, ApplicationController context)
            : base(context)
        {
            Library = libraryWrapper;
        }

        #endregion
        #region LANGUAGE

        public override void SetLanguage()
        {
            this.TabEditLibraryCommand.Text = this.LanguageManager[LANGUAGE.TEXT.TEXT_EditCustomProgram];
        }

        #endregion
        #region PROPERTY

        public IViewModel ChildViewModel
        {
            get { return this._childViewModel; }
            set
            {
                // Setting the same child again returns early, so the current child is not
                // deactivated and reactivated.
                if (_childViewModel == value)
                    return;

                if (_childViewModel != null)
                {
                    bool cancel = false; 
                    // The outgoing child can refuse by setting cancel; the old child then stays
                    // and no change is raised.
                    _childViewModel.Deactivate(ref cancel);

                    if (cancel)
                        return;
                }

                _childViewModel = value;
                if (_childViewModel != null)
                {
                    // CRITICAL NOTE:
                    // We MUST NOT use the WindowsFormsHost object as ChildControl.
                    // In other DotNetBox TabControl casued a strange performace bottleneck.
                    // (The form could not be initialized anywhere) 
                    //
                    // Soultion: We have to use only the view object!!!
                    // WindowsFormsHost objects could be added to the form afterwards once
                    // the form is fully initalized.
                    ChildControl = ChildViewModel.View;
                    // The child is activated after ChildControl is set, so its view is already in
                    // the panel.
                    _childViewModel.Activate();
                }

                // Also raised when the value is null, in which case ChildControl keeps the
                // previous view.
                OnPropertyChanged("ChildViewModel");
            }
        }

        public Control ChildControl
        {
            get { return this._childControl; }
            set { Set(ref this._childControl, value); }
        }

        #endregion

        #region EVENT

        public void OnSelectedTabChanging(object sender, SuperTabStripSelectedTabChangingEventArgs e)
        {
            // Assumes a child has been set; with none, this throws instead of allowing the switch.
            e.Cancel = !this.ChildViewModel.CanDeactivate();
        }

        #endregion

        #region IMPLEMENTATION VIEW MODEL

        #region _tabEditLibraryCommand
        private DevComponents.DotNetBar.Command _tabEditLibraryCommand;
        public DevComponents.DotNetBar.Command TabEditLibraryCommand
        {
            get
            {
                if (this._tabEditLibraryCommand == null)
                {
                    this._tabEditLibraryCommand = new Command();
                }

                return this._tabEditLibraryCommand;
            }
        }
        #endregion
        protected override Control CreateView()
        {
            return new LibraryView(this);
        }


        public override void Activate()
        {
            // Activate, Deactivate and CanDeactivate all forward to the child and need a non-null
            // ChildViewModel.
            this.ChildViewModel.Activate();            
        }

        /// <summary>
        /// DotNetBar first call deactivate of the current tab and then call Activate of the next model 
        /// propagate the call to the childmodel
        /// </summary>
        public override void Deactivate(ref bool cancel)
        {
            this.ChildViewModel.Deactivate(ref cancel);   
        }

        public override bool CanDeactivate()
        {
            return this.ChildViewModel.CanDeactivate();
        }

        #endregion   
    }
}
