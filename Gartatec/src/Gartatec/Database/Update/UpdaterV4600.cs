/*
 * Brings a database to version 4.6.0 by copying four tables from the default database into the
 * target: the NBO dispense and mix step tables, the timer step table and the tip spacing types.
 */
using System;
using System.Data.OleDb;
using System.Data.Common;
using BusinessObject.CustomProgram;

namespace GARTATEC.Database.Update
{
    class UpdaterV4600 : IUpdater
    {
        /// <summary>
        /// Version of Updater
        /// </summary>
        public Version Version
        {
            get
            {
                return new Version(4, 6, 0);
            }
        }

        /// <summary>
        /// Apply the update.
        /// </summary >
        public bool ApplyUpdate(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblCustomProgramStepDispenseNBO", targetDatabase, defaultDatabase);

            GenUpdateFcts.CopyOneTableFromDbToAnother("tblCustomProgramStepMixNBO", targetDatabase, defaultDatabase);

            GenUpdateFcts.CopyOneTableFromDbToAnother("tblCustomProgramStepTimer", targetDatabase, defaultDatabase);

            GenUpdateFcts.CopyOneTableFromDbToAnother("tblTipSpacingType", targetDatabase, defaultDatabase);

            // The results of the copies are ignored, so the update reports success even if a copy
            // fails.
            return true;
        }
    }
}
