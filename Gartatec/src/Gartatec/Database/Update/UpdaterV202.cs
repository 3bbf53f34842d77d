/*
 * Renames the library rows by fldStaticLibraryId, giving static ids 1, 2 and 3 the names '177',
 * '250' and '249'. Because rows are matched by static id rather than fldId, the owner-derived
 * library ids do not matter. Always returns true.
 */
using System;
using System.Data.Common;

namespace GARTATEC.Database.Update
{
    class UpdaterV202 : IUpdater
    {
        public Version Version
        {
            get { return new Version(2, 0, 2); }
        }

        public bool ApplyUpdate(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            DbCommand dbCmd = targetDatabase.CreateNewCommand("UPDATE tblLibrary SET fldName = '177' WHERE fldStaticLibraryId = 1", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("UPDATE tblLibrary SET fldName = '250' WHERE fldStaticLibraryId = 2", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("UPDATE tblLibrary SET fldName = '249' WHERE fldStaticLibraryId = 3", false);
            targetDatabase.ExecuteNonQuery(dbCmd);

            return true;
        }
    }
}
