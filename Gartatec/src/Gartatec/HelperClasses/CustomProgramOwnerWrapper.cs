/*
 * BindingSource over an owner's CustomPrograms list that mirrors each list change into the
 * database through _context.DatabaseManager. Adding and inserting persist the program, removing
 * and clearing delete it, and moving persists both positions that swapped. After most changes,
 * Position is moved to the affected item so that bound controls select it. RemoveCustomPrograms
 * asks the user for a Yes/No confirmation before it deletes anything.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BusinessObject;
using BusinessObject.CustomProgram;
using BusinessObject.HelperClasses;
using DatabaseInterface;

namespace GARTATEC.HelperClasses
{
    public class CustomProgramOwnerWrapper : BindingSource
    {
        private readonly ApplicationController _context;

        public CustomProgramOwner OwnerObject { get; private set; }

        public CustomProgramOwnerWrapper(ApplicationController context, CustomProgramOwner ownerObject)
        {
            _context = context;
            OwnerObject = ownerObject;

            // The list becomes the data source first; then synchronization is turned on for the
            // "SortId" property of the list.
            DataSource = OwnerObject.CustomPrograms;
            OwnerObject.CustomPrograms.SynchronizedPropertyName = "SortId";
            OwnerObject.CustomPrograms.IsSynchronized = true;
        }

        public override object AddNew()
        {
            // The owner creates the program; the typed Add below appends it, selects it and
            // persists it.
            var customProgram = OwnerObject.GetNewCustomProgram();
            Add(customProgram);

            return customProgram;
        }

        public override void Insert(int index, object value)
        {
            base.Insert(index, value);
            // The value is persisted only after the base insert succeeded. It must be a
            // CustomProgram, or the cast throws.
            _context.DatabaseManager.Persist((CustomProgram)value);
            Position = index;
        }

        public override int Add(object value)
        {
            // An object that is not a CustomProgram becomes null here, so it is ignored and -1 is
            // returned.
            return Add(value as CustomProgram);
        }

        public int Add(CustomProgram customProgram)
        {
            if (customProgram == null)
            {
                return (-1);
            }

            // The index returned by the base Add becomes Position before the program is persisted,
            // so the new row is selected.
            Position = base.Add(customProgram);
            _context.DatabaseManager.Persist(customProgram);
            return Position;
        }

        public void AddRange(IEnumerable<CustomProgram> customPrograms)
        {
            // Generation2 is used only when there is no owner. Otherwise the owner must be a
            // Pipette, or the cast throws; its type's generation is stamped on every program
            // before that program is added and persisted.
            var cProgGeneration = CustomProgramGeneration.Generation2;
            if (OwnerObject != null)
            {
                var pip = (Pipette)OwnerObject;
                if (pip != null)
                {
                    cProgGeneration = (CustomProgramGeneration)pip.Type.Generation;
                }
            }

            foreach (CustomProgram cProg in customPrograms)
            {
                cProg.Generation = cProgGeneration;
                Add(cProg);
            }
        }

        public override void Remove(object value)
        {
            Remove(value as CustomProgram);
        }

        public void Remove(CustomProgram customProgram)
        {
            if (customProgram == null)
            {
                return;
            }

            base.Remove(customProgram);
            _context.DatabaseManager.Delete(customProgram);
        }

        public override void Clear()
        {
            // Every program is deleted from the database before the bound list is emptied.
            foreach (CustomProgram customProgram in List)
            {
                _context.DatabaseManager.Delete(customProgram);
            }
            base.Clear();
        }

        public void MoveUp(CustomProgram customProgram)
        {
            // Both indices are taken before the move. For an item at index 3, otherIndex is 2 and
            // thisIndex is 3; after the swap, both rows whose order changed are persisted. The
            // list's MoveDown performs the upward move seen by this wrapper.
            int otherIndex = IndexOf(customProgram) - 1;
            int thisIndex = IndexOf(customProgram);

            OwnerObject.CustomPrograms.MoveDown(customProgram);
            Position = IndexOf(customProgram);

            _context.DatabaseManager.Persist(OwnerObject.CustomPrograms[otherIndex]);
            _context.DatabaseManager.Persist(OwnerObject.CustomPrograms[thisIndex]);
        }

        public void MoveUpCurrent()
        {
            var cProg = Current as CustomProgram;
            if (cProg == null)
            {
                return;
            }

            MoveUp(cProg);
        }

        public void MoveDown(CustomProgram customProgram)
        {
            // For an item at index 3, the indices 3 and 4 are recorded, and the list's MoveUp
            // moves the item one place down. The entries now at those two indices are persisted.
            int otherIndex = IndexOf(customProgram);
            int thisIndex = IndexOf(customProgram) + 1;

            OwnerObject.CustomPrograms.MoveUp(customProgram);
            Position = IndexOf(customProgram);

            _context.DatabaseManager.Persist(OwnerObject.CustomPrograms[otherIndex]);
            _context.DatabaseManager.Persist(OwnerObject.CustomPrograms[thisIndex]);
        }

        public void MoveDownCurrent()
        {
            var cProg = Current as CustomProgram;
            if (cProg == null)
            {
                return;
            }

            MoveDown(cProg);
        }

        public CustomProgram Copy(CustomProgram customProgram,
                                           string newName)
        {
            if (customProgram == null)
            {
                return null;
            }

            // The copy gets the new name, is added (which selects and persists it), and is
            // returned; a null source returns null.
            CustomProgram newCustomProgram = customProgram.Copy();
            newCustomProgram.Name = newName;
            Add(newCustomProgram);
            Position = IndexOf(newCustomProgram);
            _context.DatabaseManager.Persist(newCustomProgram);
            return newCustomProgram;
        }

        public CustomProgram CopyCurrent(string newName)
        {
            var cProg = Current as CustomProgram;
            if (cProg == null)
            {
                return null;
            }

            // The steps are loaded from the database first, so Copy works on the program with its
            // steps present.
            _context.DatabaseManager.LoadCustomProgramSteps(cProg);

            return Copy(cProg, newName);
        }

        public void SortCProg()
        {
            OwnerObject.CustomPrograms.Sort();
        }

        public bool Contains(CustomProgram customProgram)
        {
            // Compares with the == operator of CustomProgram and scans the whole bound list.
            foreach (CustomProgram cProg in this)
            {
                if (cProg == customProgram)
                {
                    return true;
                }
            }
            return false;
        }

        public void RemoveCustomPrograms(IEnumerable<CustomProgram> customPrograms)
        {
            // If the user declines, the method returns and nothing is removed or deleted.
            if (ConfirmDelete(customPrograms) == false)
            {
                return;
            }

            var index = 20;
            foreach (CustomProgram customProgram in customPrograms)
            {
                var tmp = IndexOf(customProgram);
                if (tmp < index)
                {
                    index = tmp;
                }

                Remove(customProgram);
            }

            // Passing false tells bound controls that only the values changed, not the list
            // schema.
            ResetBindings(false);
        }

        private bool ConfirmDelete(IEnumerable<CustomProgram> customPrograms)
        {
            string question = _context.LanguageManager[LANGUAGE.TEXT.TEXT_RemoveTheFollowingCustomProgram];
            question += Environment.NewLine + Environment.NewLine;
            foreach (CustomProgram customProgram in customPrograms)
            {
                question += customProgram.Name;
                question += "; ";
            }

            // Strips the trailing "; ". For names A and B, the question ends with "A; B".
            question = question.Remove(question.Length - 2, 2);

            // Returns true only when the user answers Yes.
            return (_context.Show(question, ApplicationController.ApplicationName,
                                  MessageBoxButtons.YesNo,
                                  MessageBoxIcon.Question) == DialogResult.Yes);
        }
    }
}
