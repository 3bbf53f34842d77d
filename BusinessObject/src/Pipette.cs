/*
 * Model of a pipette: its type decides which volume types and tip spacing it offers, and its
 * generation and channel layout decide how many program slots each category gets. Setting Type
 * rebuilds the available lists before notifying; the other setters notify after storing. The Is...
 * helpers and the slot counts read Type, so they need one to be set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BusinessObject.TextFormatter;

namespace BusinessObject
{
    /// <summary>
    /// A connected (or remembered) device and its custom programs. Changing Type, Owner, serial
    /// number, versions or write protection raises PropertyChanged.
    /// </summary>
    public class Pipette : CustomProgramOwner
    {
        /// <summary>
        /// Gen1 firmware versions (major.minor) from which a device supports a feature.
        /// </summary>
        public static readonly Version Version277 = new Version(2, 77);
        public static readonly Version Version279 = new Version(2, 79);
        public static readonly Version Version283 = new Version(2, 83);

        /// <summary>
        /// Slot count per category; every count below is either this value or 0.
        /// </summary>
        private const int MAX_PROGRAMS_PER_CATEGORY = 20;

        private PipetteType _type;
        private string _owner = string.Empty;
        private string _serialNumber = string.Empty;
        private Version _pipetteVersion;
        private Version _baseUnitVersion;
        /// <summary>
        /// Starts with an instance, and the setter replaces null with a new one, so this is never
        /// null.
        /// </summary>
        private WriteProtect _writeProtected = new WriteProtect();

        /// <summary>
        /// AvailableTipSpacing must exist before Type is assigned, because the Type setter clears
        /// and refills it.
        /// </summary>
        public Pipette(PipetteType type) : base(0)
        {
            ServiceHistory = new BindingList<ServiceHistoryEntry>();
            AvailableTipSpacing = new List<TipSpacingType>();
            TextFormatter = new TextFormatterBase();
            Type = type;
        }

        public PipetteType Type
        {
            get => _type;
            set
            {
                // Both lists are cleared even when the new type is null, so a null type leaves
                // them empty; a type without tip spacing adds none.
                _type = value;
                AvailableVolumes.Clear();
                AvailableTipSpacing.Clear();
                if (value != null)
                {
                    AvailableVolumes.AddRange(value.VolumeTypes);
                    if (value.TipSpacingType != null)
                    {
                        AvailableTipSpacing.Add(value.TipSpacingType);
                    }
                }
                RaisePropertyChanged(nameof(Type));
            }
        }

        public string Owner
        {
            get => _owner;
            set { _owner = value; RaisePropertyChanged(nameof(Owner)); }
        }

        public string SerialNumber
        {
            get => _serialNumber;
            set { _serialNumber = value; RaisePropertyChanged(nameof(SerialNumber)); }
        }

        public Version PipetteVersion
        {
            get => _pipetteVersion;
            set { _pipetteVersion = value; RaisePropertyChanged(nameof(PipetteVersion)); }
        }

        public Version BaseUnitVersion
        {
            get => _baseUnitVersion;
            set { _baseUnitVersion = value; RaisePropertyChanged(nameof(BaseUnitVersion)); }
        }

        public WriteProtect WriteProtected
        {
            get => _writeProtected;
            set { _writeProtected = value ?? new WriteProtect(); RaisePropertyChanged(nameof(WriteProtected)); }
        }

        public BindingList<ServiceHistoryEntry> ServiceHistory { get; private set; }

        public List<TipSpacingType> AvailableTipSpacing { get; private set; }

        public ITextFormatter TextFormatter { get; set; }

        /// <summary>
        /// Like the Is... properties below, this reads Type.PipetteId and so needs Type to be set.
        /// </summary>
        public override PipetteId SupportedPipetteId => Type.PipetteId;

        public bool IsViaflo96 => Type.PipetteId == PipetteId.Viaflo96;
        public bool IsMini96 => Type.PipetteId == PipetteId.Mini96;
        public bool IsIntramag => Type.PipetteId == PipetteId.IntraMag;
        public bool IsAssist => Type.PipetteId == PipetteId.Assist || Type.PipetteId == PipetteId.AssistPlus;
        /// <summary>
        /// Single channel means neither multichannel nor Voyager.
        /// </summary>
        public bool IsSingleChannel => !Type.MultiChannel && !Type.Voyager;

        /// <summary>
        /// Program slots per category. Assist programs exist only where PipetteElement writes them:
        /// ASSIST programs on generation 2/3 multichannel pipettes, ASSIST PLUS programs on
        /// generation 3 multichannel or Voyager pipettes (never on a Viaflo96 or Mini96).
        /// </summary>
        public int MaxCustomProgramCount => MAX_PROGRAMS_PER_CATEGORY;

        /// <summary>
        /// Example: a generation 2 multichannel that is not a Voyager, Viaflo96 or Mini96 gets 20;
        /// a generation 1 device or a Voyager gets 0.
        /// </summary>
        public int MaxAssistCustomProgramCount =>
            Type.Generation >= 2 && Type.MultiChannel && !Type.Voyager && !IsViaflo96 && !IsMini96 ? MAX_PROGRAMS_PER_CATEGORY : 0;

        /// <summary>
        /// Example: a generation 3 Voyager with one channel gets 20; a generation 2 multichannel
        /// gets 0.
        /// </summary>
        public int MaxAssistPlusCustomProgramCount =>
            Type.Generation == 3 && (Type.MultiChannel || Type.Voyager) && !IsViaflo96 && !IsMini96 ? MAX_PROGRAMS_PER_CATEGORY : 0;
    }
}
