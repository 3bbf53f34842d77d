/*
 * Data holder for a head number and two head-specific Z heights, each paired with an integer
 * enabled flag.
 */
namespace BusinessObject
{
    public class Viaflo96DataHead
    {
        public int HeadNo { get; set; }

        public int HeadSpecificZHeightAEnabled { get; set; }

        public int HeadSpecificZHeightA { get; set; }

        public int HeadSpecificZHeightBEnabled { get; set; }

        public int HeadSpecificZHeightB { get; set; }
    }
}
