using System.Collections.Generic;

namespace DatabaseInterface
{
    /// <summary>
    /// Contains constants used by the various database interface classes. These values match
    /// the names of the various database tables and indicies.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// Table tblLibraryVolumeTypeMap
        /// </summary>
        public const string TABLE_NAME_LIBRARYVOLUMETYPEMAP = "tblLibraryVolumeTypeMap";
        /// <summary>
        /// Table tblVersion
        /// </summary>
        public const string TABLE_NAME_VERSION = "tblVersion";
        /// <summary>
        /// Table tblBackup
        /// </summary>
        public const string TABLE_NAME_BACKUP = "tblBackup";
        /// <summary>
        /// Table tblLibrary
        /// </summary>
        public const string TABLE_NAME_LIBRARY = "tblLibrary";
        /// <summary>
        /// Table tblTipSpacingType
        /// </summary>
        public const string TABLE_NAME_TIPSPACINGTYPE = "tblTipSpacingType";
        /// <summary>
        /// Table tblVolumeType
        /// </summary>
        public const string TABLE_NAME_VOLUMETYPE = "tblVolumeType";
        /// <summary>
        /// Table tblConfigApplication
        /// </summary>
        public const string TABLE_NAME_APPCONFIG = "tblConfigApplication";
        /// <summary>
        /// Table tblPipettorImages
        /// </summary>
        public const string TABLE_NAME_PIPETTORIMAGES = "tblPipettorImages";
        /// <summary>
        /// Table tblCustomProgramStepPipettingHeight
        /// </summary>
        public const string TABLE_NAME_CUSTOMPROGRAMSTEPPIPETTINGHEIGHT = "tblCustomProgramStepPipettingHeight";
        /// <summary>
        /// Table tblPipetteType
        /// </summary>
        public const string TABLE_NAME_PIPETTETYPE = "tblpipettetype";
        /// <summary>
        /// Table tblPipetteTypeVolumeTypeMap
        /// </summary>
        public const string TABLE_NAME_PIPETTETYPEVOLUMETYPEMAP = "tblPipetteTypeVolumeTypeMap";
        /// <summary>
        /// Table tblCustomProgram
        /// </summary>
        public const string TABLE_NAME_CUSTOMPROGRAM = "tblCustomProgram";
        /// <summary>
        /// Table tblCustomProgramStep
        /// </summary>
        public const string TABLE_NAME_CUSTOMPROGRAMSTEPS = "tblCustomProgramStep";

        #region Custom program step tables

        /// <summary>
        /// Table tblCustomProgramStepAspirate
        /// </summary>
        public const string TABLE_NAME_CUSTOMPROGRAMSTEPS_ASPIRATE = "tblCustomProgramStepAspirate";
        /// <summary>
        /// Table tblCustomProgramStepCall
        /// </summary>
        public const string TABLE_NAME_CUSTOMPROGRAMSTEPS_CALL = "tblCustomProgramStepCall";
        /// <summary>
        /// Table tblCustomProgramStepDelay
        /// </summary>
        public const string TABLE_NAME_CUSTOMPROGRAMSTEPS_DELAY = "tblCustomProgramStepDelay";
        /// <summary>
        /// Table tblCustomProgramStepDispense
        /// </summary>
        public const string TABLE_NAME_CUSTOMPROGRAMSTEPS_DISPENSE = "tblCustomProgramStepDispense";
        /// <summary>
        /// Table tblCustomProgramStepDispenseNBO
        /// </summary>
        public const string TABLE_NAME_CUSTOMPROGRAMSTEPS_DISPENSENBO = "tblCustomProgramStepDispenseNBO";
        /// <summary>
        /// Table tblCustomProgramStepLoop
        /// </summary>
        public const string TABLE_NAME_CUSTOMPROGRAMSTEPS_LOOP = "tblCustomProgramStepLoop";
        /// <summary>
        /// Table tblCustomProgramStepMix
        /// </summary>
        public const string TABLE_NAME_CUSTOMPROGRAMSTEPS_MIX = "tblCustomProgramStepMix";
        /// <summary>
        /// Table tblCustomProgramStepMixNBO
        /// </summary>
        public const string TABLE_NAME_CUSTOMPROGRAMSTEPS_MIXNBO = "tblCustomProgramStepMixNBO";
        /// <summary>
        /// Table tblCustomProgramStepMoveAbsolute
        /// </summary>
        public const string TABLE_NAME_CUSTOMPROGRAMSTEPS_MOVEABSOLUTE = "tblCustomProgramStepMoveAbsolute";
        /// <summary>
        /// Table tblCustomProgramStepMoveX
        /// </summary>
        public const string TABLE_NAME_CUSTOMPROGRAMSTEPS_MOVEX = "tblCustomProgramStepMoveX";
        /// <summary>
        /// Table tblCustomProgramStepMoveY
        /// </summary>
        public const string TABLE_NAME_CUSTOMPROGRAMSTEPS_MOVEY = "tblCustomProgramStepMoveY";
        /// <summary>
        /// Table tblCustomProgramStepMoveZ
        /// </summary>
        public const string TABLE_NAME_CUSTOMPROGRAMSTEPS_MOVEZ = "tblCustomProgramStepMoveZ";
        /// <summary>
        /// Table tblCustomProgramStepPipettingHeight
        /// </summary>
        public const string TABLE_NAME_CUSTOMPROGRAMSTEPS_PIPETTINGHEIGHT = "tblCustomProgramStepPipettingHeight";
        /// <summary>
        /// Table tblCustomProgramStepPrompt
        /// </summary>
        public const string TABLE_NAME_CUSTOMPROGRAMSTEPS_PROMPT = "tblCustomProgramStepPrompt";
        /// <summary>
        /// Table tblCustomProgramStepPurge
        /// </summary>
        public const string TABLE_NAME_CUSTOMPROGRAMSTEPS_PURGE = "tblCustomProgramStepPurge";
        /// <summary>
        /// Table tblCustomProgramStepSetZHeight
        /// </summary>
        public const string TABLE_NAME_CUSTOMPROGRAMSTEPS_SETZHEIGHT = "tblCustomProgramStepSetZHeight";
        /// <summary>
        /// Table tblCustomProgramStepSpacing
        /// </summary>
        public const string TABLE_NAME_CUSTOMPROGRAMSTEPS_SPACING = "tblCustomProgramStepSpacing";
        /// <summary>
        /// Table tblCustomProgramStepTimer
        /// </summary>
        public const string TABLE_NAME_CUSTOMPROGRAMSTEPS_TIMER = "tblCustomProgramStepTimer";
        /// <summary>
        /// Table tblCustomProgramStepTipAlign
        /// </summary>
        public const string TABLE_NAME_CUSTOMPROGRAMSTEPS_TIPALIGN = "tblCustomProgramStepTipAlign";

