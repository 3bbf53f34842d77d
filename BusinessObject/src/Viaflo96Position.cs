namespace BusinessObject
{
    /// <summary>
    /// Head position and error state reported by a Viaflo96; same shape as AssistPlusPosition.
    /// </summary>
    public class Viaflo96Position
    {
        public decimal XPos { get; set; }
        public decimal ZPos { get; set; }
        public ZHeightPos ZHeightPos { get; set; }
        public int ErrorCode { get; set; }
        public Viaflo96ErrorType Viaflo96ErrorType { get; set; }
    }
}
