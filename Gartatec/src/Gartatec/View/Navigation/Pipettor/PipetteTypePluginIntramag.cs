/*
 * Pipettor plugin for a device family that has no generation, volume or channel data and shows "-"
 * for each. It reports no Assist connection and no owner support, returns PipetteVersion as its
 * version string, and does nothing in RefreshCompatibility. Compatibility checks go through a
 * CompatibilityHelperIntramag created in the constructor.
 */
using System;
using GARTATEC.View.Navigation.Pipettor;

namespace Gartatec.View.Navigation.Pipettor
{
    class PipetteTypePluginIntramag : PipetteTypePlugin
    {
        public override string GenerationDescription
        {
            get { return "-"; }
        }

        public override string DeviceDescription
        {
            get
            {
                // Type id 93 shows "MAG", and every other id shows "HEATMAG".
                if (Pipettor.Type.Id == 93)
                {
                    return "MAG";
                }

                return "HEATMAG";
            }
        }

        public override string VolumeDescription
        {
            get { return "-"; }
        }

        public override string ChannelsDescription
        {
            get { return "-"; }
        }

        public override bool IsConnectedOverAssist
        {
            get { return false; }
        }

        public override bool SupportsSetOwner
        {
            get { return false; }
        }

        public override string GetVersionString()
        {
            return Pipettor.PipetteVersion.ToString();
        }

        public override void RefreshCompatibility()
        {
            return;
        }

        public PipetteTypePluginIntramag(PipetteElement pipettorElement, GARTATEC.ApplicationController context)
            : base(pipettorElement, context)
        {
            this.CompatibilityHelper = new CompatibilityHelperIntramag(context, pipettorElement);
        }
    }
}
