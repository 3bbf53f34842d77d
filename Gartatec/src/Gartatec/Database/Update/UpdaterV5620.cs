/*
 * Upgrades a target database to 5.6.2 by deleting tblConfigFrameSize; unlike the 5.6.0 step,
 * nothing is copied back from the default database.
 */
namespace GARTATEC.Database.Update
{
    using System;
    using System.Data.Common;

    internal class UpdaterV5620 : IUpdater
    {
        #region Properties (2)

        public Version Version
        {
            get { return new Version(5, 6, 2); }
        }

        #endregion Properties

        #region Methods (1)

        public bool ApplyUpdate(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            // tblConfigFrameSize
            GenUpdateFcts.DeleteTable("tblConfigFrameSize", targetDatabase);

            // Reports success without checking the delete.
            return true;
        }

        #endregion Methods
    }
}
