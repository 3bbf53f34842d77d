-- Schema and seed rows of Database/DefaultDatabase.db3, the database a new installation starts from.
-- DefaultDatabase.targets runs this file through the sqlite3 command line in this folder, so readfile()
-- finds the language file and the placeholder art beside it.
-- Declared column types matter: Mono.Data.Sqlite returns smallint as Int16, int as Int32, INTEGER as
-- Int64, numeric as Decimal, bit as Boolean and blob as byte[], and the code casts to exactly these.

-- Version: row 1 application, row 2 framework, row 3 database (the newest updater, 5.7.0).
CREATE TABLE [tblVersion] ([fldId] smallint PRIMARY KEY NOT NULL, [fldMajor] int NOT NULL, [fldMinor] int NOT NULL,
  [fldBuild] int NOT NULL, [fldRevision] int NOT NULL, [fldDescription] nvarchar(50));
INSERT INTO tblVersion VALUES (1, 5, 7, 0, 0, 'Application');
INSERT INTO tblVersion VALUES (2, 4, 8, 0, 0, '.NET Framework 4.8');
INSERT INTO tblVersion VALUES (3, 5, 7, 0, 0, 'Database');

CREATE TABLE [tblColor] ([fldId] smallint PRIMARY KEY NOT NULL, [fldRed] smallint NOT NULL, [fldGreen] smallint NOT NULL,
  [fldBlue] smallint NOT NULL, [fldDescription] nvarchar(50));
INSERT INTO tblColor VALUES (1, 203, 231, 230, 'Turquoise light');
INSERT INTO tblColor VALUES (2, 0, 149, 142, 'Turquoise');
INSERT INTO tblColor VALUES (3, 255, 214, 157, 'Orange light');
INSERT INTO tblColor VALUES (4, 255, 174, 0, 'Orange');
INSERT INTO tblColor VALUES (5, 226, 230, 236, 'Silver');
INSERT INTO tblColor VALUES (6, 153, 153, 153, 'Gray dark');
INSERT INTO tblColor VALUES (7, 230, 0, 126, 'Magenta');
INSERT INTO tblColor VALUES (8, 0, 160, 198, 'Cyan');
INSERT INTO tblColor VALUES (9, 0, 150, 64, 'Green');
INSERT INTO tblColor VALUES (10, 0, 110, 183, 'Blue');
INSERT INTO tblColor VALUES (11, 120, 40, 140, 'Purple');
INSERT INTO tblColor VALUES (12, 255, 204, 0, 'Yellow');
INSERT INTO tblColor VALUES (13, 255, 255, 255, 'White');
INSERT INTO tblColor VALUES (14, 192, 192, 192, 'Gray');

-- Application configuration (row 1 = ConfigurationId.Default); colours are ids into tblColor.
CREATE TABLE [tblConfigApplication] ([fldId] smallint PRIMARY KEY NOT NULL, [fldSchemaStyleId] smallint NOT NULL,
  [fldSchemaColorId] smallint NOT NULL, [fldHomepageUri] nvarchar(255) NOT NULL, [fldAdvertisingUri] nvarchar(255) NOT NULL,
  [fldAdvertisingBackupFileName] nvarchar(255) NOT NULL, [fldAdvertisingBackupFile] blob, [fldUpdateUri] nvarchar(255) NOT NULL,
  [fldIcon] blob NOT NULL, [fldLogo] blob NOT NULL, [fldCopyright] nvarchar(100) NOT NULL,
  [fldPipettorBackColor1Id] smallint NOT NULL, [fldPipettorBackColor2Id] smallint NOT NULL,
  [fldPipettorBorderActiveColorId] smallint NOT NULL, [fldPipettorBorderInactiveColorId] smallint NOT NULL,
  [fldLibraryBackColor1Id] smallint NOT NULL, [fldLibraryBackColor2Id] smallint NOT NULL,
  [fldLibraryBorderActiveColorId] smallint NOT NULL, [fldLibraryBorderInactiveColorId] smallint NOT NULL,
  [fldGrayBackColor1Id] smallint NOT NULL, [fldGrayBackColor2Id] smallint NOT NULL, [fldGreyActiveBorderColorId] smallint NOT NULL,
  [fldDefaultLanguageFile] BLOB);
