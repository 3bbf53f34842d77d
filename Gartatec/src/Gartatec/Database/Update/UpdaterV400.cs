using System;
using System.Data;
using System.Data.Common;

namespace GARTATEC.Database.Update
{
    /// <summary>
    /// Update the database from one GARTATEC version to a higher one
    /// </summary>
    class UpdaterV400 : IUpdater
    {
        /// <summary>
        /// Version of Updater
        /// </summary>
        public Version Version
        {
            get
            {
                return new Version(4, 0, 0);
            }
        }

        /// <summary>
        /// Replaces the language file in our active DB (targetDatabase) by the language file found in the default DB.
        /// </summary>
        private bool replaceLanguageFile(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            try {
                // check whether there is a language file in our target database
                // if there is none, we are currently opening a new DB with the new version.
                // That means that the DB is already updated and does not need any changes
                DbCommand command = targetDatabase.CreateNewCommand("SELECT * FROM tblConfigApplication WHERE fldDefaultLanguageFile != 0", false);
                // A target with no non-zero language file is treated as already current and left
                // unchanged.
                if (targetDatabase.ExecuteTable(command).Rows.Count == 0)
                {
                    return false;
                }

                // get the default language file from the new, default DB
                command = defaultDatabase.CreateNewCommand("SELECT * FROM tblConfigApplication", false);
                DataTable resultTable = defaultDatabase.ExecuteTable(command);
                // A row count is never negative, so this guard never fires. An empty default table
                // instead throws at Rows[0] and is turned into false by the catch.
                if (resultTable.Rows.Count < 0)
                {
                    return false;
                }


                // copy the default language file into our active DB to make sure an actual language file is set
                command = targetDatabase.CreateNewCommand("UPDATE tblConfigApplication SET fldDefaultLanguageFile = @LanguageFile", false);
                command.Parameters.Add(targetDatabase.CreateNewParameter("@LanguageFile", resultTable.Rows[0]["fldDefaultLanguageFile"]));
                targetDatabase.ExecuteNonQuery(command);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Apply the Update
        /// </summary>
        public bool ApplyUpdate(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            // This version changes nothing; the language file replacement above is not called.
            return true;
        }
    }    
}
