using System.Collections.Generic;
using System.ComponentModel;
using BusinessObject.CustomProgram;
using BusinessObject.HelperClasses;

namespace BusinessObject
{
    /// <summary>
    /// Holds custom programs: a pipette or a library. Pipettes, pipette types and libraries share
    /// one id space (tblCustomProgramOwner).
    /// </summary>
    public abstract class CustomProgramOwner : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected CustomProgramOwner(int id)
        {
            Id = id;
            AvailableVolumes = new List<VolumeType>();
            CustomPrograms = new CustomProgramCollection(this);
        }

        public int Id { get; set; }

        public CustomProgramCollection CustomPrograms { get; private set; }

        public List<VolumeType> AvailableVolumes { get; private set; }

        public bool IsLibrary => !(this is Pipette);

        /// <summary>
        /// The device family whose programs this owner holds; libraries without their own family
        /// hold pipette programs.
        /// </summary>
        public virtual PipetteId SupportedPipetteId => PipetteId.Pipette;

        /// <summary>
        /// The volume types a program of this owner may use, smallest first.
        /// </summary>
        public virtual List<VolumeType> GetDependentVolumeTypes(CustomProgram.CustomProgram customProgram)
        {
            var list = new List<VolumeType>(AvailableVolumes);
            list.Sort(new VolumeTypeComparer());
            return list;
        }

        /// <summary>
        /// A new, unsaved program of this owner with the owner's first usable volume type. Library
        /// programs are generation 3, except in a Viaflo96 library (generation 2, as the Viaflo96
        /// runs generation 2 programs).
        /// </summary>
        public CustomProgram.CustomProgram GetNewCustomProgram()
        {
            var customProgram = new CustomProgram.CustomProgram
            {
                Owner = this,
                PipetteId = SupportedPipetteId,
                Name = $"Custom {CustomPrograms.Count + 1}",
                Generation = SupportedPipetteId == PipetteId.Viaflo96
                    ? CustomProgramGeneration.Generation2
                    : CustomProgramGeneration.Generation3,
            };
            var pipette = this as Pipette;
            if (pipette != null)
            {
                customProgram.Generation = (CustomProgramGeneration)pipette.Type.Generation;
                customProgram.TipSpacingType = pipette.Type.TipSpacingType;
            }

            var volumeTypes = GetDependentVolumeTypes(customProgram);
            customProgram.VolumeType = volumeTypes.Count > 0 ? volumeTypes[0] : null;
            return customProgram;
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
