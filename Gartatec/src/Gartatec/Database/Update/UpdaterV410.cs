using System;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;

namespace GARTATEC.Database.Update
{
    /// <summary>
    /// Update the database from one GARTATEC version to a higher one
    /// </summary>
    class UpdaterV410 : IUpdater
    {
        /// <summary>
        /// Version of Updater
        /// </summary>
        public Version Version
        {
            get
            {
                return new Version(4, 1, 0);
            }
        }

        /// <summary>
        ///  Replaces the pipettetype to volumetype mapping by the newly created table from the default database
        /// </summary>
        private void ReplaceVolumeTypesFromDefaultDataBase(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            // Get the all mappings from the default database
            DbCommand commandSource = defaultDatabase.CreateNewCommand("SELECT * FROM tblPipetteTypeVolumeTypeMap", false);
            DataTable resultTableSource = defaultDatabase.ExecuteTable(commandSource);

            // The whole map is cleared before the reinsert. If the default table is empty, the
            // target ends up with no mappings.
            DbCommand commandTarget = targetDatabase.CreateNewCommand("DELETE FROM tblPipetteTypeVolumeTypeMap", false);
            targetDatabase.ExecuteNonQuery(commandTarget);

            foreach (DataRow dataRow in resultTableSource.Rows)
            {
                // One INSERT per default row, with positional values that rely on the two-column
                // layout of the table.
                commandTarget = targetDatabase.CreateNewCommand("INSERT INTO tblPipetteTypeVolumeTypeMap VALUES(@fldPipetteTypeId, @fldVolumeTypeId)", false);
                commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@fldPipetteTypeId", dataRow["fldPipetteTypeId"]));
                commandTarget.Parameters.Add(targetDatabase.CreateNewParameter("@fldVolumeTypeId", dataRow["fldVolumeTypeId"]));
                targetDatabase.ExecuteNonQuery(commandTarget);
            }
        }

        /// <summary>
        /// Apply the Update
        /// </summary>
        public bool ApplyUpdate(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {

            // Exceptions are not caught, so the update reports true only when the replacement ran
            // through.
            ReplaceVolumeTypesFromDefaultDataBase(targetDatabase, defaultDatabase);
            return true;
        }
    }    
}
