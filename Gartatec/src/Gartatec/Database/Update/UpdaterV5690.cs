/*
 * Upgrade step for 5.6.9 that rebuilds tblCustomProgramStep in the target database with the
 * columns, primary key and foreign key to tblCustomProgram given in the CREATE statement, keeping
 * every existing row. Foreign key checks are turned off around the rebuild, so dropping and
 * renaming the table is not blocked by constraints.
 */
namespace GARTATEC.Database.Update
{
    using System;
    using System.Data.Common;

    /// <summary>
    /// Sqlite doesn't allow to alter a constraint so its needed to create a new table.
    /// </summary>
    internal class UpdaterV5690 : IUpdater
    {
        #region Properties (2)

        public Version Version
        {
            get { return new Version(5, 6, 9); }
        }

        #endregion Properties

        #region Methods (1)

        public bool ApplyUpdate(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            DbCommand preComm = targetDatabase.CreateNewCommand("PRAGMA foreign_keys=OFF;");

            DbCommand createTableComm = targetDatabase.CreateNewCommand("CREATE TABLE [tmp] ([fldId] INTEGER PRIMARY KEY NOT NULL,[fldCustomProgramId] smallint NOT NULL,[fldActionId] smallint NOT NULL,[fldSortId] smallint NOT NULL,CONSTRAINT[FK_tblCustomProgramStep_fldCustomProgramId_tblCustomProgram_fldId] FOREIGN KEY([fldCustomProgramId]) REFERENCES[tblCustomProgram]([fldId]));");
            // SELECT * copies by column position, so the old table's columns must match the four
            // new columns in count and order.
            DbCommand copyComm = targetDatabase.CreateNewCommand("INSERT INTO tmp SELECT * FROM tblCustomProgramStep;");
            DbCommand dropComm = targetDatabase.CreateNewCommand("DROP TABLE tblCustomProgramStep;");
            DbCommand renameComm = targetDatabase.CreateNewCommand("ALTER TABLE tmp RENAME TO tblCustomProgramStep;");

            DbCommand postComm = targetDatabase.CreateNewCommand("PRAGMA foreign_keys=ON;");

            return targetDatabase.ExecuteNonQuery(preComm) == -1
                && targetDatabase.ExecuteNonQuery(createTableComm) == 0
                && targetDatabase.ExecuteNonQuery(copyComm) >= 0
                && targetDatabase.ExecuteNonQuery(dropComm) == 0
                && targetDatabase.ExecuteNonQuery(renameComm) == 0
                && targetDatabase.ExecuteNonQuery(postComm) == -1;
        }

        #endregion Methods
    }
}
