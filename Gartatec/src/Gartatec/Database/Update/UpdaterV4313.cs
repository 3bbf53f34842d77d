using System;
using System.Data.OleDb;
using System.Data.Common;

namespace GARTATEC.Database.Update
{
    /// <summary>
    /// Update the database from one GARTATEC version to a higher one
    /// </summary>
    class UpdaterV4313 : IUpdater
    {
        /// <summary>
        /// Version of Updater
        /// </summary>
        public Version Version
        {
            get
            {
                return new Version(4, 3, 13);
            }
        }

        /// <summary>
        /// Apply the Update. The CustomPrograms shall be adapted according to the new gen2 standards
        /// The default custom program shall be inserted into the DB
        /// </summary>
        public bool ApplyUpdate(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            // Any result of this call is ignored, and the update always reports true.
            GenUpdateFcts.InsertCustomProgramsFromOneDbToAnother(targetDatabase, defaultDatabase);
            return true;
        }
    }
}
