/*
 * Sets up the startup-pictures editing view on top of its designer layout. The constructor stores
 * the view model, applies colors from the main view model's style config over the designer
 * defaults, wires the tab and the Add/Remove link buttons to the view model's commands, loads the
 * library images into the picture container, and binds its selected image to the view model.
 */
using System.Windows.Forms;
using GARTATEC.Config;
namespace GARTATEC.View.LibraryStartupPicturesView
{
    public partial class LibraryStartupPicturesView : UserControl
    {
        private LibraryStartupPicturesViewModel DataContext { get; set; }
        public LibraryStartupPicturesView(LibraryStartupPicturesViewModel dataContext)
        {
            // Must run first: every control field stays null until the designer code creates it.
            InitializeComponent();
            DataContext = dataContext;
            ApplyStyle(DataContext.Context.MainViewModel.Style);
            tabLibrary.Command = DataContext.TabStartupDisplayCommand;
            btnStartupDisplayAdd.Command = dataContext.AddCommand;
            btnStartupDisplayRemove.Command = dataContext.RemoveCommand;
            pcStartupDisplayContainer.Initialize(DataContext.LibraryElement.Library.Images);
            // OnPropertyChanged pushes each new selection to the view model at once, not only when
            // the control validates.
            pcStartupDisplayContainer.DataBindings.Add("SelectedImage", dataContext, "SelectedImage", true, DataSourceUpdateMode.OnPropertyChanged);
            
        }
        /// <summary>
        /// Functon to apply the Style (colors) to this window.
        /// </summary>
        /// <param name="style">IGartatecConfig</param>
        private void ApplyStyle( IGartatecConfig style)
        {
            // The selected tab keeps the active color whether or not the mouse is over it.
            tabLibrary.TabColor.Default.Selected.Text = style.LibraryBorderColorActiv;
            tabLibrary.TabColor.Default.SelectedMouseOver.Text = style.LibraryBorderColorActiv;
            grpStartupDisplay.Style.BackColor = style.LibraryBackColor1;
            grpStartupDisplay.Style.BackColor2 = style.LibraryBackColor2;
            grpStartupDisplay.Style.BorderColor = style.LibraryBorderColorActiv;
            grpStartupDisplay.Style.BorderWidth = 2;
            grpStartupPictures.Style.BackColor = style.LibraryBackColor2;
            grpStartupPictures.Style.BackColor2 = style.LibraryBackColor1;
            pcStartupDisplayContainer.SelectionColor = style.LibraryBorderColorActiv;
        }
    }

}
