/*
 * An abstract device plugin that supplies version text, descriptions, capability flags and a
 * compatibility check for a connected pipette element. The static factory chooses a concrete
 * plugin from the pipette type's id, and any id without a case gets the unknown-device plugin.
 * Each subclass sets CompatibilityHelper in its constructor and uses it in RefreshCompatibility.
 * GetDescription builds a display name from the pipette type for subclasses to return.
 */
using System;
using System.Linq;
using BusinessObject;
using Gartatec.View.Navigation.Pipettor;

namespace GARTATEC.View.Navigation.Pipettor
{
    internal abstract class PipetteTypePlugin
    {
        public abstract string GetVersionString();

        /// <summary>
        /// Only pipettor is read for the choice. The created plugin then reads its pipette through
        /// pipettorElement.Pipettor.
        /// </summary>
        public static PipetteTypePlugin GetPipetteTypePluginBy(Pipette pipettor, PipetteElement pipettorElement, ApplicationController context)
        {
            switch (pipettor.Type.PipetteId)
            {
                // The Pipette id maps to the Vision plugin. DOne gets a subclass of it that
                // differs only in its volume text.
                case PipetteId.Pipette:
                    return new PipetteTypePluginVision(pipettorElement, context);
                case PipetteId.DOne:
                    return new PipetteTypePluginDOne(pipettorElement, context);
                case PipetteId.Viaflo96:
                    return new PipetteTypePluginViaflo96(pipettorElement, context);
                case PipetteId.Assist:
                    return new PipetteTypePluginAssist(pipettorElement, context);
                case PipetteId.AssistPlus:
                    return new PipetteTypePluginAssistPlus(pipettorElement, context);
                case PipetteId.Mini96:
                    return new PipetteTypePluginMini96(pipettorElement, context);

                case PipetteId.IntraMag:
                    return new PipetteTypePluginIntramag(pipettorElement, context);
                // Any unlisted id falls back to a plugin that reports an error text and marks the
                // element incompatible.
                default:
                    return new PipetteTypePluginUnknownDevice(pipettorElement, context);
            }
        }

        public abstract void RefreshCompatibility();

        public abstract string GenerationDescription { get; }
        public abstract string DeviceDescription { get; }
        public abstract string VolumeDescription { get; }
        public abstract string ChannelsDescription { get; }

        /// <summary>
        /// Return if the Pipette is Connected to Assist.
        /// </summary>
        public abstract bool IsConnectedOverAssist { get; }

        protected ApplicationController Context { get; set; }
        protected PipetteElement PipettorElement { get; private set; }
        /// <summary>
        /// Read through the element on every call, so it follows whatever pipette the element
        /// currently holds.
        /// </summary>
        protected Pipette Pipettor { get { return PipettorElement.Pipettor; } }
        protected MainView.MainViewModel MainViewModel { get { return (Context.MainViewModel); } }
        protected LocalizationManager LanguageManager { get { return (Context.LanguageManager); } }
        protected PipetteTypePlugin(PipetteElement pipettorElement, ApplicationController context)
        {
            PipettorElement = pipettorElement;
            Context = context;
        }

        /// <summary>
        /// Each subclass constructor assigns this, so it is set before RefreshCompatibility runs.
        /// </summary>
        internal CompatibilityHelper CompatibilityHelper { get; set; }

        /// <summary>
        /// The default does nothing. Overrides read programs or query device state after
        /// connecting.
        /// </summary>
        public virtual void ExecuteInitialCommunication()
        {
        }

        public virtual bool SupportsBaseUnit { get { return false; } }
        public virtual bool Supports50ul { get { return false; } }
        public virtual bool SupportsSetOwner { get { return (true); } }

        public virtual bool IsConnectedInRemoteMode { get { return (false); } }

        /// <summary>
        /// The checks run in order: Voyager, single channel, multichannel of generation 2 or later,
        /// other multichannel, then plain single channel.
        /// </summary>
        protected string GetDescription()
        {
            if (Pipettor.Type.Voyager)
            {
                string voyager = LanguageManager[LANGUAGE.TEXT.TEXT_VOYAGER];
                // A missing TipSpacingType counts as one channel, giving the Voyager text followed
                // by "(1ch)".
                return string.Format("{0} ({1}ch)", voyager, Pipettor.Type.TipSpacingType?.Channels ?? 1);
            }
            if (Pipettor.IsSingleChannel)
            {
                // Sorted by Volume, and at least two volume types are required. The text is the
                // smallest type's Min, a dash, and the second type's VolumeWithUnit.
                var volumes = Pipettor.Type.VolumeTypes.OrderBy(v => v.Volume).ToList();
                var volText = string.Format("{0}-{1}", volumes[0].Min, volumes[1].VolumeWithUnit);
                return LanguageManager[LANGUAGE.TEXT.TEXT_DeviceName_SingleChannelDOne] + " " + volText;
            }
            // This check must come before the plain MultiChannel check, or generation 2 devices
            // would get the generic text.
            if (Pipettor.Type.MultiChannel && Pipettor.Type.Generation >= 2)
            {
                string multichannel = LanguageManager[LANGUAGE.TEXT.TEXT_VIAFLOII];
                return string.Format("{0} ({1}ch)", multichannel, Pipettor.Type.NrOfChannels);
            }
            if (Pipettor.Type.MultiChannel)
            {
                return LanguageManager[LANGUAGE.TEXT.TEXT_MultiChannel];
            }
            return LanguageManager[LANGUAGE.TEXT.TEXT_SingleChannel];
        }
    }
}
