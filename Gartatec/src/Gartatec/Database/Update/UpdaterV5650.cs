/*
 * Upgrade step for 5.6.5 that changes nothing in either database and always reports success, so
 * this version passes with no schema or data change.
 */
namespace GARTATEC.Database.Update
{
    using System;
    using System.Data.Common;

    internal class UpdaterV5650 : IUpdater
    {
        #region Properties (2)

        public Version Version
        {
            get { return new Version(5, 6, 5); }
        }

        #endregion Properties

        #region Methods (1)

        public bool ApplyUpdate(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            return true;
        }

        #endregion Methods
    }
}