-- Style 1 is Office2007Silver; the addresses point at the local stand-in download server.
INSERT INTO tblConfigApplication VALUES (1, 1, 5, 'http://127.0.0.1:8090/', 'http://127.0.0.1:8090/', 'Advertising.html',
  CAST('<html><body></body></html>' AS BLOB), 'http://127.0.0.1:8090/', readfile('Placeholder.ico'), readfile('Placeholder.png'),
  '© 2011 Example Labs', 1, 13, 2, 1, 3, 13, 4, 3, 5, 13, 6, readfile('LanguageFile.txt'));

CREATE VIEW [viewConfigApplication] AS SELECT a.fldId, a.fldSchemaStyleId,
  s.fldRed AS fldSchemaColorR, s.fldGreen AS fldSchemaColorG, s.fldBlue AS fldSchemaColorB,
  a.fldHomepageUri, a.fldAdvertisingUri, a.fldAdvertisingBackupFileName, a.fldAdvertisingBackupFile, a.fldUpdateUri,
  a.fldIcon, a.fldLogo, a.fldCopyright,
  p1.fldRed AS fldPipettorBackColor1R, p1.fldGreen AS fldPipettorBackColor1G, p1.fldBlue AS fldPipettorBackColor1B,
  p2.fldRed AS fldPipettorBackColor2R, p2.fldGreen AS fldPipettorBackColor2G, p2.fldBlue AS fldPipettorBackColor2B,
  p3.fldRed AS fldPipettorBorderActiveColorR, p3.fldGreen AS fldPipettorBorderActiveColorG, p3.fldBlue AS fldPipettorBorderActiveColorB,
  p4.fldRed AS fldPipettorBorderInactiveColorR, p4.fldGreen AS fldPipettorBorderInactiveColorG, p4.fldBlue AS fldPipettorBorderInactiveColorB,
  l1.fldRed AS fldLibraryBackColor1R, l1.fldGreen AS fldLibraryBackColor1G, l1.fldBlue AS fldLibraryBackColor1B,
  l2.fldRed AS fldLibraryBackColor2R, l2.fldGreen AS fldLibraryBackColor2G, l2.fldBlue AS fldLibraryBackColor2B,
  l3.fldRed AS fldLibraryBorderActiveColorR, l3.fldGreen AS fldLibraryBorderActiveColorG, l3.fldBlue AS fldLibraryBorderActiveColorB,
  l4.fldRed AS fldLibraryBorderInactiveColorR, l4.fldGreen AS fldLibraryBorderInactiveColorG, l4.fldBlue AS fldLibraryBorderInactiveColorB,
  g1.fldRed AS fldGrayBackColor1R, g1.fldGreen AS fldGrayBackColor1G, g1.fldBlue AS fldGrayBackColor1B,
  g2.fldRed AS fldGrayBackColor2R, g2.fldGreen AS fldGrayBackColor2G, g2.fldBlue AS fldGrayBackColor2B,
  g3.fldRed AS fldGreyActiveBorderColorR, g3.fldGreen AS fldGreyActiveBorderColorG, g3.fldBlue AS fldGreyActiveBorderColorB
FROM tblConfigApplication a
  JOIN tblColor s ON s.fldId = a.fldSchemaColorId
  JOIN tblColor p1 ON p1.fldId = a.fldPipettorBackColor1Id JOIN tblColor p2 ON p2.fldId = a.fldPipettorBackColor2Id
  JOIN tblColor p3 ON p3.fldId = a.fldPipettorBorderActiveColorId JOIN tblColor p4 ON p4.fldId = a.fldPipettorBorderInactiveColorId
  JOIN tblColor l1 ON l1.fldId = a.fldLibraryBackColor1Id JOIN tblColor l2 ON l2.fldId = a.fldLibraryBackColor2Id
  JOIN tblColor l3 ON l3.fldId = a.fldLibraryBorderActiveColorId JOIN tblColor l4 ON l4.fldId = a.fldLibraryBorderInactiveColorId
  JOIN tblColor g1 ON g1.fldId = a.fldGrayBackColor1Id JOIN tblColor g2 ON g2.fldId = a.fldGrayBackColor2Id
  JOIN tblColor g3 ON g3.fldId = a.fldGreyActiveBorderColorId;

