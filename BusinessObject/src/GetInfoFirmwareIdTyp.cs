/*
 * Firmware type ids numbered 1 to 14, with no member for 7.
 */
namespace BusinessObject
{
  public enum GetInfoFirmwareIdTyp
  {
    Pipette = 1,
    V96 = 2,
    SGE = 3,
    PipetteII = 4,
    Assist = 5,
    V96II = 6,
    VoyagerII = 8,
    AssistPlus = 9,
    PipetteIII = 10, // 0x0000000A
    VoyagerIII = 11, // 0x0000000B
    Mini96 = 12, // 0x0000000C
    SingleChannel = 13, // 0x0000000D
    Intramag = 14, // 0x0000000E
  }
}
