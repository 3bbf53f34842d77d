using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GARTATEC.View.Navigation.Library;

namespace GARTATEC.View.LibraryStartupPicturesView
{
    /// <summary>
    /// View model of the startup picture library: adds a picture from an image file (the library
    /// keeps it as a 128x128 JPEG in DefaultStartupPictures) and removes the selected one.
    /// </summary>
    public class LibraryStartupPicturesViewModel : ViewModel
    {
        public const string ImageFileFilter = "Image files (*.bmp;*.jpg;*.jpeg;*.png;*.gif)|*.bmp;*.jpg;*.jpeg;*.png;*.gif";

        private Image _selectedImage;
        private Command _tabStartupDisplayCommand;
        private Command _addCommand;
        private Command _removeCommand;

        public LibraryStartupPicturesViewModel(LibraryElementStartupPictures libraryElement, ApplicationController context)
            : base(context)
        {
            LibraryElement = libraryElement;
        }

        public LibraryElementStartupPictures LibraryElement { get; private set; }

        /// <summary>
        /// The picture selected in the view; Remove needs one.
        /// </summary>
        public Image SelectedImage
        {
            get { return _selectedImage; }
            set
            {
                if (Set(ref _selectedImage, value))
                {
                    RemoveCommand.Enabled = _selectedImage != null;
                }
            }
        }

        public Command TabStartupDisplayCommand
        {
            get { return _tabStartupDisplayCommand ?? (_tabStartupDisplayCommand = new Command()); }
        }

        public Command AddCommand
        {
            get
            {
                if (_addCommand == null)
                {
                    _addCommand = new Command { Image = Images.Resources.Add_16x16 };
                    _addCommand.Executed += OnAddCommandExecuted;
                }
                return _addCommand;
            }
        }

        /// <summary>
        /// The chosen file is added to the library, which stores its own thumbnail, and the new
        /// picture is selected. A file that is no image is refused with a message.
        /// </summary>
        private void OnAddCommandExecuted(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog { Filter = ImageFileFilter };
            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            var images = LibraryElement.Library.Images;
            try
            {
                using (var image = Image.FromFile(dialog.FileName))
                {
                    images.Add(image);
                }
            }
            catch (Exception ex)
            {
                Context.EventManager.LogException(ex, EventManager.Event.HandledException);
                Context.Show(string.Format(LanguageManager[LANGUAGE.TEXT.TEXT_ErrorInFileS], Path.GetFileName(dialog.FileName)),
                    ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            SelectedImage = images[images.Count - 1];
        }

        public Command RemoveCommand
        {
            get
            {
                if (_removeCommand == null)
                {
                    _removeCommand = new Command { Image = Images.Resources.Remove_16x16, Enabled = false };
                    _removeCommand.Executed += OnRemoveCommandExecuted;
                }
                return _removeCommand;
            }
        }

        /// <summary>
        /// Removing a picture also deletes its file from DefaultStartupPictures.
        /// </summary>
        private void OnRemoveCommandExecuted(object sender, EventArgs e)
        {
            var image = SelectedImage;
            SelectedImage = null;
            LibraryElement.Library.Images.Remove(image);
        }

        public override void SetLanguage()
        {
            TabStartupDisplayCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_StartupDisplay];
            AddCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_Add];
            RemoveCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_Remove];
        }

        protected override Control CreateView()
        {
            return new LibraryStartupPicturesView(this);
        }
    }
}
