namespace GARTATEC.Database.Update
{
    using System;
    using System.Data.Common;

    /// <summary>
    /// Upgrade step for version 5.7.0, which reloads the pipette types and their images from the
    /// default database.
    /// </summary>
    internal class UpdaterV5700 : IUpdater
    {
        #region Properties (2)

        public Version Version
        {
            get { return new Version(5, 7, 0); }
        }

        #endregion Properties

        #region Methods (1)

        public bool ApplyUpdate(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            GenUpdateFcts.DeleteTable("tblpipettetype", targetDatabase);
            bool pipettetype = GenUpdateFcts.CopyOneTableFromDbToAnother("tblpipettetype", targetDatabase, defaultDatabase);

            GenUpdateFcts.DeleteTable("tblPipettorImages", targetDatabase);
            // The image copy runs even when the type copy failed. The result is true only if both
            // copies succeeded.
            return pipettetype && GenUpdateFcts.CopyOneTableFromDbToAnother("tblPipettorImages", targetDatabase, defaultDatabase);
        }

        #endregion Methods
    }
}
