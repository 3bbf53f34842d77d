/*
 * Presents a single custom program step as a list row, turning its position, action id, summary
 * and validation errors into display text. Three static tables drive the row: step runtime type to
 * editor view model factory, action id to action label, and error type to error message. Texts are
 * resolved per read through the language manager of the application controller. The row listens to
 * the wrapped step's change events so its summary stays current. It builds the editor view model
 * only when first asked, and drops it whenever a new step is assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BusinessObject.CustomProgram.Step;
using BusinessObject.CustomProgram.Step.Type;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Beep;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.BlowIn;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.BlowOut;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Call;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Delay;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Dispense;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.DispenseNBO;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Empty;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Loop;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Mix;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.MoveAbsolute;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.MoveX;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.MoveZ;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.PipettingHeight;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Prompt;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Purge;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.SetZHeight;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Spacing;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Timer;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.TipAlign;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.TipAlign2Strengths;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.TipChange;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.TipEject;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.TipLoad;
using GARTATEC.View.Navigation;
using LANGUAGE;
using UTILS;

namespace GARTATEC.View.CustomProgramEditorView
{
    /// <summary>
    /// One row of the editor's step list: the step, its number, action, summary and error texts,
    /// and the view model of the panel that edits it (created on first use). Replacing Step with a
    /// step of another type raises "Step", which CustomProgramStepWrapperCollection writes back into
    /// the program at the same place.
    /// </summary>
    public class CustomProgramStepWrapper : BindableBase
    {
        /// <summary>
        /// The step types that have an editor panel, each with the view model that edits it; an
        /// aspirate step is edited on the dispense panel. A step of another type (MoveY, Custom,
        /// Sge*) is listed, but has no panel.
        /// </summary>
        private static readonly Dictionary<Type, Func<CustomProgramStepWrapper, CustomProgramStep, CustomProgramStepViewModel>> ViewModels = new()
        {
            { typeof(CustomProgramStepEmpty), (w, s) => new CustomProgramStepEmptyControlViewModel(w, (CustomProgramStepEmpty)s) },
            { typeof(CustomProgramStepAspirate), (w, s) => new CustomProgramStepDispenseControlViewModel(w, (CustomProgramStepAspirate)s) },
            { typeof(CustomProgramStepDispense), (w, s) => new CustomProgramStepDispenseControlViewModel(w, (CustomProgramStepDispense)s) },
            { typeof(CustomProgramStepDispenseNBO), (w, s) => new CustomProgramStepDispenseNBOControlViewModel(w, (CustomProgramStepDispenseNBO)s) },
            { typeof(CustomProgramStepMix), (w, s) => new CustomProgramStepMixControlViewModel(w, (CustomProgramStepMix)s) },
            { typeof(CustomProgramStepMixNBO), (w, s) => new CustomProgramStepMixNBOControlViewModel(w, (CustomProgramStepMixNBO)s) },
            { typeof(CustomProgramStepPurge), (w, s) => new CustomProgramStepPurgeControlViewModel(w, (CustomProgramStepPurge)s) },
            { typeof(CustomProgramStepSpacing), (w, s) => new CustomProgramStepSpacingControlViewModel(w, (CustomProgramStepSpacing)s) },
            { typeof(CustomProgramStepPrompt), (w, s) => new CustomProgramStepPromptControlViewModel(w, (CustomProgramStepPrompt)s) },
            { typeof(CustomProgramStepMoveAbsolute), (w, s) => new CustomProgramStepMoveAbsoluteControlViewModel(w, (CustomProgramStepMoveAbsolute)s) },
            { typeof(CustomProgramStepMoveX), (w, s) => new CustomProgramStepMoveXControlViewModel(w, (CustomProgramStepMoveX)s) },
            { typeof(CustomProgramStepMoveZ), (w, s) => new CustomProgramStepMoveZControlViewModel(w, (CustomProgramStepMoveZ)s) },
            { typeof(CustomProgramStepBlowOut), (w, s) => new CustomProgramStepBlowOutControlViewModel(w, (CustomProgramStepBlowOut)s) },
            { typeof(CustomProgramStepBlowIn), (w, s) => new CustomProgramStepBlowInControlViewModel(w, (CustomProgramStepBlowIn)s) },
            { typeof(CustomProgramStepDelay), (w, s) => new CustomProgramStepDelayControlViewModel(w, (CustomProgramStepDelay)s) },
            { typeof(CustomProgramStepSetZHeight), (w, s) => new CustomProgramStepSetZHeightControlViewModel(w, (CustomProgramStepSetZHeight)s) },
            { typeof(CustomProgramStepTipAlign), (w, s) => new CustomProgramStepTipAlignControlViewModel(w, (CustomProgramStepTipAlign)s) },
            { typeof(CustomProgramStepLoop), (w, s) => new CustomProgramStepLoopControlViewModel(w, (CustomProgramStepLoop)s) },
            { typeof(CustomProgramStepTipChange), (w, s) => new CustomProgramStepTipChangeControlViewModel(w, (CustomProgramStepTipChange)s) },
            { typeof(CustomProgramStepTipAlign2Strengths), (w, s) => new CustomProgramStepTipAlign2StrengthsControlViewModel(w, (CustomProgramStepTipAlign2Strengths)s) },
            { typeof(CustomProgramStepCall), (w, s) => new CustomProgramStepCallControlViewModel(w, (CustomProgramStepCall)s) },
            { typeof(CustomProgramStepTipLoad), (w, s) => new CustomProgramStepTipLoadControlViewModel(w, (CustomProgramStepTipLoad)s) },
            { typeof(CustomProgramStepTipEject), (w, s) => new CustomProgramStepTipEjectControlViewModel(w, (CustomProgramStepTipEject)s) },
            { typeof(CustomProgramStepBeep), (w, s) => new CustomProgramStepBeepControlViewModel(w, (CustomProgramStepBeep)s) },
            { typeof(CustomProgramStepTimer), (w, s) => new CustomProgramStepTimerControlViewModel(w, (CustomProgramStepTimer)s) },
            { typeof(CustomProgramStepPipettingHeight), (w, s) => new CustomProgramStepPipettingHeightControlViewModel(w, (CustomProgramStepPipettingHeight)s) },
        };

        /// <summary>
        /// Label resolved for each action id; TipAlign2Strengths shares the TipAlign label, so both
        /// show the same action name. An action id missing from this table is shown by its enum
        /// name instead, as ActionText falls back to ActionId.ToString().
        /// </summary>
        private static readonly Dictionary<ActionId, TEXT> ActionTexts = new()
        {
            { ActionId.None, TEXT.TEXT_SelectAction }, { ActionId.Aspirate, TEXT.TEXT_Aspirate },
            { ActionId.Dispense, TEXT.TEXT_Dispense }, { ActionId.Mix, TEXT.TEXT_Mix }, { ActionId.Purge, TEXT.TEXT_Purge },
            { ActionId.Spacing, TEXT.TEXT_TipSpacing }, { ActionId.Prompt, TEXT.TEXT_Prompt },
            { ActionId.MoveAbsolute, TEXT.TEXT_MoveXZ }, { ActionId.MoveX, TEXT.TEXT_MoveX }, { ActionId.MoveZ, TEXT.TEXT_MoveZ },
            { ActionId.BlowOut, TEXT.TEXT_BlowOut }, { ActionId.BlowIn, TEXT.TEXT_BlowIn }, { ActionId.Delay, TEXT.TEXT_Delay },
            { ActionId.SetZHeight, TEXT.TEXT_SetZHeight }, { ActionId.TipAlign, TEXT.TEXT_TipAlign },
            { ActionId.TipAlign2Strengths, TEXT.TEXT_TipAlign }, { ActionId.Loop, TEXT.TEXT_Loop },
            { ActionId.TipChange, TEXT.TEXT_TipChange }, { ActionId.Call, TEXT.TEXT_Call }, { ActionId.TipLoad, TEXT.TEXT_TipLoad },
            { ActionId.TipEject, TEXT.TEXT_TipEject }, { ActionId.MoveY, TEXT.TEXT_MoveY },
            { ActionId.DispenseNBO, TEXT.TEXT_DispenseNBO }, { ActionId.MixNBO, TEXT.TEXT_MixNBO }, { ActionId.Beep, TEXT.TEXT_Beep },
            { ActionId.Timer, TEXT.TEXT_Timer }, { ActionId.PipettingHeight, TEXT.TEXT_PipettingHeigth },
        };

        /// <summary>
        /// Message resolved for each validation error; the over- and underload cases for X share
        /// one message, and so do those for Z. An error type absent here is shown as the generic
        /// value-out-of-range text, and an empty error list gives an empty ErrorText.
        /// </summary>
        private static readonly Dictionary<StepErrorType, TEXT> ErrorTexts = new()
        {
            { StepErrorType.VolumeOverload, TEXT.TEXT_TotalVolumeExceedsMaximumVolume },
            { StepErrorType.VolumeUnderload, TEXT.TEXT_InsufficientVolumeInTheTipToDispenseTheSpecifiedVolume },
            { StepErrorType.PromptOverload, TEXT.TEXT_TooManyPromptSteps },
            { StepErrorType.XPositionOverload, TEXT.TEXT_CalculatedXPositionOutOfRange },
            { StepErrorType.XPositionUnderload, TEXT.TEXT_CalculatedXPositionOutOfRange },
            { StepErrorType.ZPositionOverload, TEXT.TEXT_ZPositionOutOfRange },
            { StepErrorType.ZPositionUnderload, TEXT.TEXT_ZPositionOutOfRange },
            { StepErrorType.NestedLoop, TEXT.TEXT_LoopInsideALoopNotPossible },
            { StepErrorType.TooManyLoops, TEXT.TEXT_TooManyLoopLevels },
            { StepErrorType.WrongFirstStep, TEXT.TEXT_FirstStepHasToBeMoveXZ },
            { StepErrorType.BlowOutWithVolume, TEXT.TEXT_BlowOutTipChangeCanOnlyBePerformedWithEmptyTip },
            { StepErrorType.BlowOutWithoutBlowIn, TEXT.TEXT_BlowOutWithoutBlowInNotPossible },
            { StepErrorType.BlowInWithoutBlowOut, TEXT.TEXT_BlowInWithoutBlowOutNotPossible },
            { StepErrorType.InvalidStepBetweenBlowOutAndBlowIn, TEXT.TEXT_DeniedStepBetweenBlowOutAndBlowIn },
            { StepErrorType.NextStepShouldBeMoveAbsolute, TEXT.TEXT_NextStepHasToBeMoveXZ },
            { StepErrorType.ChooseFirstStepBeforeLoopIt, TEXT.TEXT_CantLoopStepWithNoAction },
            { StepErrorType.SubProgramNotExistent, TEXT.TEXT_SubprogramInexistent },
            { StepErrorType.SubProgramHasErrors, TEXT.TEXT_SubprogramHasAtLeastOneError },
            { StepErrorType.SubProgramShouldNotHaveCalls, TEXT.TEXT_SubprogrammShouldNotHaveAnyCallSteps },
            { StepErrorType.ProgramTooComplexToCheck, TEXT.TEXT_CustomprogramTooComplexCheckingAbborded },
            { StepErrorType.TooMuchCallSteps, TEXT.TEXT_TooManyCallSteps },
            { StepErrorType.TipAlreadyLoaded, TEXT.TEXT_TipAlreadyLoadedEjectBeforLoad },
            { StepErrorType.TooMuchSteps, TEXT.TEXT_TooMuchSteps },
            { StepErrorType.LiquidHandlingOperationWithNoTipsLoaded, TEXT.TEXT_NoTipsLoaded },
        };

        /// <summary>
        /// Supplies the LanguageManager that ActionText and ErrorText look their texts up in on
        /// every read, so the shown language follows the manager at read time.
        /// </summary>
        private readonly ApplicationController _context;
        /// <summary>
        /// The wrapped step; written only through the Step setter so the change subscription always
        /// follows it.
        /// </summary>
        private CustomProgramStep _step;
        /// <summary>
        /// Cached editor view model for the current step; null until ViewModel is first read and
        /// reset whenever Step is replaced.
        /// </summary>
        private CustomProgramStepViewModel _viewModel;

        /// <summary>
        /// The step is assigned through the Step property, not the field, so the row subscribes to
        /// its changes from the start.
        /// </summary>
        public CustomProgramStepWrapper(ApplicationController context, ICustomProgramEditorProvider owner, CustomProgramStep step)
        {
            _context = context;
            Owner = owner;
            Step = step;
        }

        /// <summary>
        /// The step types that have an editor panel.
        /// </summary>
        public static IEnumerable<Type> EditableStepTypes => ViewModels.Keys;

        /// <summary>
        /// The element whose program is edited; position steps follow its device.
        /// </summary>
        public ICustomProgramEditorProvider Owner { get; }

        /// <summary>
        /// Replacing the step keeps the row and its Owner but rebinds everything else to the new
        /// step.
        /// </summary>
        public CustomProgramStep Step
        {
            get { return _step; }
            set
            {
                // Unsubscribes the previous step so its later changes no longer announce this
                // row's Summary, and the old step's event no longer keeps this row reachable;
                // skipped on the first assignment from the constructor, when no step is held yet.
                if (_step != null)
                    _step.PropertyChanged -= OnStepPropertyChanged;
                _step = value;
                // Clears the cached panel so the next ViewModel read builds one for the new step's
                // runtime type; a step of another type needs a different view model class, and the
                // old one would still edit the replaced step.
                _viewModel = null;
                _step.PropertyChanged += OnStepPropertyChanged;
                // Only the property itself is announced here; Number, ActionText and ErrorText
                // have no backing fields and are computed from Step on each read.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// One-based position in the owning program, recomputed on every read: a step at index 2
        /// gives 3. A step without a program gives -1 + 1 = 0, and so does a step its program's
        /// list does not contain, as IndexOf returns -1.
        /// </summary>
        public int Number => (Step.CustomProgram?.Steps.IndexOf(Step) ?? -1) + 1;

        /// <summary>
        /// For example, a step with ActionId.None reads as the localized "select action" text,
        /// prompting the user to choose an action.
        /// </summary>
        public string ActionText => ActionTexts.TryGetValue(Step.ActionId, out var text) ? _context.LanguageManager[text] : Step.ActionId.ToString();

        /// <summary>
        /// Forwarded from the step; OnStepPropertyChanged announces this property whenever the step
        /// reports a change.
        /// </summary>
        public string Summary => Step.Summary;

        /// <summary>
        /// The errors of the last validation, one text per line.
        /// </summary>
        public string ErrorText => string.Join(Environment.NewLine, Step.ErrorList.Select(error =>
            ErrorTexts.TryGetValue(error, out var text) ? _context.LanguageManager[text] : _context.LanguageManager[TEXT.TEXT_ERROR_ValueOutOfRange]));

        /// <summary>
        /// The view model of the panel that edits the step; null for a step type without a panel.
        /// </summary>
        public CustomProgramStepViewModel ViewModel
        {
            get
            {
                // Looks up the exact runtime type, so a step whose type is not a key gets no
                // panel; in that case the cache stays null and the lookup is repeated on every
                // read. The factory receives this row, so the panel can reach Owner and the step
                // through it.
                if (_viewModel == null && ViewModels.TryGetValue(Step.GetType(), out var create))
                    _viewModel = create(this, Step);
                // Repeated reads return the same instance until Step is replaced.
                return _viewModel;
            }
        }

        /// <summary>
        /// Whichever step property changed, this only re-announces Summary, so an edit made on the
        /// step's panel refreshes the row's summary text. The sender and property name are not
        /// looked at.
        /// </summary>
        private void OnStepPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(nameof(Summary));
        }
    }
}
