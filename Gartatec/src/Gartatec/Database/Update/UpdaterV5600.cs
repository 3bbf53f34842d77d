/*
 * Upgrades a target database to 5.6.0 by replacing six reference tables wholesale with the default
 * database's contents. For each table in the listed order, it deletes the table in the target and
 * then immediately copies it from the default database, before moving on to the next one.
 */
namespace GARTATEC.Database.Update
{
    using System;
    using System.Data.Common;

    internal class UpdaterV5600 : IUpdater
    {
        #region Properties (2) 

        public Version Version
        {
            get { return new Version(5, 6, 0); }
        }

        #endregion Properties 

        #region Methods (1) 

        public bool ApplyUpdate(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            // tblPipetteTypeVolumeTypeMap
            GenUpdateFcts.DeleteTable("tblPipetteTypeVolumeTypeMap", targetDatabase);
            // The copy reads from defaultDatabase and writes into targetDatabase, matching the
            // order of the helper's arguments.
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblPipetteTypeVolumeTypeMap", targetDatabase, defaultDatabase);

            // tblpipettetype
            GenUpdateFcts.DeleteTable("tblpipettetype", targetDatabase);
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblpipettetype", targetDatabase, defaultDatabase);
            
            // tblTipSpacingType
            GenUpdateFcts.DeleteTable("tblTipSpacingType", targetDatabase);
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblTipSpacingType", targetDatabase, defaultDatabase);

            // tblVolumeType
            GenUpdateFcts.DeleteTable("tblVolumeType", targetDatabase);
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblVolumeType", targetDatabase, defaultDatabase);

            // tblPipettorImages
            GenUpdateFcts.DeleteTable("tblPipettorImages", targetDatabase);
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblPipettorImages", targetDatabase, defaultDatabase);

            // tblLibrary
            GenUpdateFcts.DeleteTable("tblLibrary", targetDatabase);
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblLibrary", targetDatabase, defaultDatabase);

            // The helper results are not checked here, so the step reports success whatever the
            // deletes and copies did.
            return true;
        }

        #endregion Methods 
    }
}
