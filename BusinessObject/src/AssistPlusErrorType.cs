/*
 * Error kinds for ASSIST PLUS programs; only None, with value 0, is defined.
 */
namespace BusinessObject
{
    public enum AssistPlusErrorType
    {
        None = 0,
    }
}
