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
  }
}
