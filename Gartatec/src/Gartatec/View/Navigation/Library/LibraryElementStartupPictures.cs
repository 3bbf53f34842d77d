/*
 * Navigation entry for the startup pictures library. It sets the library's display name to two
 * localized texts on separate lines and shows the library through the shared library control. Its
 * workspace is one startup pictures view model, created on first request.
 */
using GARTATEC.Library;
using GARTATEC.View.Navigation;
using GARTATEC.View.LibraryStartupPicturesView;

namespace GARTATEC.View.Navigation.Library
{
    public class LibraryElementStartupPictures : LibraryElement 
    {
        private IViewModel _workspaceViewModel;

        public LibraryStartupPictures Library { get; private set; }

        public LibraryElementStartupPictures(ApplicationController controller, LibraryStartupPictures library) : base(controller)
        {
            Library = library;
            // Overwrites any existing name; the navigation control binds its title to this
            // property.
            library.Name = $"{Context.LanguageManager[Catalog.ID._216]}{System.Environment.NewLine}{Context.LanguageManager[Catalog.ID._30]}";
        }

        protected override System.Windows.Forms.Control CreateNavigationControl()
        {
            return new LibraryControlView(Library, ApplicationController.Configuration);
        }

        #region IMasterDetailProvider Members

        public override IViewModel WorkspaceViewModel
        {
            get
            {
                if (_workspaceViewModel == null)
                {
                    // Created on first request and reused after that.
                    _workspaceViewModel = new LibraryStartupPicturesViewModel(this, Context);
                }
                return _workspaceViewModel;
            }
        }
        #endregion        
    }
}
