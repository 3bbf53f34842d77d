/*
 * Orders tip spacing types by ascending Channels count, and equal counts compare as 0, so their
 * relative order is not fixed.
 */
using System.Collections.Generic;

namespace BusinessObject.HelperClasses
{
    public class TipSpacingTypeComparer : IComparer<TipSpacingType>
    {
        public int Compare(TipSpacingType x, TipSpacingType y)
        {
            if(x.Channels < y.Channels)
                return -1;
            if(x.Channels == y.Channels)
                return 0;
            if(x.Channels > y.Channels)
                return 1;
            return 0;
        }

    }
}
