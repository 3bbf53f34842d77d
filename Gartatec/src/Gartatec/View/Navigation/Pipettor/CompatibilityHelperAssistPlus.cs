/*
 * Checks the pipette's own firmware version against a fixed minimum of 0.1. On confirmation it
 * opens the firmware tab of the pipettor workspace.
 */
using System;

namespace GARTATEC.View.Navigation.Pipettor
{
  class CompatibilityHelperAssistPlus : CompatibilityHelper
  {
    Version _requiredVersion;

    public CompatibilityHelperAssistPlus(ApplicationController context, PipetteElement pipetteElement) : base(context, pipetteElement)
    {
    }

    protected override Version CurrentVersion { get { return Pipette.PipetteVersion; } }
    /// <summary>
    /// Created on the first read and cached in the field for later reads.
    /// </summary>
    protected override Version RequiredVersion { get { return _requiredVersion ?? (_requiredVersion = new Version(0, 1)); } }
    protected override void SwitchToCompatibilityView() { PipetteElement.PipettorWorkspace.SwitchToFirmwareTab(); }

    protected override string Message
    {
      get
      {
        // The prompt joins three localized lines: the owner or "No name", the required version
        // formatted as major.minor.0, and the offer to open the view.
        return string.Format(LanguageManager[LANGUAGE.TEXT.TEXT_PipetteIsNotCompatibleWithGartatec1], FormattedOwner) + Environment.NewLine +
               string.Format(LanguageManager[LANGUAGE.TEXT.TEXT_PipetteIsNotCompatibleWithGartatec2Pipette], FormatVersion(RequiredVersion)) + Environment.NewLine + Environment.NewLine +
               LanguageManager[LANGUAGE.TEXT.TEXT_OpenCompatibilityView];
      }
    }
  }
}
