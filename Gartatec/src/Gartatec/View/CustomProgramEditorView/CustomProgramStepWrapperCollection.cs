/*
 * Mirrors a custom program's step list as a bindable list of wrappers, one per step, in the same
 * order. Changes flow both ways. Additions, deletions and moves in the program's Steps are
 * replayed on the wrapper list. When a wrapper reports that its Step property changed, that step
 * is written back into the program at the same index. The _stepExchange flag stops the program's
 * own change events from that write-back being replayed onto the wrappers.
 */
using System.ComponentModel;
using BusinessObject.CustomProgram;
using BusinessObject.CustomProgram.Step;
using BusinessObject.HelperClasses;

namespace GARTATEC.View.CustomProgramEditorView
{
    public class CustomProgramStepWrapperCollection : SortableBindingList<CustomProgramStepWrapper>
    {
        private readonly CustomProgram _customProgram;
        private readonly ApplicationController _controller;
        private readonly Navigation.ICustomProgramEditorProvider _customProgramOwner;
        /// <summary>
        /// True only while OnListChanged swaps a step inside the program, between its remove and
        /// insert.
        /// </summary>
        private bool _stepExchange;

        public CustomProgramStepWrapperCollection(CustomProgram customProgram, ApplicationController controller,
            Navigation.ICustomProgramEditorProvider customProgramOwner)
        {
            _customProgram = customProgram;
            _controller = controller;
            _customProgramOwner = customProgramOwner;

            foreach (CustomProgramStep step in customProgram.Steps)
            {
                Add(new CustomProgramStepWrapper(_controller, _customProgramOwner, step));
            }

            // Wrappers are built for the existing steps first; from here on the program's list
            // drives later additions, deletions and moves.
            customProgram.Steps.ListChanged += OnStepsListChanged;
        }

        private void OnStepsListChanged(object sender, ListChangedEventArgs e)
        {
            // During a write-back the program reports a deletion and an addition; replaying them
            // would replace the wrapper that just changed.
            if (_stepExchange)
                return;
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                Insert(e.NewIndex,
                    new CustomProgramStepWrapper(_controller, _customProgramOwner, _customProgram.Steps[e.NewIndex]));
            }

            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // For a deletion, NewIndex carries the index the item was removed from.
                RemoveAt(e.NewIndex);
            }

            if (e.ListChangedType == ListChangedType.ItemMoved)
            {
                Move(e.OldIndex, e.NewIndex);
            }
        }


        protected override void OnListChanged(ListChangedEventArgs e)
        {
            base.OnListChanged(e);

            if ((e.ListChangedType == ListChangedType.ItemChanged) &&
                (e.PropertyDescriptor != null) && (e.PropertyDescriptor.Name == "Step"))
            {
                try
                {
                    _customProgram.BeginLoadData();

                    _stepExchange = true;

                    // The new step is read from the wrapper before the program's list changes; for
                    // example, a changed wrapper at index 2 makes Steps[2] removed and the
                    // wrapper's step inserted at 2.
                    CustomProgramStep copyStep = this[e.NewIndex].Step;
                    if (_customProgram.Steps.Count >= e.NewIndex)
                    {
                        _customProgram.Steps.RemoveAt(e.NewIndex);
                        if (_customProgram.Steps.Count >= e.NewIndex)
                        {
                            _customProgram.Steps.Insert(e.NewIndex, copyStep);
                        }
                    }
                }
                finally
                {
                    _stepExchange = false;
                    // Runs even if the remove or insert throws, so the flag is cleared and
                    // BeginLoadData is always paired with EndLoadData.
                    _customProgram.EndLoadData();
                }
            }
        }
    }
}
