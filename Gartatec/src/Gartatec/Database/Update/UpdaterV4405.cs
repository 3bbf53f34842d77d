using System;
using System.Data.OleDb;
using System.Data.Common;

namespace GARTATEC.Database.Update
{
    /// <summary>
    /// Update the database from one GARTATEC version to a higher one
    /// </summary>
    class UpdaterV4405 : IUpdater
    {
        /// <summary>
        /// Version of Updater
        /// </summary>
        public Version Version
        {
            get
            {
                return new Version(4, 4, 5);
            }
        }

        /// <summary>
        /// Apply the Update.
        /// </summary>
        public bool ApplyUpdate(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            // Pipette type automatically adds additional pipette types,
            // meaning we have to replace it instead of copying piece by piece.
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblPipetteType", targetDatabase, defaultDatabase);
            // Images are refreshed together with the pipette types.
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblPipettorImages", targetDatabase, defaultDatabase);

            // Tip spacing type automatically gained a new entry, which should be
            // changed on all existing systems.
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblTipSpacingType", targetDatabase, defaultDatabase);

            return true;
        }
    }
}
