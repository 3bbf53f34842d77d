/*
 * Backs the call step's editor: it keeps the call step, offers the programs that step may call,
 * and writes the chosen program's name and name length back into the step when the selection
 * command runs. The list is built once, on first read of AvailableCustomPrograms, from the owner's
 * programs filtered by name, volume, assist flag and whether they contain call steps. The view is
 * created lazily with this object as its data context, and the control reads the list, prompt text
 * and command from here. SetLanguage supplies the label, hint and prompt texts.
 */
using BusinessObject.CustomProgram.Step.Type;
using BusinessObject.HelperClasses;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using System;
using System.Windows.Forms;

using static LANGUAGE.TEXT;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Call
{
    internal class CustomProgramStepCallControlViewModel : CustomProgramStepViewModel
    {
        private CustomProgramCollection _availableCustomPrograms;

        private string _callProgramName;
        public CustomProgramStepCall Step { get; private set; }

        #region Constructor

        public CustomProgramStepCallControlViewModel(CustomProgramStepWrapper wrapper, CustomProgramStepCall step) : base(wrapper)
        {
            Step = step;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Collects the owner's programs that differ in name from the program holding this step,
        /// share its volume and assist flag, and contain no call step, so none of the selectable
        /// programs has a call of its own.
        /// </summary>
        private CustomProgramCollection GetCompatibleCstProgs()
        {
            // Without a containing program or owner there is nothing to filter, so an empty
            // collection with no owner is returned rather than null.
            if (Step?.CustomProgram?.Owner == null)
            {
                return new CustomProgramCollection((BusinessObject.CustomProgramOwner)null);
            }

            var programs = new CustomProgramCollection(Step?.CustomProgram?.Owner);

            for (int i = 0; i < Step.CustomProgram.Owner.CustomPrograms.Count; i++)
            {
                BusinessObject.CustomProgram.CustomProgram prog = Step.CustomProgram.Owner.CustomPrograms[i].Copy();

                // Example: with A as the current program, B matching A's volume and assist flag
                // with no call step, and C matching but containing a call step, only B is added.
                if (prog.Name != Step.CustomProgram.Name
                    && prog.VolumeType.Volume == Step.CustomProgram.VolumeType.Volume
                    && prog.IsAssistCustomProgram == Step.CustomProgram.IsAssistCustomProgram)
                {
                    bool isCallAllowed = true;

                    // A single call step disqualifies the program, so the loop stops at the first
                    // one it finds.
                    foreach (BusinessObject.CustomProgram.Step.CustomProgramStep item in prog.Steps)
                    {
                        if (item.ActionId == BusinessObject.CustomProgram.Step.ActionId.Call)
                        {
                            isCallAllowed = false;

                            break;
                        }
                    }

                    if (isCallAllowed)
                    {
                        programs.Add(prog);
                    }
                }
            }

            return programs;
        }

        #endregion

        #region [Property] AvailableCustomPrograms

        /// <summary>
        /// Built on first read and cached, so later changes to the owner's programs do not show up
        /// in this list.
        /// </summary>
        public CustomProgramCollection AvailableCustomPrograms => _availableCustomPrograms ?? (_availableCustomPrograms = GetCompatibleCstProgs());

        #endregion

        #region [Property] CallProgramName

        public string CallProgramName
        {
            get => _callProgramName;
            set => Set(ref _callProgramName, value);
        }

        #endregion

        #region [Property] StepName

        private string _stepName;
        public string StepName
        {
            get => _stepName;
            set => Set(ref _stepName, value);
        }

        #endregion

        #region [Property] DefaultText

        private string _defaultText;
        public string DefaultText
        {
            get => _defaultText;
            set => Set(ref _defaultText, value);
        }

        #endregion

        #region [Property] SubProgChangedCommand

        private Command _subProgChangedCommand;
        public Command SubProgChangedCommand
        {
            get
            {
                // The command and its handler subscription are created together, only once, so the
                // handler is attached a single time however often the property is read.
                if (_subProgChangedCommand == null)
                {
                    _subProgChangedCommand = new Command();
                    _subProgChangedCommand.Executed += OnSubProgChangedCommandExecuted;
                }
                return _subProgChangedCommand;
            }
        }

        /// <summary>
        /// Stores the selected program's name and its length in the step. For example, choosing a
        /// program named "Rinse" stores "Rinse" and 5, and these are the two values the control
        /// checks when it preselects an entry.
        /// </summary>
        public void OnSubProgChangedCommandExecuted(object sender, EventArgs e)
        {
            ComboBoxEx cbo = (ComboBoxEx)sender;
            if (cbo != null)
            {
                BusinessObject.CustomProgram.CustomProgram subProgram = (BusinessObject.CustomProgram.CustomProgram)cbo.SelectedValue;

                Step.NameSubProgram = subProgram.Name;
                Step.StringSize = subProgram.Name.Length;
            }
        }

        #endregion

        #region [Property] View

        private Control _view;
        /// <summary>
        /// The control receives this object as its data context and is built only once.
        /// </summary>
        public override Control View => _view ?? (_view = new CustomProgramStepCallControl(this));

        #endregion

        /// <summary>
        /// The control copies DefaultText only once, when it is built, so the prompt reaches the
        /// combo box only if this runs before View is first read; StepName is data-bound and
        /// follows later changes.
        /// </summary>
        public override void SetLanguage(LocalizationManager languageManager)
        {
            StepName = languageManager[TEXT_Call];

            Hint = languageManager[TEXT_JumpIntoASubprogram];
            DefaultText = languageManager[TEXT_SelectSubprogram];
        }
    }
}
