/*
 * Migrates a database to the 2.0 layout in two phases: first SQL run against the target manager,
 * then a copy of example programs from the default manager through the library object model.
 * ApplyUpdate fixes the order of the SQL phase: library rows and columns, then custom program
 * columns, then rebuilding the tables whose column types change, then creating seven new step
 * tables. After that it drops tblUpdateScript, and only then does the object-level copy. The SQL
 * helpers share nothing but the target manager. ImageToByteArray supplies the PNG bytes for the
 * library image parameters.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using GARTATEC.Images;
using GARTATEC.Library;

namespace GARTATEC.Database.Update
{
    /// <summary>
    /// Holds no state; each ApplyUpdate call works only through the two managers passed in.
    /// </summary>
    class UpdaterV200 : IUpdater
    {
        private byte[] ImageToByteArray(Image image)
        {
            MemoryStream ms = new MemoryStream();
            image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            return ms.ToArray();
        }

        /// <summary>
        /// Builds a new Version on every read; Version(2, 0) leaves the build part undefined (-1),
        /// so under System.Version comparison it sorts below 2.0.2 and 3.0.1.
        /// </summary>
        public Version Version
        {
            get { return new Version(2, 0); }
        }

        /// <summary>
        /// Always returns true once every statement has run. The object copy comes last, after the
        /// target already has the new columns and the library rows added by
        /// ApplyLibraryTableUpdate.
        /// </summary>
        public bool ApplyUpdate(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            ApplyLibraryTableUpdate(targetDatabase);
            ApplyCustomProgramTableUpdate(targetDatabase);
            ApplyDataTypeChangesUpdate(targetDatabase);
            ApplyNewCustomProgramStepUpdate(targetDatabase);

            // tblUpdateScript is dropped only after the four schema steps have run; if any earlier
            // statement throws, this line is never reached and the table stays.
            var dbCmd = targetDatabase.CreateNewCommand("DROP TABLE tblUpdateScript", false);
            targetDatabase.ExecuteNonQuery(dbCmd);

            CopyCustomProgramExamples(targetDatabase, defaultDatabase);

            return true;
        }

        /// <summary>
        /// Pairs libraries across the two databases by exact runtime type, not by name or id, and
        /// appends a copy of each default custom program to the matching target library. The target
        /// is expected to hold a library of every type found in the default database, because
        /// GetLibraryByType returns null when none matches.
        /// </summary>
        private void CopyCustomProgramExamples(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            foreach (Library.Library library in defaultDatabase.Libraries)
            {
                Library.Library targetLibrary = GetLibraryByType(targetDatabase, library.GetType());

                foreach (BusinessObject.CustomProgram.CustomProgram customProgram in library.CustomPrograms)
                {
                    // Adds the result of Copy, not the default database's own instance.
                    targetLibrary.CustomPrograms.Add(customProgram.Copy());
                }

            }
        }

        /// <summary>
        /// Linear scan that returns the first library whose runtime type equals type exactly; a
        /// subclass does not match, and null comes back when no library has that type.
        /// </summary>
        private Library.Library GetLibraryByType(IGartatecDatabaseManager databaseManager, Type type)
        {
            foreach (Library.Library library in databaseManager.Libraries)
            {
                if (library.GetType() == type)
                {
                    return library;
                }
            }

            return null;
        }

        /// <summary>
        /// Adds seven step-detail tables. Each one uses fldId both as its primary key and as a
        /// foreign key to tblCustomProgramStep, so a detail row shares its id with exactly one step
        /// row. tblCustomProgramStep must already exist in the target.
        /// </summary>
        private void ApplyNewCustomProgramStepUpdate(IGartatecDatabaseManager targetDatabase)
        {
            var dbCmd = targetDatabase.CreateNewCommand("CREATE TABLE tblCustomProgramStepSetZHeight" +
                "(fldId smallint not null PRIMARY KEY," +
                "fldZHeight numeric not null," +
                "fldZHeightPos int not null," +
                "CONSTRAINT [FK_tblCustomProgramStepSetZHeight_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]))", false);
            targetDatabase.ExecuteNonQuery(dbCmd);

            dbCmd = targetDatabase.CreateNewCommand("CREATE TABLE tblCustomProgramStepTipAlign" +
                "(fldId smallint not null PRIMARY KEY," +
                "fldPositionA int not null," +
                "fldPositionB int not null," +
                "fldColumnDetent int not null," +
                "fldAlignmentStrength int not null," +
                "CONSTRAINT [FK_tblCustomProgramStepTipAlign_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]))", false);
            targetDatabase.ExecuteNonQuery(dbCmd);

            dbCmd = targetDatabase.CreateNewCommand("CREATE TABLE tblCustomProgramStepMoveAbsolute" +
                "(fldId smallint not null PRIMARY KEY," +
                "fldPositionX numeric not null," +
                "fldPositionZ numeric not null," +
                "CONSTRAINT [FK_tblCustomProgramStepMoveAbsolute_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]))", false);
            targetDatabase.ExecuteNonQuery(dbCmd);

            dbCmd = targetDatabase.CreateNewCommand("CREATE TABLE tblCustomProgramStepMoveX" +
                "(fldId smallint not null PRIMARY KEY," +
                "fldPositionX numeric not null," +
                "CONSTRAINT [FK_tblCustomProgramStepMoveX_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]))", false);
            targetDatabase.ExecuteNonQuery(dbCmd);

            dbCmd = targetDatabase.CreateNewCommand("CREATE TABLE tblCustomProgramStepMoveZ" +
                "(fldId smallint not null PRIMARY KEY," +
                "fldPositionZ numeric not null," +
                "CONSTRAINT [FK_tblCustomProgramStepMoveZ_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]))", false);
            targetDatabase.ExecuteNonQuery(dbCmd);

            dbCmd = targetDatabase.CreateNewCommand("CREATE TABLE tblCustomProgramStepDelay" +
                "(fldId smallint not null PRIMARY KEY," +
                "fldDelay numeric not null," +
                "CONSTRAINT [FK_tblCustomProgramStepDelay_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]))", false);
            targetDatabase.ExecuteNonQuery(dbCmd);

            dbCmd = targetDatabase.CreateNewCommand("CREATE TABLE tblCustomProgramStepLoop" +
                "(fldId smallint not null PRIMARY KEY," +
                "fldLoopToStep int not null," +
                "fldLoopCount int not null," +
                "CONSTRAINT [FK_tblCustomProgramStepLoop_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]))", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
        }

        /// <summary>
        /// Changes column types by rebuilding six tables. Each goes through the same four steps:
        /// rename the old table to tmp_&lt;name&gt;, create the table under the old name with the
        /// new definition, copy the rows across, then drop the temporary table. The ALTER
        /// statements here only rename, so the rebuild is what changes the types.
        /// </summary>
        private void ApplyDataTypeChangesUpdate(IGartatecDatabaseManager targetDatabase)
        {
            // Renaming first frees the name for the new definition while the old rows stay
            // readable under the temporary name.
            DbCommand dbCmd = targetDatabase.CreateNewCommand("ALTER TABLE tblCustomProgramStepAspirate RENAME TO tmp_tblCustomProgramStepAspirate", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("CREATE TABLE [tblCustomProgramStepAspirate] " +
                "([fldId] smallint PRIMARY KEY NOT NULL," +
                "[fldVolume] numeric NOT NULL," +
                "[fldSpeed] smallint NOT NULL," +
                "CONSTRAINT [FK_tblCustomProgramStepAspirate_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]))", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            // SELECT * copies by column position, not by name, so the CREATE above must list the
            // same columns in the same order as the old table; an added, dropped or reordered
            // column would shift or reject the copied values.
            dbCmd = targetDatabase.CreateNewCommand("INSERT INTO tblCustomProgramStepAspirate SELECT * FROM tmp_tblCustomProgramStepAspirate", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("DROP TABLE tmp_tblCustomProgramStepAspirate", false);
            targetDatabase.ExecuteNonQuery(dbCmd);

            dbCmd = targetDatabase.CreateNewCommand("ALTER TABLE tblCustomProgramStepDispense RENAME TO tmp_tblCustomProgramStepDispense", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("CREATE TABLE [tblCustomProgramStepDispense] " +
                "([fldId] smallint PRIMARY KEY NOT NULL," +
                "[fldVolume] numeric NOT NULL," +
                "[fldSpeed] smallint NOT NULL," +
                "CONSTRAINT [FK_tblCustomProgramStepDispense_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]))", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("INSERT INTO tblCustomProgramStepDispense SELECT * FROM tmp_tblCustomProgramStepDispense", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("DROP TABLE tmp_tblCustomProgramStepDispense", false);
            targetDatabase.ExecuteNonQuery(dbCmd);

            dbCmd = targetDatabase.CreateNewCommand("ALTER TABLE tblCustomProgramStepMix RENAME TO tmp_tblCustomProgramStepMix", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("CREATE TABLE [tblCustomProgramStepMix] " +
                "([fldId] smallint PRIMARY KEY NOT NULL," +
                "[fldVolume] numeric NOT NULL," +
                "[fldSpeed] smallint NOT NULL," +
                "[fldCycles] smallint NOT NULL," +
                "CONSTRAINT [FK_tblCustomProgramStepMix_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]))", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("INSERT INTO tblCustomProgramStepMix SELECT * FROM tmp_tblCustomProgramStepMix", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("DROP TABLE tmp_tblCustomProgramStepMix", false);
            targetDatabase.ExecuteNonQuery(dbCmd);

            dbCmd = targetDatabase.CreateNewCommand("ALTER TABLE tblCustomProgramStepSpacing RENAME TO tmp_tblCustomProgramStepSpacing", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("CREATE TABLE [tblCustomProgramStepSpacing] " +
                "([fldId] smallint PRIMARY KEY NOT NULL," +
                "[fldSpacing] numeric NOT NULL," +
                "CONSTRAINT [FK_tblCustomProgramStepSpacing_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]))", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("INSERT INTO tblCustomProgramStepSpacing SELECT * FROM tmp_tblCustomProgramStepSpacing", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("DROP TABLE tmp_tblCustomProgramStepSpacing", false);
            targetDatabase.ExecuteNonQuery(dbCmd);

            dbCmd = targetDatabase.CreateNewCommand("ALTER TABLE tblTipSpacingType RENAME TO tmp_tblTipSpacingType", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("CREATE TABLE [tblTipSpacingType] " +
                "([fldId] smallint PRIMARY KEY NOT NULL," +
                "[fldSpacingMax] numeric NOT NULL," +
                "[fldSpacingMin] numeric NOT NULL," +
                "[fldSpacingStep] numeric NOT NULL," +
                "[fldChannels] smallint NOT NULL," +
                "[fldDefaultFirst] numeric NOT NULL," +
                "[fldDefaultMiddle] numeric NOT NULL," +
                "[fldDefaultLast] numeric NOT NULL)", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("INSERT INTO tblTipSpacingType SELECT * FROM tmp_tblTipSpacingType", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("DROP TABLE tmp_tblTipSpacingType", false);
            targetDatabase.ExecuteNonQuery(dbCmd);

            dbCmd = targetDatabase.CreateNewCommand("ALTER TABLE tblVolumeType RENAME TO tmp_tblVolumeType", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            // The rebuilt tblVolumeType carries a foreign key from fldColorId to tblColor, so the
            // copied fldColorId values are expected to match tblColor ids.
            dbCmd = targetDatabase.CreateNewCommand("CREATE TABLE [tblVolumeType] " +
                "([fldId] smallint NOT NULL," +
                "[fldVolume] numeric NOT NULL," +
                "[fldColorId] smallint NOT NULL," +
                "[fldAccuracy] nvarchar(16) NOT NULL," +
                "[fldMin] numeric NOT NULL," +
                "[fldExtendedMin] numeric NOT NULL," +
                "[fldMax] numeric NOT NULL," +
                "[fldExtendedMax] numeric NOT NULL," +
                "[fldStepCoarse] numeric NOT NULL," +
                "[fldStepFine] numeric NOT NULL," +
                "[fldMultiplicator] numeric NOT NULL," +
                "CONSTRAINT [FK_tblVolumeType_0] FOREIGN KEY ([fldColorId]) REFERENCES [tblColor] ([fldId]))", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("INSERT INTO tblVolumeType SELECT * FROM tmp_tblVolumeType", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("DROP TABLE tmp_tblVolumeType", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
        }

        /// <summary>
        /// The UPDATE matches on id, owner, volume type, current tip spacing type and name
        /// together, so it changes nothing when any one of them differs. Running it a second time
        /// after it has succeeded also matches nothing, because fldTipSpacingTypeId is then 4
        /// instead of 3.
        /// </summary>
        private void ApplyCustomProgramTableUpdate(IGartatecDatabaseManager targetDatabase)
        {
            var dbCmd = targetDatabase.CreateNewCommand("UPDATE tblCustomProgram SET fldTipSpacingTypeId = 4 WHERE fldId = 5 AND fldOwnerId = 21 AND fldVolumeTypeId = 3 AND fldTipSpacingTypeId = 3 AND fldName = 'EXAMPLE5'", false);
            targetDatabase.ExecuteNonQuery(dbCmd);

            // Each added column is NOT NULL with a DEFAULT, and the default fills existing rows:
            // every program gets mode 0 and firmware type 1, and both date columns receive the
            // same fixed text.
            dbCmd = targetDatabase.CreateNewCommand("ALTER TABLE tblCustomProgram ADD fldModeId smallint not null DEFAULT(0)", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("ALTER TABLE tblCustomProgram ADD fldFirmwareTypeId smallint not null DEFAULT(1)", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("ALTER TABLE tblCustomProgram ADD fldCreatedDate nvarchar(20) not null DEFAULT('2012-01-01 00:00:00')", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("ALTER TABLE tblCustomProgram ADD fldLastChangedDate nvarchar(20) not null DEFAULT('2012-01-01 00:00:00')", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
        }

        /// <summary>
        /// Tags the existing library rows and appends two more libraries, each registered as a
        /// custom program owner.
        /// </summary>
        private void ApplyLibraryTableUpdate(IGartatecDatabaseManager targetDatabase)
        {
            // The defaults tag every existing row as static id 1 with class 'LibraryVision'; the
            // UPDATE below relies on this, since it selects rows by fldStaticLibraryId = 1.
            var dbCmd = targetDatabase.CreateNewCommand("ALTER TABLE tblLibrary ADD fldStaticLibraryId smallint not null DEFAULT(1)", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("ALTER TABLE tblLibrary ADD fldLibraryClass nvarchar(50) not null DEFAULT('LibraryVision')", false);
            targetDatabase.ExecuteNonQuery(dbCmd);

            // Sets the name and image on all pre-existing rows at once, because after the column
            // was added they all carry static id 1.
            dbCmd = targetDatabase.CreateNewCommand("Update tblLibrary SET fldName = 'Vision', fldImage = @image WHERE fldStaticLibraryId = 1", false);
            dbCmd.Parameters.Add(targetDatabase.CreateNewParameter("@image", ImageToByteArray(Images.Resources.Library_Pipette_40x48)));
            targetDatabase.ExecuteNonQuery(dbCmd);

            // The new library's fldId is one above the highest tblCustomProgramOwner id, not the
            // highest tblLibrary id. The owner row with that id is inserted only after the map
            // rows below, so every statement in between computes the same value. For example, with
            // a highest owner id of 21, Viaflo96 gets 22, the four map rows pair 22 with volume
            // types 1 to 4, and owner 22 is added last.
            dbCmd = targetDatabase.CreateNewCommand("INSERT INTO tblLibrary(fldId, fldName, fldImage, fldStaticLibraryId, fldLibraryClass) VALUES((SELECT MAX(fldId) FROM tblCustomProgramOwner) + 1 , 'Viaflo96', @image , 2, 'LibraryViaflo96')", false);
            dbCmd.Parameters.Add(targetDatabase.CreateNewParameter("@image", ImageToByteArray(Images.Resources.Library_Viaflo96_40x48)));
            targetDatabase.ExecuteNonQuery(dbCmd);

            dbCmd = targetDatabase.CreateNewCommand("INSERT INTO tblLibraryVolumeTypeMap(fldLibraryId, fldVolumeTypeId) VALUES((SELECT MAX(fldId) FROM tblCustomProgramOwner) + 1, 1)", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("INSERT INTO tblLibraryVolumeTypeMap(fldLibraryId, fldVolumeTypeId) VALUES((SELECT MAX(fldId) FROM tblCustomProgramOwner) + 1, 2)", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("INSERT INTO tblLibraryVolumeTypeMap(fldLibraryId, fldVolumeTypeId) VALUES((SELECT MAX(fldId) FROM tblCustomProgramOwner) + 1, 3)", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
            dbCmd = targetDatabase.CreateNewCommand("INSERT INTO tblLibraryVolumeTypeMap(fldLibraryId, fldVolumeTypeId) VALUES((SELECT MAX(fldId) FROM tblCustomProgramOwner) + 1, 4)", false);
            targetDatabase.ExecuteNonQuery(dbCmd);

            // Inserting the owner here raises the maximum, so the next library computes 23 in the
            // example; moving this insert above the map rows would make them point at 23 instead.
            dbCmd = targetDatabase.CreateNewCommand("INSERT INTO tblCustomProgramOwner(fldId) VALUES((SELECT MAX(fldId) FROM tblCustomProgramOwner) + 1)", false);
            targetDatabase.ExecuteNonQuery(dbCmd);

            // Startup Display takes the next owner id (23 in the example) with static id 3, and
            // the insert that follows registers that id as an owner too.
            dbCmd = targetDatabase.CreateNewCommand("INSERT INTO tblLibrary(fldId, fldName, fldImage, fldStaticLibraryId, fldLibraryClass) VALUES((SELECT MAX(fldId) FROM tblCustomProgramOwner) + 1 , 'Startup Display', @image , 3, 'LibraryStartupPictures')", false);
            dbCmd.Parameters.Add(targetDatabase.CreateNewParameter("@image", ImageToByteArray(Images.Resources.Library_Pictures_40x48)));
            targetDatabase.ExecuteNonQuery(dbCmd);

            dbCmd = targetDatabase.CreateNewCommand("INSERT INTO tblCustomProgramOwner(fldId) VALUES((SELECT MAX(fldId) FROM tblCustomProgramOwner) + 1)", false);
            targetDatabase.ExecuteNonQuery(dbCmd);
        }
    }
}
