namespace HardwareInterface.SerialPorts.SerialCommands
{
    /// <summary>
    /// Command codes sent to the device. Members without a value continue counting from the
    /// previous one, so SetPipettorAction is 4 and TerminateHighLevelProtokoll is 26. Inserting a
    /// member shifts every code after it.
    /// </summary>
    internal enum SerialPortCommandType
    {
        GetInfo = 1,

        Get256BytePage = 2,

        Set256BytePage = 3,

        SetPipettorAction,

        FactoryRecalibrate,

        ReadCustomProgram,

        WriteCustomProgram,

        UserRecalibrate,

        AddMaintenanceLogMessage,

        GetVersionInfo,

        ClearMaintenanceLog,

        TipSpacingPositionMove,

        GetTipSpacingStops,

        SetTipSpacingStops,

        ReadTipSpacingPositionTable,

        ReadStopToPositionTable,

        GetSetSpecificForType,

        SetInfo,

        GetWriteProtectPassword,

        GetWriteProtect,

        SetMotorStatistics,

        SetCalibrationReminder,

        NewReadCustomProgram,

        NewWriteCustomProgram,

        CommunicationMsgOnOff,

        TerminateHighLevelProtokoll,

        GetModels = 28,

        SetModels = 29,

        GetBatteryStatus = 30,

        WriteProtect256BytePage = 31,

        WriteImageOnScreen = 32,

        GetMinimalGartatecVersion = 33,

        SetBatteryLevel = 34,

        DeleteCustomprogram = 35,

        #region Analyser

        /// <summary>
        /// The analyser block starts at 0x80, so SetSlewingEnable through ResetUncriticalError take
        /// 0x81 to 0x83.
        /// </summary>
        GetActualPosition = 0x80,

        SetSlewingEnable,
        
        EnterTransparentMode,

        ResetUncriticalError,

        /// <summary>
        /// 0x84 and 0x85 are chosen, continuing the analyser block; the stand-in pipette answers them.
        /// </summary>
        GetActualYPosition,

        GetActionState,

        #endregion Analyser

        #region Gen2

        /// <summary>
        /// The Gen2 commands run consecutively from 100 to 106.
        /// </summary>
        WriteServiceHistoryEntry = 100,

        ReadServiceHistroyEntry,

        ReadCustomProgram_Com,

        WriteCustomProgram_Com,

        DeleteCustomProgram,

        ReadStartupScreen,

        WriteStartupScreen,

        #endregion Gen2

        EnterBootloader = 200,
    }
}
