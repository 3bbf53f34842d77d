namespace GARTATEC.Database.Update
{
    using System;
    using System.Data.Common;
    using System.Linq;

    /// <summary>
    /// Upgrade step for version 5.7.0, which reloads the pipette types and their images from the
    /// default database and adds what 5.7.0 keeps of programs and pipettes.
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
            bool pipetteTypesCopied = GenUpdateFcts.CopyOneTableFromDbToAnother("tblpipettetype", targetDatabase, defaultDatabase);

            GenUpdateFcts.DeleteTable("tblPipettorImages", targetDatabase);
            // The image copy runs even when the type copy failed. The result is true only if both
            // copies succeeded.
            return pipetteTypesCopied && GenUpdateFcts.CopyOneTableFromDbToAnother("tblPipettorImages", targetDatabase, defaultDatabase)
                && AddProgramColumnsAndTables(targetDatabase, defaultDatabase);
        }

        /// <summary>
        /// A program's sort order, pipette id and extended volume, and the tables of the pipettes'
        /// service history and backups, are kept since 5.7.0 and no earlier step adds them: a
        /// database from before 5.7.0 gets them as the default database has them.
        /// </summary>
        private static bool AddProgramColumnsAndTables(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            foreach (var column in new[] { "fldSortId", "fldPipetteId" })
            {
                if (!GenUpdateFcts.CheckIfColumnInTableIsExisting("tblCustomProgram", column, targetDatabase))
                    GenUpdateFcts.AddColumnToTable("tblCustomProgram", column, 0, targetDatabase);
            }

            if (!GenUpdateFcts.CheckIfColumnInTableIsExisting("tblCustomProgram", "fldExtendedVolume", targetDatabase))
                targetDatabase.ExecuteNonQuery(targetDatabase.CreateNewCommand("ALTER TABLE tblCustomProgram ADD COLUMN fldExtendedVolume bit NOT NULL DEFAULT(0)", false));

            return new[] { "tblServiceHistory", "tblBackup" }.All(table => GenUpdateFcts.CheckIfTableIsExistingInDb(table, targetDatabase)
                || GenUpdateFcts.CopyOneTableFromDbToAnother(table, targetDatabase, defaultDatabase));
        }

        #endregion Methods
    }
}
