/*
 * Groups LANGUAGE.TEXT keys into static classes of const fields, one class per screen or feature,
 * so code asks for a text by a local name instead of by the key itself. Every member is a
 * compile-time constant, so callers in other assemblies keep the old key until they are rebuilt
 * after a change here. Several names, in different classes and sometimes in the same class, point
 * to the same key. Changing the wording behind such a key therefore changes every screen that uses
 * any of those names.
 */
using LANGUAGE;

namespace GARTATEC
{
    // Names under which parts of the program ask the LocalizationManager for a text; each member
    // is a LANGUAGE.TEXT key.

    /// <summary>Texts of the main window.</summary>
    public static class UiTexts
    {
        public const TEXT MenuRibbon = TEXT.TEXT_Menu;
        public const TEXT TabPipettor = TEXT.TEXT_Devices;
        public const TEXT TabLibrary = TEXT.TEXT_Library;
        public const TEXT LabelReady = TEXT.TEXT_Ready;
        public const TEXT ComboExit = TEXT.TEXT_Exit;
        public const TEXT MenuHome = TEXT.TEXT_Home;
        public const TEXT CommandSettings = TEXT.TEXT_Settings;
        public const TEXT CommandAbout = TEXT.TEXT_About;
        /// <summary>{0}: the port.</summary>
        public const TEXT FormatPortDetected = TEXT.TEXT_NewDeviceLocatedAt0;
    }

    /// <summary>Texts of the generation 1 firmware upgrades.</summary>
    public static class LanguageConstants
    {
        /// <summary>
        /// Message and Notification both use the Information key, so either name gives the same
        /// caption.
        /// </summary>
        public const TEXT Message = TEXT.TEXT_Information;
        public const TEXT Notification = TEXT.TEXT_Information;
        public const TEXT PipetteBackupFailure = TEXT.TEXT_ErrorOccurredDuringTheBackupProcedure;
        public const TEXT PipetteFirmwareUpgradeCanceled = TEXT.TEXT_TheFirmwareUpdateCompletedNotSuccessfully;
        public const TEXT PipetteFirmwareUpgradeDone = TEXT.TEXT_TheFirmwareUpdateCompletedSuccessfully;
        public const TEXT PipetteFirmwareUpgradeFailure = TEXT.TEXT_ErrorOccurredDuringTheFirmwareUpdate;
        public const TEXT PipetteFirmwareUpgradeUpgrading = TEXT.TEXT_WritingBaseUnitFlash;
        /// <summary>
        /// This shares its key with PipetteFirmwareUpgradeFailure, so the user sees the same text
        /// for both failures.
        /// </summary>
        public const TEXT PipetteInternalFirmwareUpgradeFailure = TEXT.TEXT_ErrorOccurredDuringTheFirmwareUpdate;
        public const TEXT PipettePressStopButtonMessage = TEXT.TEXT_PressTheStopButtonOnTheDeviceToStartTheUpdate;
        public const TEXT PipetteRecoveryFailure = TEXT.TEXT_ErrorOccurredDuringDataRestoration;
        public const TEXT PipetteRecoveryProgress = TEXT.TEXT_RecoveringDeviceSetting;
        public const TEXT PipetteUpgradeBackupProgress = TEXT.TEXT_ReadingDeviceSettings;
        public const TEXT PipetteUpgradeCommunicationFailure = TEXT.TEXT_CommunicationErrorConnectDeviceAndTryAgain;
        public const TEXT PipetteUpgradeInternalFirmwareProgress = TEXT.TEXT_WritingInternalFlash;
        public const TEXT UpgradeDisconnectMessage = TEXT.TEXT_PleaseDoNotDiesconnectDeviceDuringFirmwareupdateInterruptingCanCauseInAnInoperableDevice;
        public const TEXT UpgradeExternalFirmwareProgress = TEXT.TEXT_WritingExternalFlash;
    }

    /// <summary>
    /// Language only nests LanguageText, so its members are reached as Language.LanguageText
    /// followed by the member name.
    /// </summary>
    public static class Language
    {
        /// <summary>Texts of the generation 1 control unit upgrades (VIAFLO 96/384 and Vision).</summary>
        public static class LanguageText
        {
            public const TEXT CogKeyText = TEXT.TEXT_UserInput;
            public const TEXT TextInitializeVSClosePCFinish = TEXT.TEXT_FollowTheseInstructionsCarefully;
            /// <summary>
            /// Shutdown, WriteInternalRom, WriteExternalRom, WriteAddressCalib, Restart and Reset
            /// take the keys numbered 1 to 6 in that order, so each of these names stands for one
            /// numbered instruction.
            /// </summary>
            public const TEXT TextInitializeVSFirmwareShutdown = TEXT.TEXT_1SwitchYourDeviceOFFAndONAgain;
            public const TEXT TextInitializeVSFirmwareWriteInternalRom = TEXT.TEXT_2PressTheRUNButtonOnTheDeviceToHomeXAndZDrive;
            public const TEXT TextInitializeVSFirmwareWriteExternalRom = TEXT.TEXT_3PressAgainTheRUNButtonOnToHomeTheDevice;
            public const TEXT TextInitializeVSFirmwareWriteAddressCalib = TEXT.TEXT_4EnterTheToolboxCommunicationsMenu;
            public const TEXT TextInitializeVSFirmwareRestart = TEXT.TEXT_5SwitchSerialOn;
            public const TEXT TextInitializeVSFirmwareReset = TEXT.TEXT_6PressContinueOnYourPC;
            /// <summary>
            /// This shares its key with LanguageConstants.PipetteRecoveryFailure and
            /// Catalog.ID._131. The next line shares its key with
            /// LanguageConstants.PipetteUpgradeCommunicationFailure.
            /// </summary>
            public const TEXT TextInterruptedSetModelPipettor = TEXT.TEXT_ErrorOccurredDuringDataRestoration;
            public const TEXT TextInterruptedSetReconnectPipettor = TEXT.TEXT_CommunicationErrorConnectDeviceAndTryAgain;
            public const TEXT TextSafeStartupClosePCFinish = TEXT.TEXT_RebootTheDeviceBySwitchingItOFFandBackOn;
            public const TEXT TextSafeStartupVersionSelectChange = TEXT.TEXT_TheDeviceHasToBeFullyChargedBeforePerformingAnUpdateOtherwiseTheBatteryMonitoringMayBeIncorrect;
            public const TEXT TextSetModelTransparentModeEnterManually = TEXT.TEXT_PressRUNButtonOnYourDeviceAndRestartTheSerialCommunicationInTheToolboxMenu;
        }
    }

