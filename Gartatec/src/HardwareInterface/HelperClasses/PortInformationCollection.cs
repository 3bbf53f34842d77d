/*
 * Bindable list that ignores any insert whose item Equals one already in the list, so the list
 * holds no duplicates.
 */
using BusinessObject.HelperClasses;

namespace HardwareInterface.HelperClasses
{
  public class PortInformationCollection : SortableBindingList<IPortInformation>
  {
    protected override void InsertItem(int index, IPortInformation item)
    {
      foreach (var info in this)
        if (info.Equals(item))
          return;
      base.InsertItem(index, item);
    }
  }
}
