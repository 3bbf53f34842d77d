/*
 * Migrates the target from pipettor tables to pipette tables, refreshes two application settings
 * and removes tblCharSize. Pipette type rows and pipette-type-to-volume-type pairs come from the
 * default database. Pipette rows and their firmware builds are carried over from the target's own
 * tblPipettor. ApplyUpdate runs the pipette type redesign first because both tblPipette and
 * tblPipetteTypeVolumeTypeMap declare foreign keys into the new tblPipetteType. Each old table is
 * dropped within the step that replaces it.
 */
using System;
using System.Data;
using System.Data.Common;
using GARTATEC.Images;

namespace GARTATEC.Database.Update
{
    class UpdaterV301 : IUpdater
    {
        public Version Version
        {
            get { return new Version(3, 0, 1); }
        }

        /// <summary>
        /// Always returns true once all five steps finish; an exception from any statement leaves
        /// the later steps unrun.
        /// </summary>
        public bool ApplyUpdate(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            RedesignPipetteTypeTable(targetDatabase, defaultDatabase);
            RedesignPipetteTable(targetDatabase);
            RedesignPipetteTypeVolumeTypeTable(targetDatabase, defaultDatabase);
            RemoveCharSizeTable(targetDatabase);
            RefreshApplicationConfig(targetDatabase, defaultDatabase);

            return true;
        }

