/*
 * Base class for an entry in the navigation area. The entry builds its control on first use and
 * hands it a select command that is also created on first use. Running that command first lets the
 * current child view model refuse to deactivate, then installs this entry's workspace view model
 * as the main view model's child. It then marks only this entry's control as selected among its
 * siblings. Language changes are forwarded to SetLanguage for subclasses to override.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GARTATEC.Config;
using GARTATEC.View.MainView;

namespace GARTATEC.View.Navigation
{

  #region abstract base class for navigation elements

  public abstract class GartatecNavigationElement
  {

    public ApplicationController Context { get; private set; }

    private Control _navigationControl;
    private Command _selectCommand;

    protected LocalizationManager LanguageManager { get { return Context.LanguageManager; } }

    protected abstract Control CreateNavigationControl();
    
    protected GARTATEC.View.MainView.MainViewModel MainViewModel { get { return Context.MainViewModel; } }
    
    public abstract IViewModel WorkspaceViewModel { get; }
    #endregion


    #region construction
    
    /// <summary>
    /// Constructor of the navigation element
    /// </summary>
    /// <param name="context">reference to application controller</param>
    protected GartatecNavigationElement(ApplicationController context)
    {
      Context = context;
      // Context must be assigned first, because LanguageManager reads it through Context; a null
      // context throws here.
      LanguageManager.LanguageChanged += OnLanguageChanged;
    }

    private void OnLanguageChanged(object sender, EventArgs e)
    {
      SetLanguage();
    }

    #endregion


    #region language
    /// <summary>
    /// Sets strings according to selected language setting for all controls that are not directly bound
    /// to a property of the viewmodel
    /// </summary>
    public virtual void SetLanguage()
    {
    }

    #endregion


    #region navigation control

    public Control NavigationControl
    {
      get
      {
        if (_navigationControl == null)
        {
          // Created on first access and cached. Only controls that implement INavigationControl
          // receive the select command, so a plain Control is shown but never gets it.
          _navigationControl = CreateNavigationControl();
          var navigationControl = _navigationControl as INavigationControl;
          if (navigationControl != null) navigationControl.Command = SelectCommand;
        }

        return _navigationControl;
      }
    }

    protected virtual void SetViewModel()
    {
      // Subclasses override this to do more than swap the child view model; it runs before the
      // selection highlighting in OnSelectCommandExecuted.
      MainViewModel.ChildViewModel = WorkspaceViewModel;
    }
    #endregion


    #region select command handling
    public Command SelectCommand
    {
      get
      {
        if (_selectCommand == null)
        {
          _selectCommand = new Command();
          _selectCommand.PreviewExecuted += OnSelectCommandPreviewExecuted;
          _selectCommand.Executed += OnSelectCommandExecuted;
        }

        return _selectCommand;
      }
    }

    protected virtual void OnSelectCommandPreviewExecuted(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Cancel is set when the current child view model refuses to deactivate. ChildViewModel must
      // already be non-null when an entry is selected.
      e.Cancel = !MainViewModel.ChildViewModel.CanDeactivate();
    }

    protected virtual void OnSelectCommandExecuted(object sender, EventArgs e)
    {
      SetViewModel();

      if (NavigationControl.Parent != null)
      {
        // Only siblings under the same parent are visited; a control without a parent skips the
        // highlighting step.
        foreach (Control control in NavigationControl.Parent.Controls)
        {
          var navigationControl = control as INavigationControl;
          // The sibling that is this element's control becomes selected, and every other
          // navigation control under the same parent is deselected.
          if (navigationControl != null) navigationControl.Selected = (navigationControl == NavigationControl);
        }
      }
    }
    #endregion
  }

}
