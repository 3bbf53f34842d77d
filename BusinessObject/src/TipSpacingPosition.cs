/*
 * Data holder for three tip spacing positions, the current position and a position count, with no
 * logic of its own.
 */
namespace BusinessObject
{
    public class TipSpacingPosition
    {
        public double FirstPosition { get; set; }

        public double SecondPosition { get; set; }

        public double ThirdPosition { get; set; }

        public double CurrentPosition { get; set; }

        public int NuberOfPositions { get; set; }
    }
}