CREATE TABLE [tblConfigUser] ([fldId] int PRIMARY KEY NOT NULL, [fldMachineName] nvarchar(50) NOT NULL,
  [fldUserName] nvarchar(50) NOT NULL, [fldLanguageId] int NOT NULL);
CREATE TABLE [tblConfigPort] ([fldId] int PRIMARY KEY NOT NULL, [fldConfigUserId] int NOT NULL,
  [fldPortName] nvarchar(50) NOT NULL, [fldUse] bit NOT NULL);

CREATE TABLE [tblLog] ([fldId] int PRIMARY KEY NOT NULL, [fldEventDateTime] datetime NOT NULL, [fldEventMessage] text,
  [fldUserName] nvarchar(50), [fldMachineName] nvarchar(50), [fldDomain] nvarchar(50), [fldEventId] int NOT NULL,
  [fldVersion] nvarchar(20));
CREATE TABLE [tblLogException] ([fldId] int PRIMARY KEY NOT NULL, [fldLogId] int NOT NULL, [fldMessage] text,
  [fldExceptionType] nvarchar(100), [fldClass] nvarchar(100), [fldFunction] nvarchar(100), [fldSource] nvarchar(100),
  [fldCallStack] text, [fldExceptionId] int NOT NULL);

-- Volume types, one per tip size; fldMultiplicator is motor steps per microlitre (1250 steps a full stroke).
CREATE TABLE [tblVolumeType] ([fldId] smallint NOT NULL, [fldVolume] numeric NOT NULL, [fldColorId] smallint NOT NULL,
  [fldAccuracy] nvarchar(16) NOT NULL, [fldMin] numeric NOT NULL, [fldExtendedMin] numeric NOT NULL, [fldMax] numeric NOT NULL,
  [fldExtendedMax] numeric NOT NULL, [fldStepCoarse] numeric NOT NULL, [fldStepFine] numeric NOT NULL,
  [fldMultiplicator] numeric NOT NULL, [fldMultiplicatorGen2] numeric,
  CONSTRAINT [FK_tblVolumeType_0] FOREIGN KEY ([fldColorId]) REFERENCES [tblColor] ([fldId]));
INSERT INTO tblVolumeType VALUES (1, 12.5, 7, '0.00', 0.5, 0.2, 12.5, 15, 0.5, 0.02, 100, 100);
INSERT INTO tblVolumeType VALUES (2, 125, 9, '0.0', 5, 2, 125, 150, 5, 0.2, 10, 10);
INSERT INTO tblVolumeType VALUES (3, 300, 10, '0.0', 10, 5, 300, 360, 10, 0.5, 2, 2);
INSERT INTO tblVolumeType VALUES (4, 1250, 8, '0', 50, 20, 1250, 1500, 50, 1, 1, 1);
INSERT INTO tblVolumeType VALUES (5, 5000, 11, '0', 100, 50, 5000, 6000, 100, 5, 0.2, 0.2);
INSERT INTO tblVolumeType VALUES (6, 50, 12, '0.0', 2, 1, 50, 60, 2, 0.1, 25, 25);

-- Tip spacing of the adjustable-spacing pipettes, in millimetres.
CREATE TABLE [tblTipSpacingType] ([fldId] smallint PRIMARY KEY NOT NULL, [fldSpacingMax] numeric NOT NULL,
  [fldSpacingMin] numeric NOT NULL, [fldSpacingStep] numeric NOT NULL, [fldChannels] smallint NOT NULL,
  [fldDefaultFirst] numeric NOT NULL, [fldDefaultMiddle] numeric NOT NULL, [fldDefaultLast] numeric NOT NULL,
  [fldAccuracy] nvarchar(16) NOT NULL DEFAULT('0.0'));
INSERT INTO tblTipSpacingType VALUES (1, 33, 9, 0.1, 4, 9, 18, 33, '0.0');
INSERT INTO tblTipSpacingType VALUES (2, 19.8, 9, 0.1, 6, 9, 13.5, 19.8, '0.0');
INSERT INTO tblTipSpacingType VALUES (3, 14, 4.5, 0.1, 8, 4.5, 9, 14, '0.0');
INSERT INTO tblTipSpacingType VALUES (4, 9, 4.5, 0.1, 12, 4.5, 6, 9, '0.0');

