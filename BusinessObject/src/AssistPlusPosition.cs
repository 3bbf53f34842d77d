/*
 * Holds a position on three axes, with X and Z as decimals and Y as an integer, plus an error code
 * and an error type. Equality and hashing use only the three coordinates.
 */
namespace BusinessObject
{
    public class AssistPlusPosition
    {
        public decimal XPos { get; set; }
        public int YPos { get; set; }
        public decimal ZPos { get; set; }
        public int ErrorCode { get; set; }
        private AssistPlusErrorType _assistPlusErrorType = AssistPlusErrorType.None;
        public AssistPlusErrorType AssistPlusErrorType
        {
            get { return _assistPlusErrorType; }
            // Any assignment, including None, resets all three coordinates to 0. Set the error
            // type before the coordinates, or they are lost.
            set
            {
                _assistPlusErrorType = value;
                XPos = 0;
                YPos = 0;
                ZPos = 0;
            }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // The exact type match means instances of a derived type never equal this one.
            if (obj.GetType() != typeof(AssistPlusPosition))
            {
                return false;
            }

            return Equals((AssistPlusPosition)obj);
        }

        public bool Equals(AssistPlusPosition other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // ErrorCode and the error type are left out, so a faulted position at 0,0,0 equals an
            // error-free one at 0,0,0.
            return other.XPos == XPos && other.YPos == YPos && other.ZPos == ZPos;
        }

        public override int GetHashCode()
        {
            // Unchecked lets the multiply by 397 wrap on overflow instead of throwing.
            unchecked
            {
                int result = XPos.GetHashCode();
                result = (result * 397) ^ YPos.GetHashCode();
                result = (result * 397) ^ ZPos.GetHashCode();
                return result;
            }
        }
    }
}
