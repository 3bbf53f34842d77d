/*
 * Checks the base unit's version, not the pipette's, against a minimum of 3.29. Confirming marks
 * the pipettor workspace for the base unit, then opens its firmware tab.
 */
using System;

namespace GARTATEC.View.Navigation.Pipettor
{
  class CompatibilityHelperBaseUnit : CompatibilityHelper
  {
    Version _requiredVersion;

    public CompatibilityHelperBaseUnit(ApplicationController context, PipetteElement pipetteElement)
      : base(context, pipetteElement)
    {
    }

    protected override Version CurrentVersion { get { return Pipette.BaseUnitVersion; } }
    /// <summary>
    /// For example, a base unit at 3.28 is below 3.29 and fails, while 3.29 or later passes.
    /// </summary>
    protected override Version RequiredVersion { get { return _requiredVersion ?? (_requiredVersion = new Version(3, 29)); } }

    protected override void SwitchToCompatibilityView()
    {
      // Set before switching tabs, so the workspace already holds this flag when
      // SwitchToFirmwareTab runs.
      PipetteElement.PipettorWorkspace.BaseUnit = true;
      PipetteElement.PipettorWorkspace.SwitchToFirmwareTab();
    }

    protected override string Message
    {
      get
      {
        // Uses the base-unit variant of the second localized line; the first and last lines match
        // the other helpers.
        return string.Format(LanguageManager[LANGUAGE.TEXT.TEXT_PipetteIsNotCompatibleWithGartatec1], FormattedOwner) + Environment.NewLine +
               string.Format(LanguageManager[LANGUAGE.TEXT.TEXT_PipetteIsNotCompatibleWithGartatec2Basent], FormatVersion(RequiredVersion)) + Environment.NewLine + Environment.NewLine +
               LanguageManager[LANGUAGE.TEXT.TEXT_OpenCompatibilityView];
      }
    }
  }
}