-- Pipette types, pipettes and libraries share the id space of tblCustomProgramOwner.
CREATE TABLE [tblCustomProgramOwner] ([fldId] smallint PRIMARY KEY NOT NULL);
INSERT INTO tblCustomProgramOwner VALUES (1), (2), (3), (4), (5), (6), (8), (9), (10), (11), (12), (13), (14), (21), (22), (23), (24);

-- One pipette type per firmware id (GetInfoFirmwareIdTyp); fldModelCode -1 stands for any model.
CREATE TABLE [tblpipettetype] ([fldId] smallint PRIMARY KEY NOT NULL, [fldTipSpacingId] smallint NULL,
  [fldMultiChannel] bit NOT NULL, [fldImage] blob, [fldModelCode] smallint NOT NULL, [fldFirmwareId] smallint NOT NULL,
  [fldChannels] smallint NOT NULL DEFAULT(1), [fldVoyager] bit NOT NULL DEFAULT(0),
  CONSTRAINT [FK_tblPipetteType_0] FOREIGN KEY ([fldTipSpacingId]) REFERENCES [tblTipSpacingType] ([fldId]),
  CONSTRAINT [FK_tblPipetteType_1] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramOwner] ([fldId]));
INSERT INTO tblpipettetype VALUES (1, NULL, 0, NULL, -1, 1, 1, 0);     -- Pipette
INSERT INTO tblpipettetype VALUES (2, NULL, 1, NULL, -1, 2, 96, 0);    -- V96
INSERT INTO tblpipettetype VALUES (3, NULL, 0, NULL, -1, 3, 1, 0);     -- SGE
INSERT INTO tblpipettetype VALUES (4, NULL, 0, NULL, -1, 4, 1, 0);     -- PipetteII
INSERT INTO tblpipettetype VALUES (5, NULL, 0, NULL, -1, 5, 0, 0);     -- Assist
INSERT INTO tblpipettetype VALUES (6, NULL, 1, NULL, -1, 6, 96, 0);    -- V96II
INSERT INTO tblpipettetype VALUES (8, 3, 1, NULL, -1, 8, 8, 1);        -- VoyagerII
INSERT INTO tblpipettetype VALUES (9, NULL, 0, NULL, -1, 9, 0, 0);     -- AssistPlus
INSERT INTO tblpipettetype VALUES (10, NULL, 0, NULL, -1, 10, 1, 0);   -- PipetteIII
INSERT INTO tblpipettetype VALUES (11, 3, 1, NULL, -1, 11, 8, 1);      -- VoyagerIII
INSERT INTO tblpipettetype VALUES (12, NULL, 1, NULL, -1, 12, 96, 0);  -- Mini96
INSERT INTO tblpipettetype VALUES (13, NULL, 0, NULL, -1, 13, 1, 0);   -- SingleChannel
INSERT INTO tblpipettetype VALUES (14, NULL, 0, NULL, -1, 14, 0, 0);   -- Intramag

CREATE TABLE [tblPipettorImages] ([fldId] smallint PRIMARY KEY NOT NULL, [fldImage] blob NOT NULL,
  CONSTRAINT [FK_tblPipettorImages_0] FOREIGN KEY ([fldId]) REFERENCES [tblpipettetype] ([fldId]));
INSERT INTO tblPipettorImages SELECT fldId, readfile('Placeholder.png') FROM tblpipettetype;

CREATE TABLE [tblPipetteTypeVolumeTypeMap] ([fldPipetteTypeId] smallint NOT NULL, [fldVolumeTypeId] smallint NOT NULL,
  CONSTRAINT [PK_tblPipetteTypeVolumeTypeMap] PRIMARY KEY ([fldPipetteTypeId], [fldVolumeTypeId]),
  CONSTRAINT [FK_tblPipetteTypeVolumeTypeMap_fldPipetteTypeId_tblPipetteType_fldId] FOREIGN KEY ([fldPipetteTypeId]) REFERENCES [tblPipetteType] ([fldId]),
  CONSTRAINT [FK_tblPipetteTypeVolumeTypeMap_fldVolumeTypeId_tblVolumeType_fldId] FOREIGN KEY ([fldVolumeTypeId]) REFERENCES [tblVolumeType] ([fldId]));
