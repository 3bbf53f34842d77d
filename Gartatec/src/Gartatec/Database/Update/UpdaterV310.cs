/*
 * Migrates a target database to version 3.1.0 by comparing it with a default database and carrying
 * schema changes and reference data across. ApplyUpdate runs six steps in a fixed order: two
 * colour rows, a language-file BLOB column, two custom-program columns, a rebuilt tip-align step
 * table, tables and custom programs copied from the default database, and finally removal of
 * tblLanguage. Four of the steps first look in the target for a marker row or column and return
 * early, so a second run does not repeat their schema changes. Only the copy step reports failure;
 * the other steps return nothing and let exceptions through, except the tblLanguage removal, which
 * swallows them.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using BusinessObject.CustomProgram;

namespace GARTATEC.Database.Update
{
    /// <summary>
    /// Update the database from one GARTATEC version to a higher one
    /// </summary>
    class UpdaterV310 : IUpdater
    {
        /// <summary>
        /// Version of Updater
        /// </summary>
        public Version Version
        {
            get
            {
                return new Version(3, 1, 0);
            }
        }

        /// <summary>
        /// Apply the Update
        /// </summary>
        public bool ApplyUpdate(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            // retval starts true and only the result of AddNewCustomProgramsFromDefaultDataBase
            // can turn it false, because the other steps give no result.
            bool retval = true;
            AddNewColorsToTblColor(targetDatabase, defaultDatabase);
            UpdateConfigApplicationTable(targetDatabase, defaultDatabase);
            UpdateCustomProgramTable(targetDatabase, defaultDatabase);
            UpdateCustomProgramStepTipAlignTable(targetDatabase, defaultDatabase);
            retval = retval && AddNewCustomProgramsFromDefaultDataBase(targetDatabase, defaultDatabase);
            // Runs even when the copy step failed, since retval is only read at the return.
            RemoveLanguageTable(targetDatabase);
            return retval;
        }

        /// <summary>
        /// Adds new Colors: White and Gray to tblColor
        /// </summary>
        private void AddNewColorsToTblColor(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        { 
             // Check whether the new colors are already existing
            DbCommand commandTarget = targetDatabase.CreateNewCommand("SELECT * FROM tblColor WHERE fldId=13 OR fldId=14", false);
            DataTable resultTargetTable = targetDatabase.ExecuteTable(commandTarget);
            // A count of 2 means both ids 13 and 14 are present; with zero or one of them the
            // method goes on and inserts both rows from the default database.
            if (resultTargetTable.Rows.Count == 2)
            {           // The Colors White and Gray already exist.
                return;
            }

            // Get the new Colors from the default database
            commandTarget = defaultDatabase.CreateNewCommand("SELECT * FROM tblColor WHERE fldId=13 OR fldId=14", false);
            DataTable resultTable = defaultDatabase.ExecuteTable(commandTarget);

            // If the default database lacks either id, nothing is inserted and the method ends
            // without any signal.
            if (resultTable.Rows.Count == 2)
            {
                // Insert a single new color
                for (int idxColor = 0; idxColor < 2; idxColor++ )
                {
                    // Each row carries its own fldId, so the order in which the select returns ids
                    // 13 and 14 does not matter.
                    DataRow dataRow = resultTable.Rows[idxColor];

                    // VALUES is positional, so tblColor's columns must be in the order fldId,
                    // fldRed, fldGreen, fldBlue, fldDescription for each value to land in the
                    // right column.
                    commandTarget = targetDatabase.CreateNewCommand("INSERT INTO tblColor VALUES(@fldId, @fldRed, @fldGreen, @fldBlue, @fldDescription)", false);
                    commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@fldId",  dataRow["fldId"]));
                    commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@fldRed",  dataRow["fldRed"]));
                    commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@fldGreen", dataRow["fldGreen"]));
                    commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@fldBlue", dataRow["fldBlue"]));
                    commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@fldDescription", dataRow["fldDescription"]));

                    targetDatabase.ExecuteNonQuery(commandTarget);
                }
            }
        }

        /// <summary>
        /// Removes table tblLanguage
        /// </summary>
        private void RemoveLanguageTable(IGartatecDatabaseManager targetDatabase)
        {
            try
            {
                // The select's result is not used; any exception from the select or the drop is
                // caught and ignored, so a target without tblLanguage still finishes the update.
                DbCommand command = targetDatabase.CreateNewCommand(string.Format("SELECT * FROM {0}", "tblLanguage"), false);
                DataTable result = targetDatabase.ExecuteTable(command);
                command = targetDatabase.CreateNewCommand("DROP TABLE tblLanguage", false);
                targetDatabase.ExecuteNonQuery(command);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Updates the fldDefaultLanguageFile in table tblConfigApplication from LanguageNbr to LanguageFile
        /// </summary>
        private void UpdateConfigApplicationTable(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        { 
             // Check whether the updated column is already existing
            if (GenUpdateFcts.CheckIfColumnInTableIsExisting("tblConfigApplication", "fldDefaultLanguageFile", targetDatabase) == true)
            {           // Column with changed data type is already existing
                return;
            }

            // Change the column data type from string to binary
            DbCommand commandTarget = targetDatabase.CreateNewCommand("ALTER TABLE tblConfigApplication ADD COLUMN fldDefaultLanguageFile BLOB", false);
            targetDatabase.ExecuteNonQuery(commandTarget);

            commandTarget = defaultDatabase.CreateNewCommand("SELECT * FROM tblConfigApplication", false);
            DataTable resultTable = defaultDatabase.ExecuteTable(commandTarget);
            // If the default database has no configuration row, the new column is left without any
            // value being written.
            if (resultTable.Rows.Count <= 0)
            {
                return;
            }

            // There is no WHERE clause, so every row of the target's tblConfigApplication receives
            // the language file taken from the first row of the default database.
            commandTarget = targetDatabase.CreateNewCommand("UPDATE tblConfigApplication SET fldDefaultLanguageFile = @LanguageFile", false);
            commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@LanguageFile", resultTable.Rows[0]["fldDefaultLanguageFile"]));
            commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@fldPipettorBackColor2Id", "13"));
            commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@fldLibraryBackColor2Id", "14"));
            targetDatabase.ExecuteNonQuery(commandTarget);
          }

        /// <summary>
        /// Updates the CustomProgram table.
        /// Adds columns fldGeneration and fldIsAssistCstProg
        /// </summary>
        private void UpdateCustomProgramTable(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        { 
             // Check whether the new column is already existing
            if (GenUpdateFcts.CheckIfColumnInTableIsExisting("tblCustomProgram", "fldGeneration", targetDatabase) == true)
            {           // Column is already existing
                return;
            }
            // NOT NULL with DEFAULT 1 gives every existing custom program generation 1 when the
            // column is added.
            DbCommand command = targetDatabase.CreateNewCommand("ALTER TABLE tblCustomProgram ADD COLUMN fldGeneration smallint NOT NULL DEFAULT 1", false);
            targetDatabase.ExecuteNonQuery(command);
            command = targetDatabase.CreateNewCommand("ALTER TABLE tblCustomProgram ADD COLUMN fldIsAssistCstProg bit DEFAULT False", false);
            targetDatabase.ExecuteNonQuery(command);          
        }

        /// <summary>
        /// Add the new TableEntries into the existing columns
        /// </summary>
        private bool AddNewCustomProgramsFromDefaultDataBase(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            // The three step tables get their fldTracking column, with a decimal zero as default,
            // before any table or custom program is copied in.
            GenUpdateFcts.AddColumnToTable("tblCustomProgramStepAspirate", "fldTracking", 0.0m, targetDatabase);
            GenUpdateFcts.AddColumnToTable("tblCustomProgramStepDispense", "fldTracking", 0.0m, targetDatabase);
            GenUpdateFcts.AddColumnToTable("tblCustomProgramStepMix", "fldTracking", 0.0m, targetDatabase);

            // Each copy has to succeed before the next one runs; the first failure returns false
            // and skips the remaining copies and the custom-program insert.
            bool retVal = GenUpdateFcts.CopyOneTableFromDbToAnother("tblPipetteType", targetDatabase, defaultDatabase);
            if (!retVal)
                return false;

            retVal = GenUpdateFcts.CopyOneTableFromDbToAnother("tblPipettorImages", targetDatabase, defaultDatabase);
            if (!retVal)
                return false;

            retVal = GenUpdateFcts.CopyOneTableFromDbToAnother("tblCustomProgramStepCall", targetDatabase, defaultDatabase);
            if (!retVal)
                return false;

            // The outcome of the insert is not checked; once the three copies have succeeded, the
            // method reports true.
            GenUpdateFcts.InsertCustomProgramsFromOneDbToAnother(targetDatabase, defaultDatabase);
            return true;
        }   

        /// <summary>
        /// Update the custom program step TipAlign table, suppress fldAlignmentStrength and add 
        /// fldAlignmentStrengthA and fldAlignmentStrengthB
        /// </summary>
        private void UpdateCustomProgramStepTipAlignTable(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            // Check whether the updated column is already existing
            if (GenUpdateFcts.CheckIfColumnInTableIsExisting("tblCustomProgramStepTipAlign", "fldAlignmentStrengthA", targetDatabase) == true)
            {           // Column with changed data type is already existing
                return;
            }

            // Read all existing Custom Programs from the target database
            DbCommand command = targetDatabase.CreateNewCommand("SELECT * FROM tblCustomProgramStepTipAlign", false);
            // The rows are read into memory before the drop, because after it they are the only
            // copy of the tip-align step data.
            DataTable resultTable = targetDatabase.ExecuteTable(command);

            // Remove the old table
             command = targetDatabase.CreateNewCommand("DROP TABLE tblCustomProgramStepTipAlign", false);
            targetDatabase.ExecuteNonQuery(command);

            // Create the updated table
            command = targetDatabase.CreateNewCommand("", false);
            // The column order here must match the positional VALUES list of the insert in the
            // loop, so both have to change together.
            command.CommandText += "CREATE TABLE \"tblCustomProgramStepTipAlign\"";
            command.CommandText += "(\"fldId\" smallint PRIMARY KEY  NOT NULL ,";
            command.CommandText += "\"fldPositionA\" int NOT NULL ,";
            command.CommandText += "\"fldPositionB\" int NOT NULL ,";
            command.CommandText += "\"fldColumnDetent\" int NOT NULL ,";
            command.CommandText += "\"fldAlignmentStrengthA\" int NOT NULL DEFAULT (null) ,";
            command.CommandText += "\"fldAlignmentStrengthB\" int DEFAULT (null))";
            targetDatabase.ExecuteNonQuery(command);

            // Copy all existing data into the updated table
            DataRow dataRow;
            // An empty old table leaves the new table empty.
            for (int idxStep = 0; idxStep < resultTable.Rows.Count; idxStep++)
            {          
                dataRow = resultTable.Rows[idxStep];

                command = targetDatabase.CreateNewCommand("INSERT INTO tblCustomProgramStepTipAlign VALUES(@fldId, @fldPositionA, @fldPositionB, @fldColumnDetent, @fldAlignmentStrengthA, @fldAlignmentStrengthB)", false);
                command.Parameters.Add(targetDatabase.CreateNewParameter("@fldId",  dataRow["fldId"]));
                command.Parameters.Add(targetDatabase.CreateNewParameter("@fldPositionA",  dataRow["fldPositionA"]));
                command.Parameters.Add(targetDatabase.CreateNewParameter("@fldPositionB", dataRow["fldPositionB"]));
                command.Parameters.Add(targetDatabase.CreateNewParameter("@fldColumnDetent", dataRow["fldColumnDetent"]));
                // The old single strength becomes strength A and strength B is set to 0; for
                // example, a step with fldAlignmentStrength 5 ends up with A = 5 and B = 0.
                command.Parameters.Add(targetDatabase.CreateNewParameter("@fldAlignmentStrengthA", dataRow["fldAlignmentStrength"]));
                command.Parameters.Add(targetDatabase.CreateNewParameter("@fldAlignmentStrengthB", 0));

                targetDatabase.ExecuteNonQuery(command);
            }
        }
    }
}
