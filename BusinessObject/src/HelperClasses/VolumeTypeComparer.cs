/*
 * Orders volume types by ascending Volume, and equal volumes compare as 0, so their relative order
 * is not fixed.
 */
using System.Collections.Generic;

namespace BusinessObject.HelperClasses
{
    public class VolumeTypeComparer : IComparer<VolumeType>
    {
        public int Compare(VolumeType x, VolumeType y)
        {
            if(x.Volume < y.Volume)
                return -1;
            if(x.Volume == y.Volume)
                return 0;
            if(x.Volume > y.Volume)
                return 1;
            return 0;
        }
    }
}