-- Handheld pipettes and the Assist robots take every tip size; 96-channel heads up to 1250 ul.
INSERT INTO tblPipetteTypeVolumeTypeMap SELECT t.fldId, v.fldId FROM tblpipettetype t, tblVolumeType v
  WHERE t.fldFirmwareId IN (1, 3, 4, 5, 9, 10);
INSERT INTO tblPipetteTypeVolumeTypeMap SELECT t.fldId, v.fldId FROM tblpipettetype t, tblVolumeType v
  WHERE t.fldFirmwareId IN (2, 6, 8, 11) AND v.fldVolume <= 1250;
INSERT INTO tblPipetteTypeVolumeTypeMap VALUES (12, 1), (12, 2), (12, 3), (12, 4), (13, 3), (13, 4);
-- Multichannel PipetteII and PipetteIII, one type per channel count (8, 12) and tip size up to 1250 ul;
-- id = channels * 1000 + firmware id * 10 + volume type id.
INSERT INTO tblCustomProgramOwner SELECT c * 1000 + f * 10 + v.fldId FROM (SELECT 4 AS f UNION SELECT 10),
  (SELECT 8 AS c UNION SELECT 12), tblVolumeType v WHERE v.fldVolume <= 1250;
INSERT INTO tblpipettetype SELECT fldId, NULL, 1, NULL, -1, fldId / 10 % 100, fldId / 1000, 0 FROM tblCustomProgramOwner WHERE fldId > 1000;
INSERT INTO tblPipettorImages SELECT fldId, readfile('Placeholder.png') FROM tblpipettetype WHERE fldId > 1000;
INSERT INTO tblPipetteTypeVolumeTypeMap SELECT fldId, fldId % 10 FROM tblpipettetype WHERE fldId > 1000;

CREATE TABLE [tblPipette] ([fldId] smallint PRIMARY KEY NOT NULL, [fldPipetteTypeId] smallint NOT NULL,
  [fldOwner] nvarchar(15) NOT NULL, [fldSerialNumber] nvarchar(10) NOT NULL,
  CONSTRAINT [FK_tblPipette_0] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramOwner] ([fldId]),
  CONSTRAINT [FK_tblPipette_1] FOREIGN KEY ([fldPipetteTypeId]) REFERENCES [tblPipetteType] ([fldId]));
CREATE TABLE tblPipetteVersion (fldId SMALLINT PRIMARY KEY, fldPipetteId SMALLINT NOT NULL, fldFirmware NVARCHAR(15),
  fldBootloader NVARCHAR(15), fldBaseUnit NVARCHAR(15), FOREIGN KEY(fldPipetteId) REFERENCES tblPipette(fldId));
CREATE TABLE [tblServiceHistory] ([fldId] INTEGER PRIMARY KEY NOT NULL, [fldPipetteId] smallint NOT NULL,
  [fldDate] datetime NOT NULL, [fldEntry] text NOT NULL,
  CONSTRAINT [FK_tblServiceHistory_0] FOREIGN KEY ([fldPipetteId]) REFERENCES [tblPipette] ([fldId]));
CREATE TABLE [tblBackup] ([fldId] INTEGER PRIMARY KEY NOT NULL, [fldDate] datetime NOT NULL, [fldContent] text NOT NULL);

-- Libraries; fldName is a language text number, fldLibraryClass the class in Gartatec.exe.
CREATE TABLE [tblLibrary] ([fldId] smallint PRIMARY KEY NOT NULL, [fldName] nvarchar(50) NOT NULL, [fldImage] blob,
  [fldStaticLibraryId] smallint NOT NULL DEFAULT(1), [fldLibraryClass] nvarchar(50) NOT NULL DEFAULT('LibraryVision'),
  CONSTRAINT [FK_tblLibrary_0] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramOwner] ([fldId]));
INSERT INTO tblLibrary VALUES (21, '177', readfile('Placeholder.png'), 1, 'LibraryVision');
INSERT INTO tblLibrary VALUES (22, '250', readfile('Placeholder.png'), 2, 'LibraryViaflo96');
INSERT INTO tblLibrary VALUES (23, '249', readfile('Placeholder.png'), 3, 'LibraryStartupPictures');
INSERT INTO tblLibrary VALUES (24, '348', readfile('Placeholder.png'), 4, 'LibraryMini96');

