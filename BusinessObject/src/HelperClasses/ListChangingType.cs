/*
 * Five kinds of list change: adding, deleting, moving or changing an item, or removing all.
 */
namespace BusinessObject.HelperClasses
{
	public enum ListChangingType
	{
		ItemAdding,
		ItemDeleting,
		ItemMoving,
		ItemChanging,
		Remove_All
	}
}