    /// <summary>Texts of the mix and loop steps.</summary>
    public static class TextResources
    {
        /// <summary>
        /// Volume, Speed, Fine and Coarse use the same keys as LanguageKeys.VolumeUl, Speed,
        /// StepFine and StepCoarse, and Speed is also the key behind TranslationId.Speed.
        /// </summary>
        public const TEXT Volume = TEXT.TEXT_Volume;
        public const TEXT Speed = TEXT.TEXT_Speed;
        public const TEXT Cycles = TEXT.TEXT_Cycles;
        public const TEXT Fine = TEXT.TEXT_Fine;
        public const TEXT Coarse = TEXT.TEXT_Coarse;
        /// <summary>
        /// MixStepHint, LoopStepHint, PURGE_HINT, PROMPT_HINT, DispenseStepHint and EmptyStepHint
        /// each name a key whose wording describes a whole step, while the other fields name single
        /// captions.
        /// </summary>
        public const TEXT MixStepHint = TEXT.TEXT_MixesWithTheSelectedVolumeStepFinishesWithTheSameVolumeInTipAsWhenItStarted;
        public const TEXT LoopToStep = TEXT.TEXT_LoopToStep;
        public const TEXT LoopCount = TEXT.TEXT_NumberOfLoops;
        public const TEXT LoopStepHint = TEXT.TEXT_ReturnsToTheSelectedStepAndRepeatsStepsInTheLoop;
    }

    /// <summary>Texts of the purge and prompt steps.</summary>
    public static class TranslationId
    {
        /// <summary>
        /// This is the same key as TextResources.Speed and LanguageKeys.Speed, so retargeting one
        /// of them does not move the others.
        /// </summary>
        public const TEXT Speed = TEXT.TEXT_Speed;
        public const TEXT PURGE_HINT = TEXT.TEXT_PurgesAllLiquidFromThePipetteTipFollowedByABlowoutAndSubsequentBlowin;
        public const TEXT Line = TEXT.TEXT_Line;
        public const TEXT Characters = TEXT.TEXT_Characters;
        public const TEXT Allowed_Chars_Toolip = TEXT.TEXT_AllowedChars;
        public const TEXT PROMPT_HINT = TEXT.TEXT_DisplaysAUserDefinedMessage;
    }

    /// <summary>Texts of the dispense and empty steps.</summary>
    public static class LanguageKeys
    {
        public const TEXT VolumeUl = TEXT.TEXT_Volume;
        public const TEXT Speed = TEXT.TEXT_Speed;
        public const TEXT StepFine = TEXT.TEXT_Fine;
        public const TEXT StepCoarse = TEXT.TEXT_Coarse;
        public const TEXT DispenseStepHint = TEXT.TEXT_DispensesTheSelectedVolume;
        /// <summary>
        /// Unlike DispenseStepHint, this key's wording asks the user to pick an action from a
        /// dropdown list.
        /// </summary>
        public const TEXT EmptyStepHint = TEXT.TEXT_SelectTheDesiredActionFromTheDropdownList;
    }

    /// <summary>Texts of the tip spacing step.</summary>
    public static class LanguageData
    {
        /// <summary>
        /// Distance uses the key named for spacing in millimetres.
        /// </summary>
        public const TEXT Distance = TEXT.TEXT_SpacingMm;
        public const TEXT DefaultValuesText = TEXT.TEXT_DefaultValues;
        /// <summary>
        /// The key's wording warns that a tip spacing change can take a few minutes.
        /// </summary>
        public const TEXT ModificationOfTipSpacingMayTakeMinutes = TEXT.TEXT_ChangingTheTipSpacingMayTakeAFewMinutes;
    }

    /// <summary>
    /// Catalog only nests ID, so these members are reached as Catalog.ID followed by the member
    /// name.
    /// </summary>
    public static class Catalog
    {
        /// <summary>Texts named by their key numbers.</summary>
        public static class ID
        {
            /// <summary>
            /// An underscore followed by digits is a valid C# identifier, and callers must write
            /// the full name, as in Catalog.ID._215.
            /// </summary>
            public const TEXT _30 = TEXT.TEXT_StartupDisplay;
            public const TEXT _131 = TEXT.TEXT_ErrorOccurredDuringDataRestoration;
            public const TEXT _215 = TEXT.TEXT_CustomPrograms;
            public const TEXT _216 = TEXT.TEXT_Pictures;
        }
    }
}
