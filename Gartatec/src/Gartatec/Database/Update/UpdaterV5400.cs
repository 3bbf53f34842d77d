/*
 * Brings a database to version 5.4.0 by copying the pipette types, the pipette-type-to-volume-type
 * map and the pipettor images from the default database into the target.
 */
using System;
using System.Data.OleDb;
using System.Data.Common;
using BusinessObject.CustomProgram;

namespace GARTATEC.Database.Update
{
    /// <summary>
    /// Update the database from one GARTATEC version to a higher one
    /// </summary>
    class UpdaterV5400 : IUpdater
    {
        /// <summary>
        /// Version of Updater
        /// </summary>
        public Version Version
        {
            get
            {
                return new Version(5, 4, 0);
            }
        }

        public bool ApplyUpdate(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblpipettetype", targetDatabase, defaultDatabase);
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblPipetteTypeVolumeTypeMap", targetDatabase, defaultDatabase);
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblPipettorImages", targetDatabase, defaultDatabase);
            // The copy results are not checked, so the update reports success whatever the copies
            // returned.
            return true;
        }
    }
}
