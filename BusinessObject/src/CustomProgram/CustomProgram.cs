using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using BusinessObject.CustomProgram.Step;
using BusinessObject.HelperClasses;

namespace BusinessObject.CustomProgram
{
    /// <summary>
    /// A custom program: its settings and its steps in order. The program is validated again after
    /// every change of a setting or of its steps (not while loading data); the errors land on the
    /// steps and in Errors. Changing the volume type raises PropertyChanging and PropertyChanged for
    /// VolumeType, MinVolume and MaxVolume, which the steps follow.
    /// </summary>
    public class CustomProgram : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public const int MAX_PROGRAM_NAME_LENGTH = 15;

        private string _name = string.Empty;
        private int _sortId;
        private CustomProgramOwner _owner;
        private VolumeType _volumeType;
        private TipSpacingType _tipSpacingType;
        private CustomProgramGeneration _generation = CustomProgramGeneration.Generation1;
        private CustomProgramMode _mode = CustomProgramMode.Manual;
        private CustomProgramAssistVersion _assistVersion = CustomProgramAssistVersion.Standard;
        private PipetteId _pipetteId;
        private bool _isAssistCustomProgram;
        private bool _extendedVolume;
        private string _description = string.Empty;
        private DateTime _lastChangedDate = DateTime.Now;
        private int _loadingData;
        private bool _validating;

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised after each validation, when the errors of the steps are up to date.
        /// </summary>
        public event EventHandler Validated;

        public CustomProgram()
        {
            Errors = new List<StepErrorType>();
            Steps = new SynchronizedSortableBindingList<CustomProgramStep>
            {
                SynchronizedPropertyName = nameof(CustomProgramStep.SortId),
                IsSynchronized = true,
            };
            Steps.ListChanging += OnStepsListChanging;
            Steps.ListChanged += (sender, e) => Validate();
        }

        public int Id { get; set; }

        public string Name
        {
            get => _name;
            set => Set(ref _name, value, nameof(Name));
        }

        [Sort(ListSortDirection.Ascending)]
        public int SortId
        {
            get => _sortId;
            set => Set(ref _sortId, value, nameof(SortId));
        }

        /// <summary>
        /// Free text of a library program.
        /// </summary>
        public string Description
        {
            get => _description;
            set => Set(ref _description, value, nameof(Description));
        }

        public DateTime LastChangedDate
        {
            get => _lastChangedDate;
            set => Set(ref _lastChangedDate, value, nameof(LastChangedDate));
        }

        public CustomProgramOwner Owner
        {
            get => _owner;
            set => Set(ref _owner, value, nameof(Owner));
        }

        public VolumeType VolumeType
        {
            get => _volumeType;
            set
            {
                if (ReferenceEquals(_volumeType, value)) return;
                // The steps rescale their volumes on these events; validation waits until all of
                // them have, so it never clamps a volume that is still about to be rescaled.
                BeginLoadData();
                RaisePropertyChanging(nameof(VolumeType));
                RaisePropertyChanging(nameof(MinVolume));
                RaisePropertyChanging(nameof(MaxVolume));
                _volumeType = value;
                RaisePropertyChanged(nameof(VolumeType));
                RaisePropertyChanged(nameof(MinVolume));
                RaisePropertyChanged(nameof(MaxVolume));
                RaisePropertyChanged(nameof(VolumeTypeWithUnit));
                EndLoadData();
            }
        }

        public string VolumeTypeWithUnit => VolumeType?.VolumeWithUnit ?? string.Empty;

        public TipSpacingType TipSpacingType
        {
            get => _tipSpacingType;
            set => Set(ref _tipSpacingType, value, nameof(TipSpacingType));
        }

        public CustomProgramGeneration Generation
        {
            get => _generation;
            set => Set(ref _generation, value, nameof(Generation));
        }

        /// <summary>
        /// The generation's number, as the library's program list shows it.
        /// </summary>
        public string GenerationString => ((int)Generation).ToString();

        public CustomProgramMode Mode
        {
            get => _mode;
            set => Set(ref _mode, value, nameof(Mode));
        }

        public CustomProgramAssistVersion AssistVersion
        {
            get => _assistVersion;
            set => Set(ref _assistVersion, value, nameof(AssistVersion));
        }

        public PipetteId PipetteId
        {
            get => _pipetteId;
            set => Set(ref _pipetteId, value, nameof(PipetteId));
        }

