/*
 * Defines the event arguments for a position change, and the base for version checks that run when
 * a pipette's navigation entry changes selection. Each subclass supplies the current and required
 * version, the prompt text and the view to open. The base compares the versions, shows a yes/no
 * dialog and records that a message was shown. A selection change runs the software check first
 * and then the firmware generation check; both are skipped for the unknown-device plugin.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using BusinessObject;
using GARTATEC.View.MainView;

namespace GARTATEC.View.Navigation.Pipettor
{
  /// <summary>
  /// Arguments for event when assist plus position was changed
  /// </summary>
  public class AssistPlusPositionChangedEventArgs : EventArgs
  {
    /// <summary>
    /// The new position
    /// </summary>
    public AssistPlusPosition Position { get; private set; }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="position">The new position</param>
    public AssistPlusPositionChangedEventArgs(AssistPlusPosition position)
    {
      Position = position;
    }
  }

  abstract class CompatibilityHelper
  {
    protected abstract System.Version CurrentVersion { get; }
    protected abstract System.Version RequiredVersion { get; }
    protected abstract void SwitchToCompatibilityView();

    protected abstract string Message { get; }


    /// <summary>
    /// One flag serves both checks. Once either dialog appears, neither shows again for this helper
    /// unless the flag is reset from outside.
    /// </summary>
    public bool MessageShown { get; set; }
    protected ApplicationController Context { get; private set; }
    protected PipetteElement PipetteElement { get; private set; }

    protected MainViewModel MainViewModel { get { return Context.MainViewModel; } }
    protected Pipette Pipette { get { return PipetteElement.Pipettor; } }
    protected INavigationControl NavigationControl { get { return PipetteElement.NavigationControl as INavigationControl; } }
    protected LocalizationManager LanguageManager { get { return Context.LanguageManager; } }

    /// <summary>
    /// The comparison is component by component; for example, 3.28 against 3.29 is incompatible and
    /// 3.29 or later is compatible.
    /// </summary>
    public virtual bool IsCompatible
    {
      get { return CurrentVersion >= RequiredVersion; }
    }

    public virtual bool IsPipetteCompatible
    {
      // Generation 2 or higher passes; a generation 1 pipette is reported incompatible.
      get { return (this.PipetteElement.Pipettor.Type.Generation >= 2); }
    }

    protected CompatibilityHelper(ApplicationController context, PipetteElement pipetteElement)
    {
      Context = context;
      PipetteElement = pipetteElement;

      // NavigationControl is null when the element's control does not implement
      // INavigationControl, and then selection never triggers a check.
      if (NavigationControl != null)
      {
        NavigationControl.SelectedChanged += OnNavigationControlSelectedChanged;
      }
    }

    private void OnNavigationControlSelectedChanged(object sender, EventArgs eventArgs)
    {
      if (!(PipetteElement.PipettePlugin is PipetteTypePluginUnknownDevice))
      {
        // The order matters: a dialog shown here sets MessageShown, which suppresses the firmware
        // dialog in the next call.
        CheckGartatecCompatibility();
        CheckPipetteCompatibility();
      }
    }

    /// <summary>
    /// Falls back to a fixed text when the owner is null or empty, so the prompt never shows a
    /// blank name.
    /// </summary>
    protected string FormattedOwner { get { return string.IsNullOrEmpty(Pipette.Owner) ? "No name" : Pipette.Owner; } }

    /// <summary>
    /// Only major and minor are shown, and the last part is always 0; for example, version 3.29
    /// formats as "3.29.0".
    /// </summary>
    protected string FormatVersion(Version version) { return string.Format("{0:#0}.{1:#0}.0", version.Major, version.Minor); }

    /// <summary>
    /// Ckeck if the current pipette firmware is compatible with Gartatec and show a message if not.
    /// </summary>
    public virtual bool CheckPipetteCompatibility()
    {
      // All five conditions must hold. For example, an unselected or disconnected entry returns
      // its result without prompting.
      if (NavigationControl != null && NavigationControl.Selected && !MessageShown && !IsPipetteCompatible && this.PipetteElement.IsConnected)
      {
        if (Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_FirmwareUpdateAvailable], ApplicationController.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
          Process.Start("https://www.vendor.example/en/pipette-management-software/gartatec");

        // Set for either answer, so declining does not bring the prompt back on the next
        // selection.
        MessageShown = true;
      }

      // The result reflects compatibility alone, whether or not a dialog was shown.
      return IsPipetteCompatible;
    }

    /// <summary>
    /// Ckeck if the current pipette firmware is compatible with Gartatec and show a message if not.
    /// </summary>
    public virtual bool CheckGartatecCompatibility()
    {
      if (NavigationControl != null && NavigationControl.Selected && !MessageShown && !IsCompatible && this.PipetteElement.IsConnected)
      {
        // Answering Yes opens the subclass's compatibility view. MessageShown is set whichever
        // button is pressed.
        if (Context.Show(Message, ApplicationController.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
        {
          SwitchToCompatibilityView();
        }

        MessageShown = true;
      }

      return (IsCompatible);
    }
  }
}
