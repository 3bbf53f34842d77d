using System;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;

namespace GARTATEC.Database.Update
{
    /// <summary>
    /// Update the database from one GARTATEC version to a higher one
    /// </summary>
    class UpdaterV420 : IUpdater
    {
        /// <summary>
        /// Version of Updater
        /// </summary>
        public Version Version
        {
            get
            {
                return new Version(4, 2, 0);
            }
        }

        /// <summary>
        ///  Replaces the volumetypes in the targetDatabase with the data of the default database
        /// </summary>
        /// <param name="targetDatabase">DB whos data shall be replaced</param>
        /// <param name="defaultDatabase">DB whos data shall be used</param>
        private void ReplaceVolumeTypeFromDefaultDatabase(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            // Get the all VolumeTypes from the default database
            DbCommand commandSource = defaultDatabase.CreateNewCommand("SELECT * FROM tblVolumeType", false);
            // The default rows are read before the target is changed, so a failed read leaves the
            // target intact.
            DataTable resultTableSource = defaultDatabase.ExecuteTable(commandSource);

            // delete all existing data
            DbCommand commandTarget = targetDatabase.CreateNewCommand("DELETE FROM tblVolumeType", false);
            targetDatabase.ExecuteNonQuery(commandTarget);

            //add new colum
            commandTarget = targetDatabase.CreateNewCommand("ALTER TABLE tblVolumeType ADD COLUMN fldMultiplicatorGen2 numeric", false);
            targetDatabase.ExecuteNonQuery(commandTarget);

            // add all types from the default DB
            foreach (DataRow dataRow in resultTableSource.Rows)
            {
                // The twelve positional values must match the target column order once
                // fldMultiplicatorGen2 has been appended as the last column.
                commandTarget = targetDatabase.CreateNewCommand("INSERT INTO tblVolumeType VALUES(@fldId, @fldVolume, @fldColorId, @fldAccuracy, @fldMin, @fldExtendedMin, @fldMax, @fldExtendedMax, @fldStepCoarse, @fldStepFine, @fldMultiplicator, @fldMultiplicatorGen2)", false);
                commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@fldId", dataRow["fldId"]));
                commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@fldVolume", dataRow["fldVolume"]));
                commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@fldColorId", dataRow["fldColorId"]));
                commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@fldAccuracy", dataRow["fldAccuracy"]));
                commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@fldMin", dataRow["fldMin"]));
                commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@fldExtendedMin", dataRow["fldExtendedMin"]));
                commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@fldMax", dataRow["fldMax"]));
                commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@fldExtendedMax", dataRow["fldExtendedMax"]));
                commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@fldStepCoarse", dataRow["fldStepCoarse"]));
                commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@fldStepFine", dataRow["fldStepFine"]));
                commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@fldMultiplicator", dataRow["fldMultiplicator"]));
                // The default database must already contain fldMultiplicatorGen2, or the column
                // lookup throws.
                commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@fldMultiplicatorGen2", dataRow["fldMultiplicatorGen2"]));
                targetDatabase.ExecuteNonQuery(commandTarget);
            }
        }

        /// <summary>
        ///  Replaces the pipettetype to volumetype mapping from the DB with the data of the default database
        /// </summary>
        /// <param name="targetDatabase">DB whos data shall be replaced</param>
        /// <param name="defaultDatabase">DB whos data shall be used</param>
        private void ReplacePipetteTypeVolumeTypeMap(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            // Get the all mappings from the default database
            DbCommand commandSource = defaultDatabase.CreateNewCommand("SELECT * FROM tblPipetteTypeVolumeTypeMap", false);
            DataTable resultTableSource = defaultDatabase.ExecuteTable(commandSource);

            // delete all existing data
            DbCommand commandTarget = targetDatabase.CreateNewCommand("DELETE FROM tblPipetteTypeVolumeTypeMap", false);
            targetDatabase.ExecuteNonQuery(commandTarget);

            // add all types from the default DB
            foreach (DataRow dataRow in resultTableSource.Rows)
            {
                commandTarget = targetDatabase.CreateNewCommand("INSERT INTO tblPipetteTypeVolumeTypeMap VALUES(@fldPipetteTypeId, @fldVolumeTypeId)", false);
                commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@fldPipetteTypeId", dataRow["fldPipetteTypeId"]));
                commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@fldVolumeTypeId", dataRow["fldVolumeTypeId"]));
                targetDatabase.ExecuteNonQuery(commandTarget);
            }
        }

        /// <summary>
        ///  Replaces the library to volumetype mapping from the DB with the data of the default database
        /// </summary>
        /// <param name="targetDatabase">DB whos data shall be replaced</param>
        /// <param name="defaultDatabase">DB whos data shall be used</param>
        private void ReplaceLibraryVolumeTypeMap(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            // Get the all mappings from the default database
            DbCommand commandSource = defaultDatabase.CreateNewCommand("SELECT * FROM tblLibraryVolumeTypeMap", false);
            DataTable resultTableSource = defaultDatabase.ExecuteTable(commandSource);

            // delete all existing data
            DbCommand commandTarget = targetDatabase.CreateNewCommand("DELETE FROM tblLibraryVolumeTypeMap", false);
            targetDatabase.ExecuteNonQuery(commandTarget);

            // add all types from the default DB
            foreach (DataRow dataRow in resultTableSource.Rows)
            {
                commandTarget = targetDatabase.CreateNewCommand("INSERT INTO tblLibraryVolumeTypeMap VALUES(@fldLibraryId, @fldVolumeTypeId)", false);
                commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@fldLibraryId", dataRow["fldLibraryId"]));
                commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@fldVolumeTypeId", dataRow["fldVolumeTypeId"]));
                targetDatabase.ExecuteNonQuery(commandTarget);
            }
        }

        /// <summary>
        /// Apply the Update. The pipette and volume types shall be replaced by the data of the default DB
        /// </summary>
        public bool ApplyUpdate(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
                        
            // Pipette types are copied first, then volume types, then the two maps that reference
            // them.
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblPipetteType", targetDatabase, defaultDatabase);
            ReplaceVolumeTypeFromDefaultDatabase(targetDatabase, defaultDatabase);
            ReplacePipetteTypeVolumeTypeMap(targetDatabase, defaultDatabase);
            ReplaceLibraryVolumeTypeMap(targetDatabase, defaultDatabase);
            return true;
        }
    }    
}
