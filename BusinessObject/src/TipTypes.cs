namespace BusinessObject
{
    /// <summary>
    /// Tip type the device reports (GetInfo); cast from its int and used as a combo box index.
    /// </summary>
    public enum TipTypes
    {
    }
}
