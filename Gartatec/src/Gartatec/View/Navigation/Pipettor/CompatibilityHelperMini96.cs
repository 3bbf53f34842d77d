
/*
 * Checks pipette firmware against a minimum of 1.2 and shows a single localized message. On
 * confirmation it opens the firmware tab of the pipettor workspace.
 */
namespace GARTATEC.View.Navigation.Pipettor
{
  class CompatibilityHelperMini96 : CompatibilityHelper
  {
    System.Version _requiredVersion;

    public CompatibilityHelperMini96(ApplicationController context, PipetteElement pipetteElement) : base (context, pipetteElement)
    {
    }

    protected override System.Version CurrentVersion { get { return Pipette.PipetteVersion; } }
    protected override System.Version RequiredVersion { get { return _requiredVersion = new System.Version(1, 2); } }

    public override bool IsCompatible
    {
      get
      {
        // This is the same comparison as the base class; for example, firmware 1.1 fails and 1.2
        // passes.
        if (CurrentVersion >= RequiredVersion)
        {
          return true;
        }
        return false;
      }
    }
    
    protected override void SwitchToCompatibilityView()
    {
      PipetteElement.PipettorWorkspace.SwitchToFirmwareTab();
    }

    /// <summary>
    /// A single localized text with no owner or version inserted.
    /// </summary>
    protected override string Message { get { return Context.LanguageManager[LANGUAGE.TEXT.TEXT_PipetteFirmwarenotCompatibleWithGartatec]; } }
  }
}