        /// <summary>
        /// Copies two single values from the default database's tblConfigApplication into the
        /// target's. The UPDATEs have no WHERE clause, so every row of the target table receives
        /// each value.
        /// </summary>
        private void RefreshApplicationConfig(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            var dbCmd = defaultDatabase.CreateNewCommand("SELECT fldAdvertisingBackupFile FROM tblConfigApplication", false);
            byte[] advertisingBlob = defaultDatabase.GetDbValue<byte[]>(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("UPDATE tblConfigApplication SET fldAdvertisingBackupFile = @blob", false);
            dbCmd.Parameters.Add(targetDatabase.CreateNewParameter("@blob", advertisingBlob));
            targetDatabase.ExecuteNonQuery(dbCmd);

            dbCmd = defaultDatabase.CreateNewCommand("SELECT fldCopyright FROM tblConfigApplication", false);
            string copyright = defaultDatabase.GetDbValue<string>(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("UPDATE tblConfigApplication SET fldCopyright = @copyright", false);
            dbCmd.Parameters.Add(targetDatabase.CreateNewParameter("@copyright", copyright));
            targetDatabase.ExecuteNonQuery(dbCmd);
        }

        private void RemoveCharSizeTable(IGartatecDatabaseManager targetDatabase)
        {
            DbCommand dbCmd = targetDatabase.CreateNewCommand("DROP TABLE tblCharSize", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
        }

        /// <summary>
        /// Rows are copied from the default database, not from the target's old tblPipettorType,
        /// which is dropped afterwards. Because fldId also references tblCustomProgramOwner, each
        /// copied id needs a matching owner row in the target.
        /// </summary>
        private void RedesignPipetteTypeTable(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            DbCommand dbCmd = targetDatabase.CreateNewCommand("", false);
            dbCmd.CommandText += "CREATE TABLE [tblPipetteType] (";
            dbCmd.CommandText += " [fldId] smallint PRIMARY KEY NOT NULL,";
            dbCmd.CommandText += " [fldTipSpacingId] smallint NULL,";
            dbCmd.CommandText += " [fldMultiChannel] bit NOT NULL,";
            dbCmd.CommandText += " [fldImage] blob,";
            dbCmd.CommandText += " [fldModelCode] smallint NOT NULL,";
            dbCmd.CommandText += " [fldFirmwareId] smallint NOT NULL,";
            dbCmd.CommandText += " CONSTRAINT [FK_tblPipetteType_0] FOREIGN KEY ([fldTipSpacingId]) REFERENCES [tblTipSpacingType] ([fldId]),";
            dbCmd.CommandText += " CONSTRAINT [FK_tblPipetteType_1] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramOwner] ([fldId])";
            dbCmd.CommandText += ")";
            targetDatabase.ExecuteNonQuery(dbCmd);

            dbCmd = defaultDatabase.CreateNewCommand("SELECT * FROM tblPipetteType", false);
            var table = defaultDatabase.ExecuteTable(dbCmd);
            foreach (DataRow row in table.Rows)
            {
                // Values bind by position in the VALUES list, so the parameter order must follow
                // the column order of the CREATE above.
                dbCmd = targetDatabase.CreateNewCommand("INSERT INTO tblPipetteType VALUES(@fldId, @fldTipSpacingId, @fldMultiChannel, @fldImage, @fldModelCode, @fldFirmwareId)", false);
                dbCmd.Parameters.Add(targetDatabase.CreateNewParameter("@fldId", row["fldId"]));
                dbCmd.Parameters.Add(targetDatabase.CreateNewParameter("@fldTipSpacingId", row["fldTipSpacingId"]));
                dbCmd.Parameters.Add(targetDatabase.CreateNewParameter("@fldMultiChannel", row["fldMultiChannel"]));
                dbCmd.Parameters.Add(targetDatabase.CreateNewParameter("@fldImage", row["fldImage"]));
                dbCmd.Parameters.Add(targetDatabase.CreateNewParameter("@fldModelCode", row["fldModelCode"]));
                dbCmd.Parameters.Add(targetDatabase.CreateNewParameter("@fldFirmwareId", row["fldFirmwareId"]));
                targetDatabase.ExecuteNonQuery(dbCmd);
            }

            dbCmd = targetDatabase.CreateNewCommand("DROP TABLE tblPipettorType", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
        }

        /// <summary>
        /// Splits the target's tblPipettor rows into two tables: version data goes to
        /// tblPipetteVersion and identity data goes to tblPipette. The rows are read once, before
        /// tblPipettor is dropped, and the same result table feeds both insert loops.
        /// </summary>
        private void RedesignPipetteTable(IGartatecDatabaseManager targetDatabase)
        {
            DbCommand dbCmd = targetDatabase.CreateNewCommand("", false);
            dbCmd.CommandText += "CREATE TABLE tblPipetteVersion(";
            dbCmd.CommandText += " fldId SMALLINT PRIMARY KEY,";
            dbCmd.CommandText += " fldPipetteId SMALLINT NOT NULL,";
            dbCmd.CommandText += " fldFirmware NVARCHAR(15),";
            dbCmd.CommandText += " fldBootloader NVARCHAR(15),";
            dbCmd.CommandText += " fldBaseUnit NVARCHAR(15),";
            dbCmd.CommandText += " FOREIGN KEY(fldPipetteId) REFERENCES tblPipette(fldId)";
            dbCmd.CommandText += ")";
            targetDatabase.ExecuteNonQuery(dbCmd);

            dbCmd = targetDatabase.CreateNewCommand("SELECT * FROM tblPipettor", false);
            var table = targetDatabase.ExecuteTable(dbCmd);
            // Version rows get consecutive keys starting at 1 in row order; for example, three
            // pipettors produce keys 1, 2 and 3, each pointing through fldPipetteId at its
            // pipettor's fldId.
            int pk = 0;
            foreach (DataRow row in table.Rows)
            {
                pk++;
                dbCmd = targetDatabase.CreateNewCommand(String.Format("INSERT INTO tblPipetteVersion VALUES(@pk, @pipetteId, @firmware, @bootloader, @baseUnit)"), false);
                dbCmd.Parameters.Add(targetDatabase.CreateNewParameter("@pk", pk));
                dbCmd.Parameters.Add(targetDatabase.CreateNewParameter("@pipetteId", row["fldId"]));
                // fldBuild becomes the firmware string; the bootloader and base unit are not read
                // from the row, and every migrated row gets "0.0.0" for both.
                dbCmd.Parameters.Add(targetDatabase.CreateNewParameter("@firmware", row["fldBuild"]));
                dbCmd.Parameters.Add(targetDatabase.CreateNewParameter("@bootloader", "0.0.0"));
                dbCmd.Parameters.Add(targetDatabase.CreateNewParameter("@baseUnit", "0.0.0"));
                targetDatabase.ExecuteNonQuery(dbCmd);
            }

            dbCmd = targetDatabase.CreateNewCommand("DROP TABLE tblPipettor", false);
            targetDatabase.ExecuteNonQuery(dbCmd);

            // tblPipette is created after tblPipettor is dropped, and it is filled from the rows
            // already held in table.
            dbCmd = targetDatabase.CreateNewCommand("", false);
            dbCmd.CommandText += "CREATE TABLE [tblPipette] (";
            dbCmd.CommandText += " [fldId] smallint PRIMARY KEY NOT NULL,";
            dbCmd.CommandText += " [fldPipetteTypeId] smallint NOT NULL,";
            dbCmd.CommandText += " [fldOwner] nvarchar(15) NOT NULL,";
            dbCmd.CommandText += " [fldSerialNumber] nvarchar(10) NOT NULL,";
            dbCmd.CommandText += " CONSTRAINT [FK_tblPipette_0] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramOwner] ([fldId]),";
            dbCmd.CommandText += " CONSTRAINT [FK_tblPipette_1] FOREIGN KEY ([fldPipetteTypeId]) REFERENCES [tblPipetteType] ([fldId])";
            dbCmd.CommandText += ")";
            targetDatabase.ExecuteNonQuery(dbCmd);

            foreach (DataRow row in table.Rows)
            {
                pk++;
                dbCmd = targetDatabase.CreateNewCommand(String.Format("INSERT INTO tblPipette VALUES(@pk, @pipettorTypeId, @owner, @serialNumber)"), false);
                // Each pipette keeps its old fldId as its key, so the fldPipetteId values written
                // into tblPipetteVersion point at the right pipette. The old fldPipettorTypeId
                // feeds the new fldPipetteTypeId and is expected to name a type copied into
                // tblPipetteType.
                dbCmd.Parameters.Add(targetDatabase.CreateNewParameter("@pk", row["fldId"]));
                dbCmd.Parameters.Add(targetDatabase.CreateNewParameter("@pipettorTypeId", row["fldPipettorTypeId"]));
                dbCmd.Parameters.Add(targetDatabase.CreateNewParameter("@owner", row["fldOwner"]));
                dbCmd.Parameters.Add(targetDatabase.CreateNewParameter("@serialNumber", row["fldSerialNumber"]));
                targetDatabase.ExecuteNonQuery(dbCmd);
            }
        }

        /// <summary>
        /// Creates the map with a composite primary key, so each pair of pipette type and volume
        /// type appears at most once. It fills the map from the default database's copy, then drops
        /// the target's old tblPipettorTypeVolumeTypeMap.
        /// </summary>
        private void RedesignPipetteTypeVolumeTypeTable(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            DbCommand dbCmd = targetDatabase.CreateNewCommand("", false);
            dbCmd.CommandText += "CREATE TABLE [tblPipetteTypeVolumeTypeMap] (";
            dbCmd.CommandText += " [fldPipetteTypeId] smallint NOT NULL,";
            dbCmd.CommandText += " [fldVolumeTypeId] smallint NOT NULL,";
            dbCmd.CommandText += " CONSTRAINT [PK_tblPipetteTypeVolumeTypeMap] PRIMARY KEY ([fldPipetteTypeId], [fldVolumeTypeId]),";
            dbCmd.CommandText += " CONSTRAINT [FK_tblPipetteTypeVolumeTypeMap_fldPipetteTypeId_tblPipetteType_fldId] FOREIGN KEY ([fldPipetteTypeId]) REFERENCES [tblPipetteType] ([fldId]),";
            dbCmd.CommandText += " CONSTRAINT [FK_tblPipetteTypeVolumeTypeMap_fldVolumeTypeId_tblVolumeType_fldId] FOREIGN KEY ([fldVolumeTypeId]) REFERENCES [tblVolumeType] ([fldId])";
            dbCmd.CommandText += ")";
            targetDatabase.ExecuteNonQuery(dbCmd);

            dbCmd = defaultDatabase.CreateNewCommand("SELECT * FROM tblPipetteTypeVolumeTypeMap", false);
            var table = defaultDatabase.ExecuteTable(dbCmd);
            foreach (DataRow row in table.Rows)
            {
                dbCmd = targetDatabase.CreateNewCommand("INSERT INTO tblPipetteTypeVolumeTypeMap VALUES(@fldPipetteTypeId, @fldVolumeTypeId)", false);
                dbCmd.Parameters.Add(targetDatabase.CreateNewParameter("@fldPipetteTypeId", row["fldPipetteTypeId"]));
                dbCmd.Parameters.Add(targetDatabase.CreateNewParameter("@fldVolumeTypeId", row["fldVolumeTypeId"]));
                targetDatabase.ExecuteNonQuery(dbCmd);
            }

            dbCmd = targetDatabase.CreateNewCommand("DROP TABLE tblPipettorTypeVolumeTypeMap", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
        }
    }
}
