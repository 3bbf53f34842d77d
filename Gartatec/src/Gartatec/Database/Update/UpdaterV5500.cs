/*
 * Brings a database to version 5.5.0. It first rewrites a description in tblVersion. It then
 * handles six reference tables in the same way: each is passed to DeleteTable and afterwards
 * copied from the default database. Finally it copies the pipetting-height step table without
 * deleting it first. All of the work goes through GenUpdateFcts helpers, and ApplyUpdate returns
 * true whenever it completes.
 */
using System;
using System.Data.OleDb;
using System.Data.Common;
using BusinessObject.CustomProgram;
using GARTATEC.Database.Update;
using GARTATEC.Database;

namespace GARTATEC.Database.Update
{
    /// <summary>
    /// Update the database from one GARTATEC version to a higher one
    /// </summary>
    class UpdaterV5500 : IUpdater
    {
        /// <summary>
        /// Version of Updater
        /// </summary>
        public Version Version
        {
            get
            {
                return new Version(5, 5, 0);
            }
        }

        public bool ApplyUpdate(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            // Writes the framework text into fldDescription of tblVersion; the value 2 is passed
            // through unchanged to ModifyValueInTable.
            GenUpdateFcts.ModifyValueInTable("tblVersion", "fldDescription", 2, ".NET Framework 4.7.2", targetDatabase);

            // Each DeleteTable call comes right before the copy of the same table, so the target
            // ends up with the default database's content; swapping the two calls would remove the
            // freshly copied data.
            GenUpdateFcts.DeleteTable("tblLibraryVolumeTypeMap", targetDatabase);
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblLibraryVolumeTypeMap", targetDatabase, defaultDatabase);

            GenUpdateFcts.DeleteTable("tblPipetteTypeVolumeTypeMap", targetDatabase);
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblPipetteTypeVolumeTypeMap", targetDatabase, defaultDatabase);

            GenUpdateFcts.DeleteTable("tblLibrary", targetDatabase);
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblLibrary", targetDatabase, defaultDatabase);

            GenUpdateFcts.DeleteTable("tblTipSpacingType", targetDatabase);
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblTipSpacingType", targetDatabase, defaultDatabase);

            GenUpdateFcts.DeleteTable("tblVolumeType", targetDatabase);
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblVolumeType", targetDatabase, defaultDatabase);

            GenUpdateFcts.DeleteTable("tblPipettorImages", targetDatabase);
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblPipettorImages", targetDatabase, defaultDatabase);

            // Unlike the six tables above, tblCustomProgramStepPipettingHeight is not deleted
            // first, so any rows it already holds are left for the copy helper to deal with.
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblCustomProgramStepPipettingHeight", targetDatabase, defaultDatabase);

            return true;
        }
    }
}