        public bool IsAssistCustomProgram
        {
            get => _isAssistCustomProgram;
            set => Set(ref _isAssistCustomProgram, value, nameof(IsAssistCustomProgram));
        }

        /// <summary>
        /// An extended-volume program may use the volume type's extended range.
        /// </summary>
        public bool ExtendedVolume
        {
            get => _extendedVolume;
            set
            {
                if (_extendedVolume == value) return;
                RaisePropertyChanging(nameof(MinVolume));
                RaisePropertyChanging(nameof(MaxVolume));
                Set(ref _extendedVolume, value, nameof(ExtendedVolume));
                RaisePropertyChanged(nameof(MinVolume));
                RaisePropertyChanged(nameof(MaxVolume));
            }
        }

        public decimal MinVolume => VolumeType == null ? 0m : ExtendedVolume ? VolumeType.ExtendedMin : VolumeType.Min;

        public decimal MaxVolume => VolumeType == null ? 0m : ExtendedVolume ? VolumeType.ExtendedMax : VolumeType.Max;

        public SynchronizedSortableBindingList<CustomProgramStep> Steps { get; private set; }

        /// <summary>
        /// The errors of all steps, in step order, from the last validation.
        /// </summary>
        public List<StepErrorType> Errors { get; private set; }

        /// <summary>
        /// One line per error: step number, action and error, e.g. "2 Dispense: VolumeUnderload".
        /// </summary>
        public string ErrorsList()
        {
            var text = new StringBuilder();
            for (var i = 0; i < Steps.Count; i++)
            {
                foreach (var error in Steps[i].ErrorList)
                {
                    text.AppendLine($"{i + 1} {Steps[i].ActionId}: {error}");
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// Between BeginLoadData and EndLoadData the program is not validated; EndLoadData
        /// validates it once. The calls may nest.
        /// </summary>
        public void BeginLoadData()
        {
            _loadingData++;
        }

        public void EndLoadData()
        {
            if (_loadingData > 0) _loadingData--;
            Validate();
        }

        /// <summary>
        /// A deep copy with its own steps and no database ids; the original is left as it is. The
        /// copy shares the owner and the volume and tip spacing types, but is not in the owner's
        /// programs.
        /// </summary>
        public CustomProgram Copy()
        {
            var copy = new CustomProgram
            {
                Name = Name,
                SortId = SortId,
                Owner = Owner,
                VolumeType = VolumeType,
                TipSpacingType = TipSpacingType,
                Generation = Generation,
                Mode = Mode,
                AssistVersion = AssistVersion,
                PipetteId = PipetteId,
                IsAssistCustomProgram = IsAssistCustomProgram,
                ExtendedVolume = ExtendedVolume,
                Description = Description,
                LastChangedDate = LastChangedDate,
            };
            copy.BeginLoadData();
            foreach (var step in Steps)
            {
                copy.Steps.Add(step.Copy());
            }
            copy.EndLoadData();
            return copy;
        }

        public override string ToString() => Name;

        private void OnStepsListChanging(object sender, ListChangingEventArgs<CustomProgramStep> e)
        {
            if ((e.ListChangingType == ListChangingType.ItemAdding || e.ListChangingType == ListChangingType.ItemChanging) && e.Item != null)
            {
                e.Item.CustomProgram = this;
            }
        }

        /// <summary>
        /// Runs every step's validation in order with one ValidationData. Steps may correct their
        /// own values while validating; the changes this causes do not start another validation.
        /// </summary>
        private void Validate()
        {
            if (_loadingData > 0 || _validating) return;
            _validating = true;
            try
            {
                foreach (var step in Steps)
                {
                    step.ErrorList.Clear();
                }

                var validationData = new ValidationData();
                foreach (var step in Steps)
                {
                    step.Validate(validationData);
                }

                Errors.Clear();
                foreach (var step in Steps)
                {
                    Errors.AddRange(step.ErrorList);
                }
            }
            finally
            {
                _validating = false;
            }

            Validated?.Invoke(this, EventArgs.Empty);
        }

        private void Set<T>(ref T field, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return;
            RaisePropertyChanging(propertyName);
            field = value;
            RaisePropertyChanged(propertyName);
            Validate();
        }

        private void RaisePropertyChanging(string propertyName)
        {
            PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
        }

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
