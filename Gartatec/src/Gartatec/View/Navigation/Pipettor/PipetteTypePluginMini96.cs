/*
 * A plugin for Mini96 devices. It reads custom programs at first communication, names the device
 * "MINI" plus the channel count, and checks compatibility with CompatibilityHelperMini96.
 */
using System;


namespace GARTATEC.View.Navigation.Pipettor
{
    internal class PipetteTypePluginMini96 : PipetteTypePlugin
    {
        public PipetteTypePluginMini96(PipetteElement pipettorElement, ApplicationController context)
            : base(pipettorElement, context)
        {
            CompatibilityHelper = new CompatibilityHelperMini96(context, pipettorElement);
        }

        public override void ExecuteInitialCommunication()
        {
            base.ExecuteInitialCommunication();

            // Runs after the base, which does nothing, so reading programs is the only initial
            // step.
            PipettorElement.ReadCustomPrograms();
        }


        public override string GetVersionString()
        {
            // There is no null check, so PipetteVersion must already be read. Example: version 1.3
            // gives "1.03".
            return string.Format("{0}.{1:00}", Pipettor.PipetteVersion.Major, Pipettor.PipetteVersion.Minor);
        }

        public override void RefreshCompatibility()
        {
            CompatibilityHelper.CheckGartatecCompatibility();

            this.PipettorElement.IsPipetteCompatible = CompatibilityHelper.IsCompatible;
        }

        public override string GenerationDescription
        {
            get { return ("-"); }
        }

        public override string DeviceDescription
        {
            // Example: a type with 96 channels gives "MINI96".
            get { return string.Format("MINI{0}", Pipettor.Type.NrOfChannels); }
        }

        public override string VolumeDescription
        {
            get { return (Pipettor.Type.VolumeDescription); }
        }

        public override string ChannelsDescription
        {
            get { return string.Format("{0}", Pipettor.Type.NrOfChannels); }
        }

        public override bool IsConnectedOverAssist
        {
            get { return false; }
        }
        public override bool SupportsBaseUnit
        {
            get { return (false); }
        }

        public override bool Supports50ul
        {
            get { return (false); }
        }
    }
}
