namespace BusinessObject
{
  /// <summary>
  /// These values are not interchangeable with GetInfoFirmwareIdTyp from 2 to 7, although both
  /// enums agree from 8 upward.
  /// </summary>
  public enum FirmwareFileIdTyp
  {
    Pipette = 1,
    V96_CU = 2,
    V96_BU = 3,
    PipetteII = 4,
    V96_CUII = 5,
    V96_BUII = 6,
    Assist = 7,
    VoyagerII = 8,
    AssistPlus = 9,
    PipetteIII = 10, // 0x0000000A
    VoyagerIII = 11, // 0x0000000B
    Mini96 = 12, // 0x0000000C
    SingleChannel = 13, // 0x0000000D
    Intramag = 14, // 0x0000000E
    /// <summary>
    /// Names the service view and the pipette element use for firmware files; no firmware id the
    /// code knows stands for them.
    /// </summary>
    AssistEmbedded = 15,
    Pipettor = 16,
    PipettorBase = 17,
    VPrep = 18,
    ViaFlo384Control = 19,
    ViaFlo384Base = 20,
    ViaFlo96Control = 21,
    ViaFlo96Base = 22,
    MiniFaFill58_96Tips = 23,
    MiniFaFill58_256Tips = 24,
    Viaflo50 = 25,
    VViaflo100MC12 = 26,
    Viaflo150MC12 = 27,
    Viaflo200MC12 = 28,
    Viaflo300MC12 = 29,
    Viaflo1000 = 30,
  }
}
