using System;
using System.Collections.Generic;
using System.Data.Common;
using BusinessObject.CustomProgram;
using GARTATEC.Database;

namespace GARTATEC.Database.Update
{
    class UpdaterV4700 : IUpdater
    {
        /// <summary>
        /// Version of Updater
        /// </summary>
        public Version Version
        {
            get
            {
                return new Version(4, 7, 0);
            }
        }

        /// <summary>
        /// Apply the update.
        /// Since version 4.7.0 the deletion of a custom program is not just deleting the custom program anymore,
        /// but also deleting every custom program step. The custom program steps depend on the version of the custom 
        /// program and so it would become necessary to delete every step seperately.
        /// Since version 4.7.0 is compatible to all custom programs in library gen1 and gen2, all custom programs are still in
        /// the library after the update. So we start the update process with deleting every gen1 custom program using the new
        /// deletion procedure.
        /// </summary>
        public bool ApplyUpdate(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            // library gen1
            if (targetDatabase.Libraries[0] != null)
            {
                // The list is a snapshot, so deleting a program while iterating does not change
                // the collection being enumerated.
                List<CustomProgram> cstmPrgms = new List<CustomProgram>(targetDatabase.Libraries[0].CustomPrograms);
                foreach (CustomProgram item in cstmPrgms)
                {
                    // Only TeachInPip programs are deleted; every other generation stays in the
                    // library.
                    if (item.Generation == CustomProgramGeneration.Generation1)
                    {
                        // Update4700Delete is used here because a deletion also has to remove each
                        // program's steps.
                        targetDatabase.Update4700Delete(item);
                    }
                }
            }

            // library gen2
            if (targetDatabase.Libraries[1] != null)
            {
                // Libraries[1] is read without a length check, so Libraries must hold at least two
                // entries.
                List<CustomProgram> cstmPrgms = new List<CustomProgram>(targetDatabase.Libraries[1].CustomPrograms);
                foreach (CustomProgram item in cstmPrgms)
                {
                    if (item.Generation == CustomProgramGeneration.Generation1)
                    {
                        targetDatabase.Update4700Delete(item);
                    }
                }
            }

            // The lower-case table name is used as written. Reference tables are refreshed only
            // after the deletions.
            GenUpdateFcts.CopyOneTableFromDbToAnother("tblpipettetype", targetDatabase, defaultDatabase);

            GenUpdateFcts.CopyOneTableFromDbToAnother("tblPipetteTypeVolumeTypeMap", targetDatabase, defaultDatabase);

            GenUpdateFcts.CopyOneTableFromDbToAnother("tblPipettorImages", targetDatabase, defaultDatabase);

            return true;
        }
    }
}
