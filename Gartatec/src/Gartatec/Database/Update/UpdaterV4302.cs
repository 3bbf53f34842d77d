using System;
using System.Data.OleDb;
using System.Data.Common;

namespace GARTATEC.Database.Update
{
    /// <summary>
    /// Update the database from one GARTATEC version to a higher one
    /// </summary>
    class UpdaterV4302 : IUpdater
    {
        /// <summary>
        /// Version of Updater
        /// </summary>
        public Version Version
        {
            get
            {
                return new Version(4, 3, 2);
            }
        }

        /// <summary>
        /// Create the table for CustomProgramStepCall if it does not exist already
        /// </summary>
        private void CreateTableForCustomProgramStepCall(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {           
            // The table is created only when it is missing, so this step can be repeated.
            if (GenUpdateFcts.CheckIfTableIsExistingInDb("tblCustomProgramStepCall", targetDatabase) == false)
            {       // Table not existing, create it

                DbCommand command = targetDatabase.CreateNewCommand("CREATE TABLE [tblCustomProgramStepCall] (", false);
                command.CommandText += " [fldId] smallint not null,";
                command.CommandText += " [fldStringSize] int default(0),";
                command.CommandText += " [fldNameSubProgram] text DEFAULT (NULL)";
                command.CommandText += ")";

                targetDatabase.ExecuteNonQuery(command);
            }
        }

        /// <summary>
        /// Adds the column for tracking in the steps that support tracking, if these columns do not already exist.
        /// </summary>
        /// <comments>
        /// default = 0 means false.
        /// For more information about how the command Text is structured, look at 
        /// http://www.java2s.com/Tutorial/OleDB-DDL/0140__OleDB-DDL-Data-Types/AddColumnnumericnotnullDEFAULT0.0.htm
        /// </comments>
        private void AddColumnForTrackingInAspirateDispenseAndMixSteps(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {            
            // Each step table is checked on its own, so a partly applied earlier run is completed
            // rather than failing.
            if (GenUpdateFcts.CheckIfColumnInTableIsExisting("tblCustomProgramStepAspirate", "fldTracking", targetDatabase) == false)
            {
                // NOT NULL with DEFAULT(0.0) gives existing rows 0, which means tracking is off.
                DbCommand command = targetDatabase.CreateNewCommand(@"ALTER TABLE tblCustomProgramStepAspirate ADD COLUMN fldTracking numeric not null DEFAULT(0.0)", false);
                targetDatabase.ExecuteNonQuery(command);
            }

            if (GenUpdateFcts.CheckIfColumnInTableIsExisting("tblCustomProgramStepDispense", "fldTracking", targetDatabase) == false)
            {
                DbCommand command = targetDatabase.CreateNewCommand("ALTER TABLE tblCustomProgramStepDispense ADD COLUMN fldTracking numeric not null DEFAULT(0.0)", false);
                targetDatabase.ExecuteNonQuery(command);
            }

            if (GenUpdateFcts.CheckIfColumnInTableIsExisting("tblCustomProgramStepMix", "fldTracking", targetDatabase) == false)
            {
                DbCommand command = targetDatabase.CreateNewCommand("ALTER TABLE tblCustomProgramStepMix ADD COLUMN fldTracking numeric not null DEFAULT(0.0)", false);
                targetDatabase.ExecuteNonQuery(command);
            }
        }        

        /// <summary>
        /// Apply the Update
        /// </summary>
        public bool ApplyUpdate(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {            
            // The copy results are ignored, and the update reports true regardless.
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblPipetteType", targetDatabase, defaultDatabase);
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblPipettorImages", targetDatabase, defaultDatabase);
            CreateTableForCustomProgramStepCall(targetDatabase, defaultDatabase);
            AddColumnForTrackingInAspirateDispenseAndMixSteps(targetDatabase, defaultDatabase);
            // The map is copied after the pipette types and images it refers to.
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblPipetteTypeVolumeTypeMap", targetDatabase, defaultDatabase);
            return true;
        }
    }
}
