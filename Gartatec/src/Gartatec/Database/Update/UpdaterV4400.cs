using System;
using System.Data.OleDb;
using System.Data.Common;

namespace GARTATEC.Database.Update
{
    /// <summary>
    /// Update the database from one GARTATEC version to a higher one
    /// </summary>
    class UpdaterV4400 : IUpdater
    {
        /// <summary>
        /// Version of Updater
        /// </summary>
        public Version Version
        {
            get
            {
                return new Version(4, 4, 0);
            }
        }

        /// <summary>
        /// Apply the Update. The Library volume type map shall be added to already existing ones.
        /// The pipette type volume type map shall be replaced by the latest version
        /// </summary>
        public bool ApplyUpdate(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {   
            // Library volume type table has been added in this version. Just add all the data in case it's new.
            // The data is handled that way because primary keys are needed and simple replacing won't work.
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblLibraryVolumeTypeMap", targetDatabase, defaultDatabase);


            // The old database didn't have proper primary keys, so we just replace the content
            // instead of adding it piece by piece.
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblPipetteTypeVolumeTypeMap", targetDatabase, defaultDatabase);
            return true;
        }
    }
}
