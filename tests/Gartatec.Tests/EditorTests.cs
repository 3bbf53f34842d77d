using System.Linq;
using BusinessObject;
using BusinessObject.CustomProgram;
using BusinessObject.CustomProgram.Step;
using BusinessObject.CustomProgram.Step.Type;
using GARTATEC.View.CustomProgramEditorView;
using GARTATEC.View.LibraryCustomProgramView;
using GARTATEC.View.LibraryView;
using GARTATEC.View.Navigation.Library;
using LANGUAGE;
using Xunit;

namespace Gartatec.Tests
{
    public class EditorTests : IClassFixture<RunningProgram>
    {
        private readonly RunningProgram _program;
        private readonly LibraryElementCustomPrograms _library;

        public EditorTests(RunningProgram program)
        {
            _program = program;
            _library = program.OnUi(() => program.Controller.MainViewModel.Libraries.OfType<LibraryElementCustomPrograms>()
                .First(library => library.Library.SupportedPipetteId == PipetteId.Pipette));
            program.OnUi(_library.CloseCustomProgramEditor);
        }

        private LibraryCustomProgramViewModel List => (LibraryCustomProgramViewModel)Workspace.ChildViewModel;

        private LibraryViewModel Workspace => (LibraryViewModel)_library.WorkspaceViewModel;

        /// <summary>The pipette library's Add, then Edit on the new program.</summary>
        private CustomProgramEditorViewModel AddAndEdit()
        {
            List.AddCustomProgramCommand.Execute();
            return Edit();
        }

        private CustomProgramEditorViewModel Edit()
        {
            List.EditCustomProgramCommand.Execute();
            return (CustomProgramEditorViewModel)Workspace.ChildViewModel;
        }

        /// <summary>The editor's Add, then the step type picked in its step list.</summary>
        private static T Add<T>(CustomProgramEditorViewModel editor) where T : CustomProgramStep
        {
            editor.AddStepCommand.Execute();
            editor.AvailableSteps.Position = editor.AvailableSteps.Cast<CustomProgramStepWrapper>().ToList().FindIndex(wrapper => wrapper.Step is T);
            editor.ChangeStepComboboxCommand.Execute();
            return (T)editor.SelectedStep.Step;
        }

        [Fact]
        public void SaveStoresTheStepsInOrderWithTheirValues()
        {
            _program.OnUi(() =>
            {
                var editor = AddAndEdit();
                editor.CurrentCustomProgramName = "serial dil!";
                var aspirate = Add<CustomProgramStepAspirate>(editor);
                aspirate.Volume = 10m;
                aspirate.Speed = 5;
                Add<CustomProgramStepDispense>(editor).Volume = 4m;
                Add<CustomProgramStepPrompt>(editor).Line1 = "ADD SAMPLE";
                Add<CustomProgramStepDelay>(editor).Delay = 2.5m;
                var loop = Add<CustomProgramStepLoop>(editor);
                loop.LoopToStep = 2;
                loop.LoopCount = 3;
                Add<CustomProgramStepPurge>(editor);
                editor.SaveCommand.Execute();
                Assert.False(_library.IsEditorOpen);

                // Opened again, the editor reads the steps from the database.
                var steps = Edit().CustomProgram.Steps;
                Assert.Equal("SERIAL DIL", ((CustomProgram)_library.CustomPrograms.Current).Name);
                Assert.Equal("Aspirate Dispense Prompt Delay Loop Purge", string.Join(" ", steps.Select(step => step.ActionId)));
                Assert.Equal((10m, 5), (((CustomProgramStepAspirate)steps[0]).Volume, ((CustomProgramStepAspirate)steps[0]).Speed));
                Assert.Equal(4m, ((CustomProgramStepDispense)steps[1]).Volume);
                Assert.Equal("ADD SAMPLE", ((CustomProgramStepPrompt)steps[2]).Line1);
                Assert.Equal(2.5m, ((CustomProgramStepDelay)steps[3]).Delay);
                Assert.Equal((2, 3), (((CustomProgramStepLoop)steps[4]).LoopToStep, ((CustomProgramStepLoop)steps[4]).LoopCount));
                Assert.Empty(((CustomProgramEditorViewModel)Workspace.ChildViewModel).CustomProgram.Errors);
                ((CustomProgramEditorViewModel)Workspace.ChildViewModel).CancelCommand.Execute();
            });
        }

        [Fact]
        public void CheckListsAStepThatOverfillsTheTipAndTheStepShowsTheError()
        {
            var editor = _program.OnUi(() =>
            {
                var opened = AddAndEdit();
                Add<CustomProgramStepAspirate>(opened).Volume = 10m;
                Add<CustomProgramStepAspirate>(opened).Volume = 10m;
                return opened;
            });

            string box = _program.CloseMessageBox(() => editor.CheckCommand.Execute());

            _program.OnUi(() =>
            {
                var wrappers = editor.Steps.Cast<CustomProgramStepWrapper>().ToList();
                Assert.Equal("", wrappers[0].ErrorText);
                Assert.Equal(editor.LanguageManager[TEXT.TEXT_TotalVolumeExceedsMaximumVolume], wrappers[1].ErrorText);
                Assert.Contains($"2 {wrappers[1].ActionText}: {wrappers[1].ErrorText}", box);
                editor.CancelCommand.Execute();
            });
        }

        [Fact]
        public void CancelKeepsTheStoredProgramAsItWas()
        {
            _program.OnUi(() =>
            {
                var editor = AddAndEdit();
                editor.CurrentCustomProgramName = "KEEP";
                Add<CustomProgramStepAspirate>(editor).Volume = 10m;
                Add<CustomProgramStepDispense>(editor).Volume = 4m;
                editor.SaveCommand.Execute();
                var stored = (CustomProgram)_library.CustomPrograms.Current;

                editor = Edit();
                editor.CurrentCustomProgramName = "CHANGED";
                ((CustomProgramStepAspirate)editor.CustomProgram.Steps[0]).Volume = 2m;
                editor.RemoveStepCommand.Execute();
                editor.CancelCommand.Execute();

                Assert.False(_library.IsEditorOpen);
                Assert.Equal("KEEP", stored.Name);
                foreach (var steps in new[] { stored.Steps, Edit().CustomProgram.Steps })
                {
                    Assert.Equal("Aspirate Dispense", string.Join(" ", steps.Select(step => step.ActionId)));
                    Assert.Equal(10m, ((CustomProgramStepAspirate)steps[0]).Volume);
                }
                ((CustomProgramEditorViewModel)Workspace.ChildViewModel).CancelCommand.Execute();
            });
        }

        [Fact]
        public void CopyingAStepMakesAnIndependentStep()
        {
            _program.OnUi(() =>
            {
                var editor = AddAndEdit();
                Add<CustomProgramStepAspirate>(editor).Volume = 10m;
                var dispense = Add<CustomProgramStepDispense>(editor);
                dispense.Volume = 4m;
                dispense.Speed = 3;

                editor.CopyStepCommand.Execute();
                var copy = (CustomProgramStepDispense)editor.SelectedStep.Step;
                Assert.Equal(2, editor.Steps.Position);
                Assert.NotSame(dispense, copy);
                Assert.Equal((4m, 3), (copy.Volume, copy.Speed));

                copy.Volume = 6m;
                Assert.Equal(4m, dispense.Volume);
                editor.CancelCommand.Execute();
            });
        }
    }
}
