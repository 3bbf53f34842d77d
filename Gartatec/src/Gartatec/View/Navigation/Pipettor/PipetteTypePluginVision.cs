/*
 * A plugin for the generic Pipette id, and the base of the D-One plugin. At first communication,
 * firmware 5.0 or later is first asked for its action state to learn whether it is in remote mode.
 * Compatibility is then refreshed, and custom programs are read only when the device is not
 * remote. Older firmware reads programs straight away. Owners whose SupportedPipetteId is DOne
 * never read custom programs. ResetIsCompatible clears the remote flag and the helper's
 * MessageShown.
 */
using System;
using System.Globalization;
using HardwareInterface.Commands;

namespace GARTATEC.View.Navigation.Pipettor
{
    internal class PipetteTypePluginVision : PipetteTypePlugin
    {
        private bool _connectedOverRemoteMode;

        public PipetteTypePluginVision(PipetteElement pipettorElement, ApplicationController context)
            : base(pipettorElement, context)
        {
            CompatibilityHelper = new CompatibilityHelperPipette(Context, PipettorElement);
            _connectedOverRemoteMode = false;
        }

        public override void ExecuteInitialCommunication()
        {
            base.ExecuteInitialCommunication();

            var readCustomPrograms = new Action(() =>
            {
                // Casts the element's pipette to CustomProgramOwner, which must hold for this
                // plugin's pipettes.
                if (((BusinessObject.CustomProgramOwner) PipettorElement.Pipettor).SupportedPipetteId != BusinessObject.PipetteId.DOne)
                {
                    PipettorElement.ReadCustomPrograms();
                }
            });

            // Example: version 4.9 skips the query and reads programs at once. Version 5.0 waits
            // for the action state.
            if (Pipettor.PipetteVersion >= new Version(5, 0))
            {
                PipettorElement.HardwareInterface.Add(new Command(Command.CommandType.GetActionState, c =>
                {
                    // c.Result must be a bool. The flag is set before IsConnectedInRemoteMode is
                    // read below, so that check sees the new value.
                    _connectedOverRemoteMode = (bool) c.Result;
                    RefreshCompatibility();

                    if (!IsConnectedInRemoteMode)
                    {
                        readCustomPrograms();
                    }
                }));
            }
            else
            {
                readCustomPrograms();
            }
        }

        public override string GetVersionString()
        {
            // A generation 1 or 2 pipette has no version until ReadVersion after the connect.
            if (Pipettor.PipetteVersion == null)
            {
                return string.Empty;
            }
            return string.Format("{0}.{1:00}",Pipettor.PipetteVersion.Major,Pipettor.PipetteVersion.Minor);
        }

        public void ResetIsCompatible()
        {
            // Resetting this makes IsConnectedInRemoteMode false until the next action-state query
            // completes.
            _connectedOverRemoteMode = false;
            CompatibilityHelper.MessageShown = false;
        }

        public override void RefreshCompatibility()
        {
            CompatibilityHelper.CheckGartatecCompatibility();
            
            this.PipettorElement.IsPipetteCompatible = CompatibilityHelper.IsCompatible;
        }

        public override string GenerationDescription
        {
            // Single-channel pipettes show "-"; others show the generation number, for example
            // "2".
            get { return (Pipettor.IsSingleChannel ? "-" : Pipettor.Type.Generation.ToString(CultureInfo.InvariantCulture)); }
        }
        
        public override string DeviceDescription
        {
            get { return (GetDescription()); }
        }

        public override string VolumeDescription
        {
            get { return (Pipettor.Type.VolumeDescription); }
        }

        public override string ChannelsDescription
        {
            get
            {
                // Voyager devices take their count from TipSpacingType, generation 1 gets "n.a",
                // and the rest use NrOfChannels.
                if (Pipettor.Type.Voyager) return String.Format("{0}", Pipettor.Type.TipSpacingType.Channels);
                if (Pipettor.Type.Generation == 1) return String.Format("n.a");
                return String.Format("{0}", Pipettor.Type.NrOfChannels);
            }
        }

        public override bool IsConnectedOverAssist
        {
            get
            {
                if(PipettorElement.HardwareInterface != null)
                { 
                    // Only generation 2 or 3 can count as connected over Assist, and any positive
                    // IsConnectionOverASSIST value qualifies.
                    if ((Pipettor.Type.Generation == 2 || Pipettor.Type.Generation == 3) && PipettorElement.HardwareInterface.IsConnectionOverASSIST >= 1)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        public override bool SupportsBaseUnit
        {
            get { return false; }
        }
        public override bool Supports50ul
        {
            get
            {
                // Compares the element's description string rather than the type's generation. A
                // single-channel "-" therefore counts as supported.
                if (PipettorElement.GenerationDescription != "1")
                {
                    return (true);
                }
                return (false);
            }
        }

        public override bool IsConnectedInRemoteMode
        {
            get
            {
                return _connectedOverRemoteMode;
            }
        }
    }
}
