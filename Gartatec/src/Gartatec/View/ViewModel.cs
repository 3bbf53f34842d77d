using System.Windows.Forms;
using UTILS;

namespace GARTATEC.View
{
    /// <summary>
    /// Implementation of the <see cref="IViewModel"/> interface for Gartatec.
    /// </summary>
    public abstract class ViewModel : BindableBase, IViewModel
    {
        private Control _view;

        /// <summary>
        /// Creates the actual view. Has to be overridden to create the correct view.
        /// </summary>
        /// <returns>A new view.</returns>
        protected abstract Control CreateView();

        /// <summary>
        /// Reference to the main <see cref="ApplicationController"/>, needed to communicate with the rest of the application.
        /// </summary>
        public ApplicationController Context { get; private set; }

        /// <summary>
        /// Initializes a new <see cref="ViewModel"/> that references the current <see cref="ApplicationController"/>.
        /// </summary>
        /// <param name="context">The main <see cref="ApplicationController"/>. Needed to communicate with the rest of the application.</param>
        protected ViewModel(ApplicationController context)
        {
            Context = context;
        }

        /// <summary>
        /// The <see cref="LocalizationManager"/> to get translations.
        /// </summary>
        public LocalizationManager LanguageManager => Context?.LanguageManager;

        /// <summary>
        /// The current View. If not created yet, lazy-creation via <see cref="CreateView"/> is performed.
        /// </summary>
        public Control View
        {
            get
            {
                if (_view == null)
                {
                    // The language handler is attached only once, when the view is first created,
                    // so later reads of View add no further subscriptions.
                    _view = CreateView();
                    BindingRefresh.Hook(_view);
                    // LanguageManager is read without a null check here, so a view model built
                    // with a null context throws on first access to View.
                    LanguageManager.LanguageChanged += (sender, args) => SetLanguage();
                    // Applies the current language at once, since LanguageChanged only fires on a
                    // later change.
                    SetLanguage();
                }

                return _view;
            }
        }

        /// <summary>
        /// Is called when this view is activated.
        /// May be overridden by deriving classes.
        /// </summary>
        public virtual void Activate()
        {
        }

        /// <summary>
        /// Is called when this view is about to be changed to another view.
        /// May be overridden by deriving classes.
        /// </summary>
        /// <param name="cancel">Set to "true" to prevent changing the view.</param>
        public virtual void Deactivate(ref bool cancel)
        {
        }

        public virtual bool CanDeactivate()
        {
            return true;
        }

        /// <summary>
        /// Is called when a new language is selected.
        /// Contains all usual translation operations. Override to add some operations.
        /// </summary>
        public virtual void SetLanguage()
        {
        }

        /// <summary>
        /// Override if you want to clean the containing view manually.
        /// </summary>
        public virtual void Dispose()
        {
            // Reading View creates the view if it was never created, so disposing an unused view
            // model still builds a view first.
            View.Dispose();
        }
    }
}
