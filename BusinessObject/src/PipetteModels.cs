namespace BusinessObject
{
  /// <summary>
  /// These are zero-based and follow the same order as the PIPETTE_ entries in
  /// DeviceUniqueIdentifier from 100 to 130. For example, MODEL_SINGLE_CHANNEL_50 = 6 matches 106.
  /// Entries 31 and 32 have no counterpart with the same name there.
  /// </summary>
  public enum PipetteModels
  {
    /// <summary>
    /// -1 marks an unrecognized model, so it can never be used as an index.
    /// </summary>
    MODEL_NOT_RECOGNIZED = -1,
    MODEL_SINGLE_CHANNEL_12_5 = 0,
    MODEL_MULTI_CHANNEL_8CH_12_5 = 1,
    MODEL_MULTI_CHANNEL_12CH_12_5 = 2,
    MODEL_MULTI_CHANNEL_16CH_12_5 = 3,
    MODEL_VOYAGER_8CH_12_5 = 4,
    MODEL_VOYAGER_12CH_12_5 = 5,
    MODEL_SINGLE_CHANNEL_50 = 6,
    MODEL_MULTI_CHANNEL_8CH_50 = 7,
    MODEL_MULTI_CHANNEL_12CH_50 = 8,
    MODEL_MULTI_CHANNEL_16CH_50 = 9,
    MODEL_VOYAGER_8CH_50 = 10, // 0x0000000A
    MODEL_VOYAGER_12CH_50 = 11, // 0x0000000B
    MODEL_SINGLE_CHANNEL_125 = 12, // 0x0000000C
    MODEL_MULTI_CHANNEL_8CH_125 = 13, // 0x0000000D
    MODEL_MULTI_CHANNEL_12CH_125 = 14, // 0x0000000E
    MODEL_MULTI_CHANNEL_16CH_125 = 15, // 0x0000000F
    MODEL_VOYAGER_8CH_125 = 16, // 0x00000010
    MODEL_VOYAGER_12CH_125 = 17, // 0x00000011
    MODEL_SINGLE_CHANNEL_300 = 18, // 0x00000012
    MODEL_MULTI_CHANNEL_8CH_300 = 19, // 0x00000013
    MODEL_MULTI_CHANNEL_12CH_300 = 20, // 0x00000014
    MODEL_VOYAGER_4CH_300 = 21, // 0x00000015
    MODEL_VOYAGER_6CH_300 = 22, // 0x00000016
    MODEL_VOYAGER_8CH_300 = 23, // 0x00000017
    MODEL_SINGLE_CHANNEL_1250 = 24, // 0x00000018
    MODEL_MULTI_CHANNEL_8CH_1250 = 25, // 0x00000019
    MODEL_MULTI_CHANNEL_12CH_1250 = 26, // 0x0000001A
    MODEL_VOYAGER_4CH_1250 = 27, // 0x0000001B
    MODEL_VOYAGER_6CH_1250 = 28, // 0x0000001C
    MODEL_VOYAGER_8CH_1250 = 29, // 0x0000001D
    MODEL_SINGLE_CHANNEL_5000 = 30, // 0x0000001E
    MODEL_VOYAGER_SC_20 = 31, // 0x0000001F
    MODEL_VOYAGER_SC_125 = 32, // 0x00000020
    /// <summary>
    /// Models whose volume the device does not report; GetInfo sets 300 and 1250.
    /// </summary>
    M1000 = 33,
    M1001 = 34,
  }
}
