using System;
using System.Data.OleDb;
using System.Data.Common;
using BusinessObject.CustomProgram;

namespace GARTATEC.Database.Update
{
    /// <summary>
    /// Update the database from one GARTATEC version to a higher one
    /// </summary>
    class UpdaterV5110 : IUpdater
    {
        /// <summary>
        /// Version of Updater
        /// </summary>
        public Version Version
        {
            get
            {
                return new Version(5, 1, 1);
            }
        }

        public bool ApplyUpdate(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            //Add new fldAssistVersion column to Custom program table
            if (!GenUpdateFcts.CheckIfColumnInTableIsExisting("tblCustomProgram", "fldAssistVersion", targetDatabase))
                GenUpdateFcts.AddColumnToTable("tblCustomProgram", "fldAssistVersion", 1, targetDatabase);

            // The MoveY step table is copied before the reference tables are refreshed.
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblCustomProgramStepMoveY", targetDatabase, defaultDatabase);

            GenUpdateFcts.CopyOneTableFromDbToAnother("tblPipetteTypeVolumeTypeMap", targetDatabase, defaultDatabase);
            
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblpipettetype", targetDatabase, defaultDatabase);

            GenUpdateFcts.CopyOneTableFromDbToAnother("tblPipettorImages", targetDatabase, defaultDatabase);

            return true;
        }

    }
}
