/*
 * View model that links a tip-align step to a set of checkable toggle commands and the localized
 * labels for its editor control. Each command is created on first access, with its Checked flag
 * taken from the step's current value. Running a position command or a column-detent command
 * writes the commands' Checked flags back into the step. The step's PropertyChanged events then
 * set the flags again from the step's values, so the two sides match after a change from either
 * direction.
 */
using System;
using System.Windows;
using BusinessObject.CustomProgram.Step.Type;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.ComponentModel;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.TipAlign
{
  public class CustomProgramStepTipAlignControlViewModel : CustomProgramStepViewModel
  {
    /// <summary>
    /// Label texts are only filled by SetLanguage, so they stay null until it has been called.
    /// </summary>
    private string _positionAText;
    private string _positionBText;
    private string _columnDetentText;
    private string _alignmentStrengthText;

    /// <summary>
    /// Each command field stays null until its property getter runs for the first time, which then
    /// creates the command and subscribes it.
    /// </summary>
    private Command _switchPositionAOnCommand;
    private Command _switchPositionAOffCommand;
    private Command _switchPositionBOnCommand;
    private Command _switchPositionBOffCommand;
    private Command _switchColumnDetentACommand;
    private Command _switchColumnDetentBCommand;
    private Command _switchColumnDetentOffCommand;

    /// <summary>
    /// Cached editor control, created on first read of View.
    /// </summary>
    private System.Windows.Forms.Control _view;

    /// <summary>
    /// Only the constructor assigns this, so the subscription below and the removal in the
    /// finalizer act on the same step instance.
    /// </summary>
    public BusinessObject.CustomProgram.Step.Type.CustomProgramStepTipAlign Step { get; private set; }

    public CustomProgramStepTipAlignControlViewModel(CustomProgramStepWrapper wrapper, BusinessObject.CustomProgram.Step.Type.CustomProgramStepTipAlign step) : base(wrapper)
    {
      Step = step;
      // Keeps the commands' Checked flags in step with changes made to the step from elsewhere.
      Step.PropertyChanged += OnCustomProgramStepPropertyChanged;
    }

    ~CustomProgramStepTipAlignControlViewModel()
    {
      // Detaches the handler added in the constructor from the same step.
      Step.PropertyChanged -= OnCustomProgramStepPropertyChanged;
    }

    public string PositionAText { get => _positionAText; set => this.Set(ref _positionAText, value); }
    public string PositionBText { get => _positionBText; set => this.Set(ref _positionBText, value); }
    public string ColumnDetentText { get => _columnDetentText; set => this.Set(ref _columnDetentText, value); }
    public string AlignmentStrengthText { get => _alignmentStrengthText; set => this.Set(ref _alignmentStrengthText, value); }

    /// <summary>
    /// Reading the command properties here creates any command that has not been accessed yet. A
    /// change on the step can therefore build commands before the view asks for them.
    /// </summary>
    private void OnCustomProgramStepPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Names are compared with nameof, so changes to any other step property leave every flag as
      // it is.
      if (e.PropertyName == nameof(Step.PositionA))
      {
        SwitchPositionAOnCommand.Checked = Step.PositionA;
        SwitchPositionAOffCommand.Checked = !Step.PositionA;
      }

      if (e.PropertyName == nameof(Step.PositionB))
      {
        SwitchPositionBOnCommand.Checked = Step.PositionB;
        SwitchPositionBOffCommand.Checked = !Step.PositionB;
      }

      if (e.PropertyName == nameof(Step.ColumnDetent))
      {
        // For a detent of A, B or Off, exactly one of the three flags ends up true.
        SwitchColumnDetentACommand.Checked = Step.ColumnDetent == ColumnDetent.A;
        SwitchColumnDetentBCommand.Checked = Step.ColumnDetent == ColumnDetent.B;
        SwitchColumnDetentOffCommand.Checked = Step.ColumnDetent == ColumnDetent.Off;
      }
    }

    #region property positionAOn / positionAOff

    public Command SwitchPositionAOnCommand

    {
      get
      {
        if (_switchPositionAOnCommand == null)
        {
          // The Checked flag is seeded from the step once, when the command is created. After
          // that, only the step change handler keeps it current.
          _switchPositionAOnCommand = new Command { Checked = Step.PositionA };
          _switchPositionAOnCommand.Executed += OnSwitchPositionCommandExecuted;

        }
        return _switchPositionAOnCommand;
      }
    }

    public Command SwitchPositionAOffCommand

    {
      get
      {
        if (_switchPositionAOffCommand == null)
        {
          // The Off command holds the negation of PositionA.
          _switchPositionAOffCommand = new Command { Checked = !Step.PositionA };
          _switchPositionAOffCommand.Executed += OnSwitchPositionCommandExecuted;

        }
        return _switchPositionAOffCommand;
      }
    }

    public Command SwitchPositionBOnCommand

    {
      get
      {
        if (_switchPositionBOnCommand == null)
        {
          _switchPositionBOnCommand = new Command { Checked = Step.PositionB };
          _switchPositionBOnCommand.Executed += OnSwitchPositionCommandExecuted;
        }
        return _switchPositionBOnCommand;
      }
    }

    public Command SwitchPositionBOffCommand

    {
      get
      {
        if (_switchPositionBOffCommand == null)
        {
          _switchPositionBOffCommand = new Command { Checked = !Step.PositionB };
          _switchPositionBOffCommand.Executed += OnSwitchPositionCommandExecuted;

        }

        return _switchPositionBOffCommand;
      }
    }

    /// <summary>
    /// Both positions are read only from the On commands. Running an Off command writes the step
    /// from whatever the On commands hold at that moment, and the step's change events then set the
    /// Off flags to the negated values.
    /// </summary>
    private void OnSwitchPositionCommandExecuted(object sender, EventArgs e)
    {
      Step.PositionA = SwitchPositionAOnCommand.Checked;
      Step.PositionB = SwitchPositionBOnCommand.Checked;
    }

    #endregion

    #region property columnDetent 

    public Command SwitchColumnDetentACommand

    {
      get
      {
        if (_switchColumnDetentACommand == null)
        {
          _switchColumnDetentACommand = new Command { Checked = Step.ColumnDetent == ColumnDetent.A };
          _switchColumnDetentACommand.Executed += OnSwitchColumnDetentCommandExecuted;
        }
        return _switchColumnDetentACommand;
      }
    }

    public Command SwitchColumnDetentBCommand

    {
      get
      {
        if (_switchColumnDetentBCommand == null)
        {
          _switchColumnDetentBCommand = new Command { Checked = Step.ColumnDetent == ColumnDetent.B };
          _switchColumnDetentBCommand.Executed += OnSwitchColumnDetentCommandExecuted;
        }
        return _switchColumnDetentBCommand;
      }
    }

    public Command SwitchColumnDetentOffCommand

    {
      get
      {
        if (_switchColumnDetentOffCommand == null)
        {
          _switchColumnDetentOffCommand = new Command { Checked = Step.ColumnDetent == ColumnDetent.Off };
          _switchColumnDetentOffCommand.Executed += OnSwitchColumnDetentCommandExecuted;

        }

        return _switchColumnDetentOffCommand;
      }
    }

    /// <summary>
    /// The first checked command in the order A, B, Off decides the detent. For example, if A and B
    /// are both checked, the result is A. If none is checked, ColumnDetent is left unchanged.
    /// </summary>
    private void OnSwitchColumnDetentCommandExecuted(object sender, EventArgs e)
    {
      if (SwitchColumnDetentACommand.Checked) Step.ColumnDetent = ColumnDetent.A;
      else if (SwitchColumnDetentBCommand.Checked) Step.ColumnDetent = ColumnDetent.B;
      else if (SwitchColumnDetentOffCommand.Checked) Step.ColumnDetent = ColumnDetent.Off;

    }

    #endregion

    public override System.Windows.Forms.Control View

    {
      get
      {
        if (_view == null)
        {
          // Built only once, and given this view model as its data source.
          _view = new CustomProgramStepTipAlign2StrengthsControl(this);
        }

        return _view;
      }
    }


    public override void SetLanguage(LocalizationManager languageManager)
    {
      PositionAText = languageManager[LANGUAGE.TEXT.TEXT_PositionA];

      PositionBText = languageManager[LANGUAGE.TEXT.TEXT_PositionB];
      ColumnDetentText = languageManager[LANGUAGE.TEXT.TEXT_ColumnDetents];
      AlignmentStrengthText = languageManager[LANGUAGE.TEXT.TEXT_AlignmentStrength];

      // Hint is not declared here and is set alongside the label texts on each call.
      Hint = languageManager[LANGUAGE.TEXT.TEXT_PositioningAidToAlignThePipettingHeadToA96384WellGridOrToAlignByColumn];
    }

  }
}
