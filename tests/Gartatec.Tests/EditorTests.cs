/*
 * Drives the pipette library's custom program editor through its view-model commands inside a
 * program run by SettingsUpdateTests.Run, as a user's clicks would. The helpers fetch the library
 * workspace, open the editor through the library's Add or Edit command, and add a step by choosing
 * its type in the editor's step list. Each test then saves, checks, cancels or copies, and
 * compares what the editor shows with what the database holds when the editor is opened again.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BusinessObject;
using BusinessObject.CustomProgram;
using BusinessObject.CustomProgram.Step;
using BusinessObject.CustomProgram.Step.Type;
using GARTATEC.View.CustomProgramEditorView;
using GARTATEC.View.LibraryCustomProgramView;
using GARTATEC.View.LibraryView;
using GARTATEC.View.MainView;
using GARTATEC.View.Navigation.Library;
using LANGUAGE;
using Xunit;

namespace Gartatec.Tests
{
    /// <summary>
    /// The custom program editor as the pipette library's Add and Edit open it, in a program started
    /// on a new database (SettingsUpdateTests.Run).
    /// </summary>
    public class EditorTests
    {
        private static LibraryViewModel Workspace(MainViewModel main) => (LibraryViewModel)main.GetLibraryOf(PipetteId.Pipette).WorkspaceViewModel;

        private static CustomProgramEditorViewModel Edit(MainViewModel main)
        {
            ((LibraryCustomProgramViewModel)Workspace(main).ChildViewModel).EditCustomProgramCommand.Execute();
            // The workspace's child view model is replaced once Edit runs, so it is read again
            // here rather than kept from before the command.
            return (CustomProgramEditorViewModel)Workspace(main).ChildViewModel;
        }

        private static CustomProgramEditorViewModel AddAndEdit(MainViewModel main)
        {
            ((LibraryCustomProgramViewModel)Workspace(main).ChildViewModel).AddCustomProgramCommand.Execute();
            // Add alone does not return an editor; the editor is only taken from the workspace
            // once Edit has run.
            return Edit(main);
        }

        /// <summary>The editor's Add, then the step type picked in its step list.</summary>
        private static T Add<T>(CustomProgramEditorViewModel editor) where T : CustomProgramStep
        {
            editor.AddStepCommand.Execute();
            // FindIndex gives -1 when no offered step is a T. The position must be set before
            // ChangeStepComboboxCommand, which applies the pick to the step just added.
            editor.AvailableSteps.Position = editor.AvailableSteps.Cast<CustomProgramStepWrapper>().ToList().FindIndex(wrapper => wrapper.Step is T);
            editor.ChangeStepComboboxCommand.Execute();
            // This relies on the changed step being the selected one, so the caller can set its
            // values directly.
            return (T)editor.SelectedStep.Step;
        }

        [Fact]
        public void SaveStoresTheStepsInOrderWithTheirValues() => SettingsUpdateTests.Run(main =>
        {
            var editor = AddAndEdit(main);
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
            Assert.False(main.GetLibraryOf(PipetteId.Pipette).IsEditorOpen);

            // Opened again, the editor reads the steps from the database.
            var program = Edit(main).CustomProgram;
            var steps = program.Steps;
            // The typed "serial dil!" comes back as "SERIAL DIL", so saving upper-cases the name
            // and drops the "!".
            Assert.Equal("SERIAL DIL", program.Name);
            // Joining the ActionIds checks the step types and their order in one comparison.
            Assert.Equal("Aspirate Dispense Prompt Delay Loop Purge", string.Join(" ", steps.Select(step => step.ActionId)));
            Assert.Equal((10m, 5), (((CustomProgramStepAspirate)steps[0]).Volume, ((CustomProgramStepAspirate)steps[0]).Speed));
            Assert.Equal(4m, ((CustomProgramStepDispense)steps[1]).Volume);
            Assert.Equal("ADD SAMPLE", ((CustomProgramStepPrompt)steps[2]).Line1);
            Assert.Equal(2.5m, ((CustomProgramStepDelay)steps[3]).Delay);
            // The loop goes back to step 2 and runs 3 times, as set above.
            Assert.Equal((2, 3), (((CustomProgramStepLoop)steps[4]).LoopToStep, ((CustomProgramStepLoop)steps[4]).LoopCount));
            Assert.Empty(program.Errors);
        });

        [Fact]
        public void CheckListsAStepThatOverfillsTheTipAndTheStepShowsTheError() => SettingsUpdateTests.Run(main =>
        {
            var editor = AddAndEdit(main);
            Add<CustomProgramStepAspirate>(editor).Volume = 10m;
            // Two aspirates of 10 total 20. Only the second one is expected to fail, so the tip
            // holds at least 10 but less than 20.
            Add<CustomProgramStepAspirate>(editor).Volume = 10m;

            // Answering clicks OK on the box that Check shows and returns the box's text.
            string box = SettingsUpdateTests.Answering(DialogResult.OK, null, () => editor.CheckCommand.Execute());

            var wrappers = editor.Steps.Cast<CustomProgramStepWrapper>().ToList();
            Assert.Equal("", wrappers[0].ErrorText);
            Assert.Equal(editor.LanguageManager[TEXT.TEXT_TotalVolumeExceedsMaximumVolume], wrappers[1].ErrorText);
            // The box names each failing step by its number counted from 1, then its action and
            // its error.
            Assert.Contains($"2 {wrappers[1].ActionText}: {wrappers[1].ErrorText}", box);
        });

        [Fact]
        public void CancelKeepsTheStoredProgramAsItWas() => SettingsUpdateTests.Run(main =>
        {
            var editor = AddAndEdit(main);
            editor.CurrentCustomProgramName = "KEEP";
            Add<CustomProgramStepAspirate>(editor).Volume = 10m;
            Add<CustomProgramStepDispense>(editor).Volume = 4m;
            editor.SaveCommand.Execute();
            // This object is kept so the test can check that Cancel also leaves the program in
            // memory unchanged, not only the database.
            var stored = (CustomProgram)main.GetLibraryOf(PipetteId.Pipette).CustomPrograms.Current;

            editor = Edit(main);
            editor.CurrentCustomProgramName = "CHANGED";
            ((CustomProgramStepAspirate)editor.CustomProgram.Steps[0]).Volume = 2m;
            editor.RemoveStepCommand.Execute();
            editor.CancelCommand.Execute();

            Assert.False(main.GetLibraryOf(PipetteId.Pipette).IsEditorOpen);
            Assert.Equal("KEEP", stored.Name);
            // The first set is the object kept before editing; the second is read again from the
            // database by a new Edit.
            foreach (var steps in new[] { stored.Steps, Edit(main).CustomProgram.Steps })
            {
                Assert.Equal("Aspirate Dispense", string.Join(" ", steps.Select(step => step.ActionId)));
                Assert.Equal(10m, ((CustomProgramStepAspirate)steps[0]).Volume);
            }
        });

        [Fact]
        public void CopyingAStepMakesAnIndependentStep() => SettingsUpdateTests.Run(main =>
        {
            var editor = AddAndEdit(main);
            Add<CustomProgramStepAspirate>(editor).Volume = 10m;
            var dispense = Add<CustomProgramStepDispense>(editor);
            dispense.Volume = 4m;
            dispense.Speed = 3;

            editor.CopyStepCommand.Execute();
            var copy = (CustomProgramStepDispense)editor.SelectedStep.Step;
            // The copy is inserted right after the selected dispense, at index 2, and becomes the
            // selected step.
            Assert.Equal(2, editor.Steps.Position);
            Assert.NotSame(dispense, copy);
            Assert.Equal((4m, 3), (copy.Volume, copy.Speed));

            copy.Volume = 6m;
            // The original keeps 4 after the copy is set to 6, so the two steps share no state.
            Assert.Equal(4m, dispense.Volume);
        });
    }
}
