/*
 * Checks the running application's version against a required version that must be supplied from
 * outside through SetRequiredVersion. Confirming the prompt runs the main menu's update command.
 */
using System;

namespace GARTATEC.View.Navigation.Pipettor
{
  class CompatibilityHelperGartatec : CompatibilityHelper
  {
    Version _currentVersion;
    Version _requiredVersion;

    public CompatibilityHelperGartatec(ApplicationController context, PipetteElement pipetteElement) : base(context, pipetteElement)
    {
    }

    /// <summary>
    /// Call this before any check. RequiredVersion stays null until then, and FormatVersion in
    /// Message dereferences it.
    /// </summary>
    public void SetRequiredVersion(Version requiredVersion)
    {
      _requiredVersion = requiredVersion;
    }

    /// <summary>
    /// The application version is read once and then cached.
    /// </summary>
    protected override Version CurrentVersion { get { return _currentVersion ?? (_currentVersion = ApplicationController.Version); } }
    protected override Version RequiredVersion { get { return _requiredVersion; } }
    /// <summary>
    /// Unlike the firmware helpers, this one opens the update flow through the main view model
    /// instead of the pipettor workspace.
    /// </summary>
    protected override void SwitchToCompatibilityView() { MainViewModel.MenuUpdateCommand.Execute(); }

    protected override string Message
    {
      get
      {
        // The message lists the installed version string next to the required version formatted as
        // major.minor.0, then offers the update view.
        return string.Format(LanguageManager[LANGUAGE.TEXT.TEXT_PipetteIsNotCompatibleWithGartatec], FormattedOwner, ApplicationController.ApplicationName) + Environment.NewLine + Environment.NewLine +
               string.Format("{0} {1}", LanguageManager[LANGUAGE.TEXT.TEXT_InstalledSoftwareVersion], ApplicationController.VersionString) + Environment.NewLine +
               string.Format("{0} {1}", LanguageManager[LANGUAGE.TEXT.TEXT_RequiredPipetteFirmwareVersion], FormatVersion(RequiredVersion)) + Environment.NewLine + Environment.NewLine +
               string.Format(LanguageManager[LANGUAGE.TEXT.TEXT_OpenUpdateView], ApplicationController.ApplicationName);
      }
    }
  }
}
