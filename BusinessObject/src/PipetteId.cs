namespace BusinessObject
{
    /// <summary>
    /// Device family of a pipette type, a firmware file or a library. Viaflo96 = 2 goes on the wire
    /// (Gen1 GetSetSpecificForType) and the values are stored with the pipette types, so the
    /// numbers must not change.
    /// </summary>
    public enum PipetteId
    {
        Pipette = 1,
        Viaflo96 = 2,
        Viaflo384 = 3,
        Assist = 4,
        AssistPlus = 5,
        Mini96 = 6,
        IntraMag = 7,
        DOne = 8,
        Mosquito = 9,
        Evoflo = 10,
        VIAFLO600 = 11,
    }
}
