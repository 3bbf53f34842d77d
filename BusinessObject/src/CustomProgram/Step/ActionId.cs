namespace BusinessObject.CustomProgram.Step
{
  /// <summary>
  /// Tracking validation looks only at Aspirate and Dispense when it moves the Z total. None = 0 is
  /// the default for an unset step.
  /// </summary>
  public enum ActionId
  {
    None = 0,
    Aspirate = 1,
    Dispense = 2,
    Mix = 3,
    Purge = 4,
    Custom = 5,
    Spacing = 6,
    Prompt = 7,
    SgePrime = 8,
    SgeTimedAspirate = 9,
    SgeTimedDispense = 10, // 0x0000000A
    MoveAbsolute = 11, // 0x0000000B
    MoveX = 12, // 0x0000000C
    MoveZ = 13, // 0x0000000D
    BlowOut = 14, // 0x0000000E
    BlowIn = 15, // 0x0000000F
    Delay = 16, // 0x00000010
    SetZHeight = 17, // 0x00000011
    TipAlign = 18, // 0x00000012
    Loop = 19, // 0x00000013
    TipChange = 20, // 0x00000014
    TipAlign2Strengths = 21, // 0x00000015
    Call = 22, // 0x00000016
    TipLoad = 23, // 0x00000017
    TipEject = 24, // 0x00000018
    MoveY = 25, // 0x00000019
    DispenseNBO = 26, // 0x0000001A
    MixNBO = 27, // 0x0000001B
    Beep = 28, // 0x0000001C
    Timer = 29, // 0x0000001D
    PipettingHeight = 30, // 0x0000001E
  }
}