        /// <summary>
        /// List of all the Step tables of the custom program.
        /// </summary>
        /// <remarks>We need this list to be able to remove a table.</remarks>
        public static readonly List<string> AllStepTables =
        new List<string>()
        {
            "tblCustomProgramStepAspirate",
            "tblCustomProgramStepCall",
            "tblCustomProgramStepDelay",
            "tblCustomProgramStepDispense",
            "tblCustomProgramStepDispenseNBO",
            "tblCustomProgramStepLoop",
            "tblCustomProgramStepMix",
            "tblCustomProgramStepMixNBO",
            "tblCustomProgramStepMoveAbsolute",
            "tblCustomProgramStepMoveX",
            "tblCustomProgramStepMoveY",
            "tblCustomProgramStepMoveZ",
            "tblCustomProgramStepPipettingHeight",
            "tblCustomProgramStepPrompt",
            "tblCustomProgramStepPurge",
            "tblCustomProgramStepSetZHeight",
            "tblCustomProgramStepSpacing",
            "tblCustomProgramStepTimer",
            "tblCustomProgramStepTipAlign"
        };

        #endregion Custom program step tables

        #region Fields

        /// <summary>
        /// 'ID' inside tables.
        /// </summary>
        public const string FIELD_NAME_ID = "fldId";

        #region Version Table Constants

        /// <summary>
        /// 'Major version number of the Workstation' inside tblVersion.
        /// </summary>
        public const string FIELD_NAME_TBLVERSION_MAJOR = "fldMajor";
        /// <summary>
        /// 'Minor version number of the Workstation' inside tblVersion.
        /// </summary>
        public const string FIELD_NAME_TBLVERSION_MINOR = "fldMinor";
        /// <summary>
        /// 'Build number of the Workstation' inside tblVersion.
        /// </summary>
        public const string FIELD_NAME_TBLVERSION_BUILD = "fldBuild";
        /// <summary>
        /// 'Revision number of the Workstation' inside tblVersion.
        /// </summary>
        public const string FIELD_NAME_TBLVERSION_REVISION = "fldRevision";
        /// <summary>
        /// 'Description of the version' inside tblVersion
        /// </summary>
        public const string FIELD_NAME_TBLVERSION_DESCRIPTION = "fldDescription";

        #endregion Version Table Constants

        #region Application Config Table Constants

        /// <summary>
        /// 'Language File' inside tblAppConfig
        /// </summary>
        public const string FIELD_NAME_TBLAPPCONFIG_LANGUAGE = "fldDefaultLanguageFile";

        #endregion Application config table constants

        /// <summary>
        /// 'Height' inside tblCustomProgramStepPipettingHeight.
        /// </summary>
        public const string FIELD_NAME_TBLCUSTOMPROGRAMSTEPPIPETTINGHEIGHT_HEIGHT = "fldHeight";

        #endregion Fields
    }
}
