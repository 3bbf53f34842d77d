namespace BusinessObject
{
    /// <summary>
    /// Error class the device reports with a position; cast from the reply's int.
    /// </summary>
    public enum Viaflo96ErrorType
    {
        NoError = 0,
        Uncritical = 1,
        Critical = 2,
    }
}
