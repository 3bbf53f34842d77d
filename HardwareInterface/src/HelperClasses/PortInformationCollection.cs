/*
 * A sortable binding list of port information that silently ignores the insertion of any item
 * equal, by Equals, to one it already holds.
 */
using BusinessObject.HelperClasses;

namespace HardwareInterface.HelperClasses
{
    public class PortInformationCollection : SortableBindingList<IPortInformation>
    {
        protected override void InsertItem(int index, IPortInformation item)
        {
            foreach (var portInformation in this)
            {
                if (portInformation.Equals(item)) return;
            }
            base.InsertItem(index, item);
        }
    }
}
