/*
 * Two z-height positions, A = 1 and B = 2, with zero unnamed.
 */
namespace BusinessObject
{
    public enum ZHeightPos
    {
        A = 1,
        B = 2
    }
}
