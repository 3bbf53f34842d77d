namespace BusinessObject.HelperClasses
{
    /// <summary>
    /// The custom programs of one owner. A program added here gets this owner (unless the
    /// collection has none). MoveDown moves a program one place towards the start of the list,
    /// MoveUp one place towards its end; at either end nothing moves.
    /// </summary>
    public class CustomProgramCollection : SynchronizedSortableBindingList<CustomProgram.CustomProgram>
    {
        private readonly CustomProgramOwner _owner;

        public CustomProgramCollection(CustomProgramOwner owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, CustomProgram.CustomProgram item)
        {
            if (_owner != null && item != null)
            {
                item.Owner = _owner;
            }
            base.InsertItem(index, item);
        }

        public void MoveDown(CustomProgram.CustomProgram customProgram)
        {
            var index = IndexOf(customProgram);
            if (index > 0)
            {
                Move(index, index - 1);
            }
        }

        public void MoveUp(CustomProgram.CustomProgram customProgram)
        {
            var index = IndexOf(customProgram);
            if (index >= 0 && index < Count - 1)
            {
                Move(index, index + 1);
            }
        }
    }
}
