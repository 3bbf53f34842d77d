/*
 * Base for library navigation entries: after the base select handling runs, it records this
 * element as the main view model's selected library.
 */
using System;
using System.Windows.Forms;
using GARTATEC.View.Navigation;

namespace GARTATEC.View.Navigation.Library
{
    public abstract class LibraryElement : GartatecNavigationElement
    {
        protected LibraryElement(ApplicationController context) : base(context)
        {
        }

        protected override void OnSelectCommandExecuted(object sender, EventArgs e)
        {
            base.OnSelectCommandExecuted(sender, e);
            MainViewModel.SelectedLibrary = this;
        }
    }
}
