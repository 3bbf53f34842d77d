
/*
 * Checks pipette firmware against a minimum chosen by generation, and treats a pipette connected
 * in remote mode as incompatible. In remote mode the software check is replaced by a warning with
 * only an OK button, shown once per helper. Otherwise it falls back to the base dialog.
 */
namespace GARTATEC.View.Navigation.Pipettor
{
  class CompatibilityHelperPipette : CompatibilityHelper
  {
    System.Version _requiredVersion;

    public CompatibilityHelperPipette(ApplicationController context, PipetteElement pipetteElement) : base(context, pipetteElement)
    {
    }

    protected override System.Version CurrentVersion { get { return Pipette.PipetteVersion; } }
    protected override System.Version RequiredVersion 
    {
      get
      {
        // Generation 2 requires 3.40 and any other generation requires 4.15; for example, a
        // generation 3 pipette at 4.14 fails.
        return Pipette.Type.Voyager ?
          _requiredVersion = PipetteElement.Pipettor.Type.Generation == 2 ? new System.Version(3, 40) : new System.Version(4, 15) :
          _requiredVersion = PipetteElement.Pipettor.Type.Generation == 2 ? new System.Version(3, 40) : new System.Version(4, 15);
      }
    }

    public override bool IsCompatible
    {
      get
      {
        // Remote mode fails even when the firmware is new enough.
        if ((CurrentVersion >= RequiredVersion) && !PipetteElement.PipettePlugin.IsConnectedInRemoteMode)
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

    public override bool CheckGartatecCompatibility()
    {
      // This path does not test selection or connection state, so the warning can appear on any
      // selection change.
      if (PipetteElement.PipettePlugin.IsConnectedInRemoteMode)
      {
        if (!MessageShown)
        {
          Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_ConnectedOverAPIMode], System.AppDomain.CurrentDomain.FriendlyName , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        }

        // Set even when no dialog appeared. Because the flag is shared, the later firmware prompt
        // in CheckPipetteCompatibility is also suppressed.
        MessageShown = true;
        return false;
      }

      return base.CheckGartatecCompatibility();
    }

    protected override string Message { get { return Context.LanguageManager[LANGUAGE.TEXT.TEXT_PipetteFirmwarenotCompatibleWithGartatec]; } }
  }
}