CREATE TABLE [tblLibraryVolumeTypeMap] ([fldLibraryId] smallint NOT NULL, [fldVolumeTypeId] smallint NOT NULL,
  CONSTRAINT [PK_tblLibraryVolumeTypeMap] PRIMARY KEY ([fldLibraryId], [fldVolumeTypeId]));
INSERT INTO tblLibraryVolumeTypeMap SELECT 21, fldId FROM tblVolumeType;
INSERT INTO tblLibraryVolumeTypeMap SELECT 22, fldId FROM tblVolumeType WHERE fldVolume <= 1250;
INSERT INTO tblLibraryVolumeTypeMap SELECT 24, fldVolumeTypeId FROM tblPipetteTypeVolumeTypeMap WHERE fldPipetteTypeId = 12;

-- Custom programs and their steps; each step kind keeps its values in its own table keyed by the step id.
CREATE TABLE [tblCustomProgram] ([fldId] smallint PRIMARY KEY NOT NULL, [fldOwnerId] smallint NOT NULL,
  [fldVolumeTypeId] smallint NOT NULL, [fldTipSpacingTypeId] smallint, [fldName] nvarchar(50) NOT NULL,
  [fldModeId] smallint NOT NULL DEFAULT(0), [fldFirmwareTypeId] smallint NOT NULL DEFAULT(1),
  [fldCreatedDate] nvarchar(20) NOT NULL DEFAULT('2012-01-01 00:00:00'), [fldLastChangedDate] nvarchar(20) NOT NULL DEFAULT('2012-01-01 00:00:00'),
  [fldGeneration] smallint NOT NULL DEFAULT 1, [fldIsAssistCstProg] bit DEFAULT False,
  [fldAssistVersion] smallint NOT NULL DEFAULT(1), [fldSortId] smallint NOT NULL DEFAULT(0),
  [fldExtendedVolume] bit NOT NULL DEFAULT(0), [fldPipetteId] smallint NOT NULL DEFAULT(0),
  CONSTRAINT [FK_tblCustomProgram_fldOwnerId] FOREIGN KEY ([fldOwnerId]) REFERENCES [tblCustomProgramOwner] ([fldId]));
CREATE TABLE [tblCustomProgramStep] ([fldId] INTEGER PRIMARY KEY NOT NULL, [fldCustomProgramId] smallint NOT NULL,
  [fldActionId] smallint NOT NULL, [fldSortId] smallint NOT NULL,
  CONSTRAINT [FK_tblCustomProgramStep_fldCustomProgramId_tblCustomProgram_fldId] FOREIGN KEY ([fldCustomProgramId]) REFERENCES [tblCustomProgram] ([fldId]));

CREATE TABLE [tblCustomProgramStepAspirate] ([fldId] smallint PRIMARY KEY NOT NULL, [fldVolume] numeric NOT NULL,
  [fldSpeed] smallint NOT NULL, [fldTracking] numeric NOT NULL DEFAULT(0.0), [fldPositionZ] numeric,
  CONSTRAINT [FK_tblCustomProgramStepAspirate_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]));
CREATE TABLE [tblCustomProgramStepDispense] ([fldId] smallint PRIMARY KEY NOT NULL, [fldVolume] numeric NOT NULL,
  [fldSpeed] smallint NOT NULL, [fldTracking] numeric NOT NULL DEFAULT(0.0), [fldPositionZ] numeric,
  CONSTRAINT [FK_tblCustomProgramStepDispense_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]));
CREATE TABLE [tblCustomProgramStepMix] ([fldId] smallint PRIMARY KEY NOT NULL, [fldVolume] numeric NOT NULL,
  [fldSpeed] smallint NOT NULL, [fldCycles] smallint NOT NULL, [fldTracking] numeric NOT NULL DEFAULT(0.0), [fldPositionZ] numeric,
  CONSTRAINT [FK_tblCustomProgramStepMix_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]));
CREATE TABLE [tblCustomProgramStepDispenseNBO] ([fldId] smallint PRIMARY KEY NOT NULL, [fldVolume] numeric NOT NULL,
  [fldSpeed] smallint NOT NULL, [fldTracking] numeric NOT NULL DEFAULT(0.0), [fldPositionZ] numeric,
  CONSTRAINT [FK_tblCustomProgramStepDispenseNBO_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]));
