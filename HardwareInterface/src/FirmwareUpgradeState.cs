namespace HardwareInterface
{
    /// <summary>
    /// Program state
    /// </summary>
    public enum FirmwareUpgradeState
    {
        /// <summary>
        /// Program Internel Rom
        /// </summary>
        EreaseInternalRom,

        /// <summary>
        /// Write FirmwareStream Into Internal Rom
        /// </summary>
        WriteInternalRom,

        /// <summary>
        /// Ereaing ExternalRom
        /// </summary>
        EreaseExternalRom,

        /// <summary>
        /// Writing FirmwareStream Into External Rom
        /// </summary>
        WriteExternalRom
    }
}
