using System;
using System.Data.OleDb;
using System.Data.Common;

namespace GARTATEC.Database.Update
{
    /// <summary>
    /// Update the database from one GARTATEC version to a higher one
    /// </summary>
    class UpdaterV4311 : IUpdater
    {
        /// <summary>
        /// Version of Updater
        /// </summary>
        public Version Version
        {
            get
            {
                return new Version(4, 3, 11);
            }
        }

        /// <summary>
        /// Apply the Update. The Pipette Type Volume type map shall be replaced by the data of the default DB
        /// </summary>
        public bool ApplyUpdate(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {        
            // Copying the map again brings the target in line with the map shipped in the current
            // default database.
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblPipetteTypeVolumeTypeMap", targetDatabase, defaultDatabase);
            return true;
        }
    }
}
