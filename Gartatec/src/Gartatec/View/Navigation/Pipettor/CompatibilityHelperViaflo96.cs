/*
 * Gives the shared compatibility checks a pipette firmware check: it reads the current version
 * from the pipette, requires at least 3.12, and on Yes opens the workspace's firmware tab in
 * control unit mode.
 */
using System;

namespace GARTATEC.View.Navigation.Pipettor
{
  /// <summary>
  /// Compares the control unit firmware with a minimum of 3.12.
  /// </summary>
  class CompatibilityHelperViaflo96 : CompatibilityHelper
  {
    Version _requiredVersion;

    public CompatibilityHelperViaflo96(ApplicationController context, PipetteElement pipetteElement) : base(context, pipetteElement)
    {
    }

    protected override Version CurrentVersion { get { return Pipette.PipetteVersion; } }
    /// <summary>
    /// Created once and cached. Under System.Version comparison a device reporting 3.12.0 passes,
    /// because the unset build part of 3.12 counts as -1.
    /// </summary>
    protected override Version RequiredVersion { get { return _requiredVersion ?? (_requiredVersion = new Version(3, 12)); } }

    protected override void SwitchToCompatibilityView()
    {
      // Switches the workspace to control unit mode before the firmware tab opens.
      PipetteElement.PipettorWorkspace.ControlUnit = true;
      PipetteElement.PipettorWorkspace.SwitchToFirmwareTab();
    }

    protected override string Message
    {
      get
      {
        // Owner line, then the minimum shown as "3.12.0" by FormatVersion, a blank line, then the
        // prompt.
        return string.Format(LanguageManager[LANGUAGE.TEXT.TEXT_PipetteIsNotCompatibleWithGartatec1], FormattedOwner) + Environment.NewLine +
               string.Format(LanguageManager[LANGUAGE.TEXT.TEXT_ViafloPipetteIsNotCompatibleWithGartatec], FormatVersion(RequiredVersion)) + Environment.NewLine + Environment.NewLine +
               LanguageManager[LANGUAGE.TEXT.TEXT_OpenCompatibilityView];
      }
    }
  }
}
