/*
 * Lists the results a step check can report, where None (0) means the step passed. The volume
 * provider's GetError returns only None, VolumeOverload or VolumeUnderload, so the other members
 * come from other checks. Values run from 0 to 27 without gaps, so code that stores or compares
 * them as integers depends on this order staying fixed.
 */
namespace BusinessObject.CustomProgram.Step
{
  public enum StepErrorType
  {
    None = 0,
    VolumeOverload = 1,
    VolumeUnderload = 2,
    PromptOverload = 3,
    XPositionOverload = 4,
    XPositionUnderload = 5,
    YPositionOverload = 6,
    YPositionUnderload = 7,
    ZPositionOverload = 8,
    ZPositionUnderload = 9,
    NestedLoop = 10, // 0x0000000A
    TooManyLoops = 11, // 0x0000000B
    WrongFirstStep = 12, // 0x0000000C
    BlowOutWithVolume = 13, // 0x0000000D
    BlowOutWithoutBlowIn = 14, // 0x0000000E
    BlowInWithoutBlowOut = 15, // 0x0000000F
    InvalidStepBetweenBlowOutAndBlowIn = 16, // 0x00000010
    NextStepShouldBeMoveAbsolute = 17, // 0x00000011
    ChooseFirstStepBeforeLoopIt = 18, // 0x00000012
    SubProgramNotExistent = 19, // 0x00000013
    SubProgramHasErrors = 20, // 0x00000014
    SubProgramShouldNotHaveCalls = 21, // 0x00000015
    ProgramTooComplexToCheck = 22, // 0x00000016
    TooMuchCallSteps = 23, // 0x00000017
    WrongLoopArguments = 24, // 0x00000018
    TipAlreadyLoaded = 25, // 0x00000019
    TooMuchSteps = 26, // 0x0000001A
    LiquidHandlingOperationWithNoTipsLoaded = 27, // 0x0000001B
  }
}