CREATE TABLE [tblCustomProgramStepMixNBO] ([fldId] smallint PRIMARY KEY NOT NULL, [fldVolume] numeric NOT NULL,
  [fldSpeed] smallint NOT NULL, [fldCycles] smallint NOT NULL, [fldTracking] numeric NOT NULL DEFAULT(0.0), [fldPositionZ] numeric,
  CONSTRAINT [FK_tblCustomProgramStepMixNBO_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]));
CREATE TABLE [tblCustomProgramStepPurge] ([fldId] smallint PRIMARY KEY NOT NULL, [fldSpeed] smallint NOT NULL,
  CONSTRAINT [FK_tblCustomProgramStepPurge_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]));
CREATE TABLE [tblCustomProgramStepPrompt] ([fldId] smallint PRIMARY KEY NOT NULL, [fldLine1] nvarchar(50),
  [fldLine2] nvarchar(50), [fldLine3] nvarchar(50),
  CONSTRAINT [FK_tblCustomProgramStepPrompt_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]));
CREATE TABLE [tblCustomProgramStepSpacing] ([fldId] smallint PRIMARY KEY NOT NULL, [fldSpacing] numeric NOT NULL,
  CONSTRAINT [FK_tblCustomProgramStepSpacing_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]));
CREATE TABLE tblCustomProgramStepSetZHeight (fldId smallint not null PRIMARY KEY, fldZHeight numeric not null, fldZHeightPos int not null,
  CONSTRAINT [FK_tblCustomProgramStepSetZHeight_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]));
CREATE TABLE "tblCustomProgramStepTipAlign" ("fldId" smallint PRIMARY KEY NOT NULL, "fldPositionA" int NOT NULL,
  "fldPositionB" int NOT NULL, "fldColumnDetent" int NOT NULL, "fldAlignmentStrengthA" int NOT NULL DEFAULT (null),
  "fldAlignmentStrengthB" int DEFAULT (null));
CREATE TABLE tblCustomProgramStepMoveAbsolute (fldId smallint not null PRIMARY KEY, fldPositionX numeric not null, fldPositionZ numeric not null,
  CONSTRAINT [FK_tblCustomProgramStepMoveAbsolute_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]));
CREATE TABLE tblCustomProgramStepMoveX (fldId smallint not null PRIMARY KEY, fldPositionX numeric not null,
  CONSTRAINT [FK_tblCustomProgramStepMoveX_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]));
CREATE TABLE [tblCustomProgramStepMoveY] ([fldId] smallint PRIMARY KEY NOT NULL, [fldPositionY] int NOT NULL,
  CONSTRAINT [FK_tblCustomProgramStepMoveY_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]));
CREATE TABLE tblCustomProgramStepMoveZ (fldId smallint not null PRIMARY KEY, fldPositionZ numeric not null,
  CONSTRAINT [FK_tblCustomProgramStepMoveZ_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]));
CREATE TABLE tblCustomProgramStepDelay (fldId smallint not null PRIMARY KEY, fldDelay numeric not null,
  CONSTRAINT [FK_tblCustomProgramStepDelay_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]));
CREATE TABLE tblCustomProgramStepLoop (fldId smallint not null PRIMARY KEY, fldLoopToStep int not null, fldLoopCount int not null,
  CONSTRAINT [FK_tblCustomProgramStepLoop_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]));
CREATE TABLE [tblCustomProgramStepCall] ([fldId] smallint not null, [fldStringSize] int default(0), [fldNameSubProgram] text DEFAULT (NULL));
CREATE TABLE [tblCustomProgramStepTimer] ([fldId] smallint PRIMARY KEY NOT NULL, [fldUnit] bit NOT NULL, [fldDelay] int NOT NULL,
  CONSTRAINT [FK_tblCustomProgramStepTimer_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]));
CREATE TABLE [tblCustomProgramStepPipettingHeight] ([fldId] smallint PRIMARY KEY NOT NULL, [fldHeight] numeric NOT NULL,
  CONSTRAINT [FK_tblCustomProgramStepPipettingHeight_fldId_tblCustomProgramStep_fldId] FOREIGN KEY ([fldId]) REFERENCES [tblCustomProgramStep] ([fldId]));
