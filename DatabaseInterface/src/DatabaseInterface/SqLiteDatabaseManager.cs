/*
 * SQLite implementation of IDatabaseManager. Every public call goes through Run, which opens a
 * connection and reports a missing file through DatabaseNotFound. Writes go through InTransaction,
 * so one connection and one transaction carry all of their commands. Volume types, tip spacing
 * types, pipette types and owners are read once on first use and cached for the manager's life.
 * Program steps are read on demand, each step's values coming from its own table and being matched
 * to step properties by column name; _stepsInMemory records which programs' steps may be rewritten
 * on save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using BusinessObject;
using BusinessObject.CustomProgram;
using BusinessObject.CustomProgram.Step;
using Mono.Data.Sqlite;

namespace DatabaseInterface
{
    /// <summary>
    /// The database in one SQLite file. Every call opens a connection of its own and closes it again
    /// (no pooling), because the file is copied, moved and deleted while managers exist, and the updaters
    /// check the exact counts that a fresh connection reports. The constructor does not touch the file.
    /// </summary>
    public class SqLiteDatabaseManager : IDatabaseManager, IDisposable
    {
        /// <summary>
        /// Step columns whose property has another name than the column without its "fld" prefix.
        /// </summary>
        private static readonly Dictionary<string, string> StepColumnProperties = new Dictionary<string, string>
        {
            { Constants.FIELD_NAME_TBLCUSTOMPROGRAMSTEPPIPETTINGHEIGHT_HEIGHT, "CurrentHeight" },
            { "fldPositionX", "MoveX" },
            { "fldAlignmentStrengthA", "AlignmentStrength" }
        };

        /// <summary>
        /// FailIfMissing makes Open throw for a missing file instead of creating an empty database,
        /// and Run turns that into DatabaseNotFound.
        /// </summary>
        private readonly string _connectionString;
        /// <summary>
        /// Column names per step table, read once by TableColumns and never refreshed, so a column
        /// added to a table after its first write here is not written by this manager.
        /// </summary>
        private readonly Dictionary<string, List<string>> _tableColumns = new Dictionary<string, List<string>>();
        /// <summary>
        /// Programs whose steps are in memory as stored (loaded or written here); only their steps are
        /// rewritten by Persist, so saving a program whose steps were never loaded keeps them.
        /// </summary>
        private readonly ConditionalWeakTable<CustomProgram, object> _stepsInMemory = new ConditionalWeakTable<CustomProgram, object>();
        /// <summary>
        /// Caches filled on first read by the properties below and never reloaded.
        /// </summary>
        private List<VolumeType> _volumeTypes;
        private Dictionary<short, TipSpacingType> _tipSpacingTypes;
        private List<PipetteType> _pipettorTypes;
        private List<CustomProgramOwner> _customProgramOwners;

        public SqLiteDatabaseManager(string fullFilename)
        {
            Filename = fullFilename;
            _connectionString = $"Data Source={fullFilename};Pooling=False;FailIfMissing=True";
        }

        /// <summary>
        /// Raised by Run with the connection string and the exception when Open fails; the
        /// exception is rethrown afterwards.
        /// </summary>
        public event EventHandler<DatabaseNotFoundEventArgs> DatabaseNotFound;

        /// <summary>
        /// Raised with the text of every command that is run.
        /// </summary>
        public event EventHandler<string> LoggingEvent;

        public string Filename { get; }

        #region Commands

        public DbCommand CreateNewCommand(string commandText)
        {
            return CreateNewCommand(commandText, false);
        }

        /// <summary>
        /// The command has no connection yet; Execute attaches one only while the command runs.
        /// </summary>
        public DbCommand CreateNewCommand(string commandText, bool storedProcedure)
        {
            return new SqliteCommand(commandText) { CommandType = storedProcedure ? CommandType.StoredProcedure : CommandType.Text };
        }

        public DbParameter CreateNewParameter(string name, object value)
        {
            // null becomes DBNull.Value, so the column gets SQL NULL. Example: a pipette without a
            // PipetteVersion stores NULL as its firmware.
            return new SqliteParameter(name, value ?? DBNull.Value);
        }

        public DataTable ExecuteTable(DbCommand command)
        {
            // Each of these public calls opens and closes a connection of its own.
            return Run(connection => Table(connection, command));
        }

        public int ExecuteNonQuery(DbCommand command)
        {
            return Run(connection => NonQuery(connection, command));
        }

        /// <summary>
        /// The first value of the first row converted to T, or default(T) when there is no row or it is NULL.
        /// </summary>
        public T GetDbValue<T>(DbCommand command)
        {
            return Run(connection => ToType<T>(Scalar(connection, command)));
        }

        /// <summary>
        /// work runs while the connection is open and must finish reading before it returns,
        /// because the connection is disposed right after. An exception from work propagates once
        /// the connection is closed.
        /// </summary>
        private T Run<T>(Func<SqliteConnection, T> work)
        {
            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                }
                catch (Exception e)
                {
                    DatabaseNotFound?.Invoke(this, new DatabaseNotFoundEventArgs(_connectionString, e));
                    throw;
                }

                return work(connection);
            }
        }

        /// <summary>
        /// Runs the command on the connection and detaches it again: that finalizes its statements, without
        /// which the connection's file handle would stay open after closing.
        /// </summary>
        private T Execute<T>(SqliteConnection connection, DbCommand command, Func<DbCommand, T> execute)
        {
            command.Connection = connection;
            // Logged before the command runs, so commands that fail are logged too.
            LoggingEvent?.Invoke(this, command.CommandText);
            try
            {
                return execute(command);
            }
            finally
            {
                // The connection is detached in finally, even when the command throws, so the
                // caller's command can be run again on another connection.
                command.Connection = null;
            }
        }

        private DataTable Table(SqliteConnection connection, DbCommand command)
        {
            return Execute(connection, command, c =>
            {
                // Columns are typed object, so every value keeps the type the provider returned
                // and DBNull stays DBNull.
                var table = new DataTable();
                using (var reader = c.ExecuteReader())
                {
                    for (var i = 0; i < reader.FieldCount; i++)
                    {
                        table.Columns.Add(reader.GetName(i), typeof(object));
                    }

                    // One buffer serves all rows, because Rows.Add copies the values into a new
                    // row.
                    var values = new object[reader.FieldCount];
                    while (reader.Read())
                    {
                        reader.GetValues(values);
                        table.Rows.Add(values);
                    }
                }

                return table;
            });
        }

        private int NonQuery(SqliteConnection connection, DbCommand command)
        {
            var count = Execute(connection, command, c => c.ExecuteNonQuery());
            // Mono.Data.Sqlite counts 0 for a PRAGMA; callers expect -1 there, as for any statement
            // that cannot change rows.
            return count == 0 && command.CommandText.TrimStart().StartsWith("PRAGMA", StringComparison.OrdinalIgnoreCase) ? -1 : count;
        }

        private DbCommand Command(string commandText, params object[] namesAndValues)
        {
            // namesAndValues alternates parameter name and value. Example: Command(sql, "@id", 5)
            // adds @id = 5. An odd count fails when the last name has no value.
            var command = CreateNewCommand(commandText);
            for (var i = 0; i < namesAndValues.Length; i += 2)
            {
                command.Parameters.Add(CreateNewParameter((string)namesAndValues[i], namesAndValues[i + 1]));
            }

            return command;
        }

        private static T ToType<T>(object value)
        {
            return (T)ToType(value, typeof(T));
        }

        private static object ToType(object value, Type type)
        {
            // NULL gives the type's default: 0 for numbers, false for bool, null for reference
            // types.
            if (value == null || value is DBNull)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }

            // A value that already has the right type is returned without conversion.
            if (type.IsInstanceOfType(value))
            {
                return value;
            }

            // Enums go through Int32, because ChangeType does not convert to enums; everything
            // else is converted with the invariant culture, for example a long 3 to a short 3.
            return type.IsEnum ? Enum.ToObject(type, Convert.ToInt32(value)) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private object Scalar(SqliteConnection connection, DbCommand command)
        {
            return Execute(connection, command, c => c.ExecuteScalar());
        }

        private int NextId(SqliteConnection connection, string table)
        {
            // MAX over an empty table is NULL, which ToType turns into 0, so the first id is 1.
            // The write paths call this on the connection of their own transaction, so the id is
            // taken and used within that transaction.
            return ToType<int>(Scalar(connection, CreateNewCommand("SELECT MAX(fldId) FROM " + table))) + 1;
        }

        #endregion Commands

        #region Loaded data

        /// <summary>
        /// Read once per manager; later changes to the tables are not seen.
        /// </summary>
        public List<VolumeType> VolumeTypes => _volumeTypes ?? (_volumeTypes = LoadVolumeTypes());

        public List<PipetteType> PipettorTypes => _pipettorTypes ?? (_pipettorTypes = LoadPipettorTypes());

        public IEnumerable<Pipette> Pipettors => CustomProgramOwners.OfType<Pipette>();

        public List<CustomProgramOwner> CustomProgramOwners
        {
            get
            {
                if (_customProgramOwners == null)
                {
                    // Set before loading, so an override that adds to the list finds it.
                    _customProgramOwners = new List<CustomProgramOwner>();
                    LoadCustomProgramOwner();
                }

                return _customProgramOwners;
            }
        }

        private Dictionary<short, TipSpacingType> TipSpacingTypes => _tipSpacingTypes ?? (_tipSpacingTypes = LoadTipSpacingTypes());

        /// <summary>
        /// Ordered by volume, so in LoadPipettorTypes a type's first volume type is its smallest. A
        /// missing color row gives Color.Empty. The direct casts need every other column to be
        /// non-NULL; only fldMultiplicatorGen2 goes through ToType, which turns NULL into 0.
        /// </summary>
        private List<VolumeType> LoadVolumeTypes()
        {
            var table = ExecuteTable(CreateNewCommand("SELECT v.*, c.fldRed, c.fldGreen, c.fldBlue FROM tblVolumeType v LEFT JOIN tblColor c ON c.fldId = v.fldColorId ORDER BY v.fldVolume"));
            return table.Rows.Cast<DataRow>().Select(row => new VolumeType
            {
                Id = (short)row["fldId"],
                Volume = (decimal)row["fldVolume"],
                ColorCode = row["fldRed"] is DBNull ? Color.Empty : Color.FromArgb((short)row["fldRed"], (short)row["fldGreen"], (short)row["fldBlue"]),
                Accuracy = (string)row["fldAccuracy"],
                Min = (decimal)row["fldMin"],
                ExtendedMin = (decimal)row["fldExtendedMin"],
                Max = (decimal)row["fldMax"],
                ExtendedMax = (decimal)row["fldExtendedMax"],
                StepCoarse = (decimal)row["fldStepCoarse"],
                StepFine = (decimal)row["fldStepFine"],
                VolumeToStepsMultiplicator = (decimal)row["fldMultiplicator"],
                VolumeToStepsMultiplicatorGen2 = ToType<decimal>(row["fldMultiplicatorGen2"])
            }).ToList();
        }

        private Dictionary<short, TipSpacingType> LoadTipSpacingTypes()
        {
            // Keyed by fldId, the id that programs and pipette types refer to; a duplicate id
            // makes ToDictionary throw.
            return ExecuteTable(CreateNewCommand("SELECT * FROM tblTipSpacingType")).Rows.Cast<DataRow>().ToDictionary(
                row => (short)row["fldId"],
                row => new TipSpacingType
                {
                    Channels = (short)row["fldChannels"],
                    SpacingMin = (decimal)row["fldSpacingMin"],
                    SpacingMax = (decimal)row["fldSpacingMax"],
                    SpacingStep = (decimal)row["fldSpacingStep"],
                    DefaultFirst = (decimal)row["fldDefaultFirst"],
                    DefaultMiddle = (decimal)row["fldDefaultMiddle"],
                    DefaultLast = (decimal)row["fldDefaultLast"],
                    Accuracy = (string)row["fldAccuracy"]
                });
        }

        private List<PipetteType> LoadPipettorTypes()
        {
            // The map is read once and searched for each type instead of being queried per type.
            var volumeMap = ExecuteTable(CreateNewCommand("SELECT * FROM tblPipetteTypeVolumeTypeMap")).Rows.Cast<DataRow>().ToList();
            var types = ExecuteTable(CreateNewCommand("SELECT t.*, i.fldImage AS fldImageOfType FROM tblpipettetype t LEFT JOIN tblPipettorImages i ON i.fldId = t.fldId"));
            return types.Rows.Cast<DataRow>().Select(row =>
            {
                var id = (short)row["fldId"];
                // Keeps the order of VolumeTypes, so First has the smallest volume and Last the
                // largest.
                var volumeTypes = VolumeTypes.Where(v => volumeMap.Any(m => (short)m["fldPipetteTypeId"] == id && (short)m["fldVolumeTypeId"] == v.Id)).ToList();
                // A NULL tip spacing id becomes 0 and finds no entry unless a type with id 0
                // exists, which leaves tipSpacingType null.
                TipSpacingTypes.TryGetValue(ToType<short>(row["fldTipSpacingId"]), out var tipSpacingType);
                // An image in tblPipettorImages for the type's id takes precedence over the one in
                // the type row.
                var image = row["fldImageOfType"] as byte[] ?? row["fldImage"] as byte[];
                var firmwareId = (short)row["fldFirmwareId"];
                // Example: a smallest Min of 0.5 gives a description of 0.5- followed by the last
                // volume type's VolumeWithUnit, and no volume types give an empty text. The
                // MemoryStream stays open, because Image.FromStream needs it for as long as the
                // image lives.
                return new PipetteType(id, volumeTypes, tipSpacingType)
                {
                    FirmwareId = firmwareId,
                    Generation = PipetteTypeConverter.GetGeneration(firmwareId),
                    PipetteId = PipetteTypeConverter.GetPipetteType(firmwareId),
                    VolumeDescription = volumeTypes.Count == 0 ? string.Empty
                        : volumeTypes.First().Min.ToString(CultureInfo.InvariantCulture) + "-" + volumeTypes.Last().VolumeWithUnit,
                    ModelCode = (short)row["fldModelCode"],
                    MultiChannel = (bool)row["fldMultiChannel"],
                    NrOfChannels = (short)row["fldChannels"],
                    Voyager = (bool)row["fldVoyager"],
                    Image = image == null ? null : Image.FromStream(new MemoryStream(image))
                };
            }).ToList();
        }

        /// <summary>
        /// Loads the pipettes with their custom programs (steps are loaded on demand) and service history.
        /// </summary>
        protected virtual void LoadCustomProgramOwner()
        {
            // The LEFT JOIN gives one row per version row; Persist(Pipette) leaves one version row
            // per pipette.
            foreach (DataRow row in ExecuteTable(CreateNewCommand("SELECT p.*, v.fldFirmware, v.fldBaseUnit FROM tblPipette p LEFT JOIN tblPipetteVersion v ON v.fldPipetteId = p.fldId")).Rows)
            {
                // Pipettes whose type id is not among the loaded types are left out.
                var type = PipettorTypes.FirstOrDefault(t => t.Id == (short)row["fldPipetteTypeId"]);
                if (type == null)
                {
                    continue;
                }

                // Missing or unparsable version text gives a null version.
                var pipette = new Pipette(type)
                {
                    Id = (short)row["fldId"],
                    Owner = (string)row["fldOwner"],
                    SerialNumber = (string)row["fldSerialNumber"],
                    PipetteVersion = Version.TryParse(row["fldFirmware"] as string, out var firmware) ? firmware : null,
                    BaseUnitVersion = Version.TryParse(row["fldBaseUnit"] as string, out var baseUnit) ? baseUnit : null
                };

                var history = ExecuteTable(Command("SELECT * FROM tblServiceHistory WHERE fldPipetteId = @id ORDER BY fldDate, fldId", "@id", pipette.Id));
                foreach (DataRow entry in history.Rows)
                {
                    pipette.ServiceHistory.Add(new ServiceHistoryEntry { Date = (DateTime)entry["fldDate"], Entry = (string)entry["fldEntry"] });
                }

                LoadCustomPrograms(pipette);
                // Goes through the property, whose list was assigned before loading began, so this
                // adds to it without starting another load.
                CustomProgramOwners.Add(pipette);
            }
        }

        /// <summary>
        /// Adds the owner's programs, in their sort order, without their steps (see LoadCustomProgramSteps).
        /// </summary>
        public void LoadCustomPrograms(CustomProgramOwner owner)
        {
            // Programs are not marked in _stepsInMemory here, so saving one before
            // LoadCustomProgramSteps leaves its stored steps untouched.
            var table = ExecuteTable(Command("SELECT * FROM tblCustomProgram WHERE fldOwnerId = @id ORDER BY fldSortId, fldId", "@id", owner.Id));
            foreach (DataRow row in table.Rows)
            {
                var program = new CustomProgram();
                program.BeginLoadData();
                program.Id = (short)row["fldId"];
                program.Name = (string)row["fldName"];
                program.SortId = (short)row["fldSortId"];
                program.Owner = owner;
                // An unknown volume type id leaves VolumeType null; a NULL tip spacing id reads as
                // 0 and finds a type only if one has id 0.
                program.VolumeType = VolumeTypes.FirstOrDefault(v => v.Id == (short)row["fldVolumeTypeId"]);
                program.TipSpacingType = TipSpacingTypes.TryGetValue(ToType<short>(row["fldTipSpacingTypeId"]), out var tipSpacingType) ? tipSpacingType : null;
                program.Mode = (CustomProgramMode)(short)row["fldModeId"];
                program.Generation = (CustomProgramGeneration)(short)row["fldGeneration"];
                program.AssistVersion = (CustomProgramAssistVersion)(short)row["fldAssistVersion"];
                // Read through ToType, so NULL counts as false; the other columns are cast
                // directly and must not be NULL.
                program.IsAssistCustomProgram = ToType<bool>(row["fldIsAssistCstProg"]);
                program.ExtendedVolume = (bool)row["fldExtendedVolume"];
                program.PipetteId = (PipetteId)(short)row["fldPipetteId"];
                program.EndLoadData();
                owner.CustomPrograms.Add(program);
            }
        }

        /// <summary>
        /// Replaces the program's steps by the stored ones; each kind of step takes its values from its own table.
        /// </summary>
        public void LoadCustomProgramSteps(CustomProgram customProgram)
        {
            // All queries of the load share one connection, and Steps is cleared first, so loading
            // twice does not duplicate steps.
            Run(connection =>
            {
                customProgram.BeginLoadData();
                customProgram.Steps.Clear();
                foreach (DataRow row in Table(connection, Command("SELECT * FROM tblCustomProgramStep WHERE fldCustomProgramId = @id ORDER BY fldSortId, fldId", "@id", customProgram.Id)).Rows)
                {
                    var actionId = (ActionId)(short)row["fldActionId"];
                    var step = StepTypes.Create(actionId);
                    // Steps that StepTypes cannot create are left out; because the program is
                    // marked below, the next Persist writes its steps without them.
                    if (step == null)
                    {
                        continue;
                    }

                    step.Id = ToType<int>(row["fldId"]);
                    step.SortId = (short)row["fldSortId"];
                    customProgram.Steps.Add(step);

                    // Steps without a table of their own keep only their id, action and sort
                    // order.
                    var stepTable = StepTable(actionId);
                    if (stepTable == null)
                    {
                        continue;
                    }

                    var values = Table(connection, Command("SELECT * FROM " + stepTable + " WHERE fldId = @id", "@id", step.Id));
                    foreach (DataColumn column in values.Columns)
                    {
                        var property = StepProperty(step, column.ColumnName);
                        // A missing values row or a NULL column leaves the property as the new
                        // step set it. Example: fldSpeed goes to Speed, and fldPositionX to MoveX
                        // through StepColumnProperties.
                        if (values.Rows.Count > 0 && property != null && !(values.Rows[0][column] is DBNull))
                        {
                            property.SetValue(step, ToType(values.Rows[0][column], property.PropertyType));
                        }
                    }
                }

                customProgram.EndLoadData();
                return 0;
            });
            // Remove comes first, because ConditionalWeakTable.Add throws when the key is already
            // present.
            _stepsInMemory.Remove(customProgram);
            _stepsInMemory.Add(customProgram, null);
        }

        /// <summary>
        /// The step's own table (per Constants), or null for a step that keeps no values.
        /// </summary>
        private static string StepTable(ActionId actionId)
        {
            // TipAlign2Strengths shares the TipAlign table. The name is the constant followed by
            // the action's name, and only names listed in AllStepTables count.
            var table = Constants.TABLE_NAME_CUSTOMPROGRAMSTEPS + (actionId == ActionId.TipAlign2Strengths ? ActionId.TipAlign : actionId);
            return Constants.AllStepTables.Contains(table) ? table : null;
        }

        /// <summary>
        /// The stored id of a tip spacing type (the same range and channels), or null.
        /// </summary>
        private short? TipSpacingTypeId(TipSpacingType tipSpacingType)
        {
            // Compares values, not references, so any instance with the same channels and range
            // finds the stored id; no match yields null, which is stored as NULL.
            return tipSpacingType == null ? (short?)null : TipSpacingTypes.Where(t => t.Value.Channels == tipSpacingType.Channels
                && t.Value.SpacingMin == tipSpacingType.SpacingMin && t.Value.SpacingMax == tipSpacingType.SpacingMax).Select(t => (short?)t.Key).FirstOrDefault();
        }

        private static PropertyInfo StepProperty(CustomProgramStep step, string column)
        {
            // fldId links the values row to its step and is never set from the row.
            if (column == Constants.FIELD_NAME_ID)
            {
                return null;
            }

            // Drops the three-letter fld prefix, so fldVolume looks for Volume; the map is
            // consulted only when no such property exists.
            var property = step.GetType().GetProperty(column.Substring(3));
            if (property == null && StepColumnProperties.TryGetValue(column, out var name))
            {
                property = step.GetType().GetProperty(name);
            }

            // GetSetMethod() without arguments returns only a public setter, so read-only limits
            // such as MinVolume and privately set properties are skipped both on load and on save.
            return property != null && property.CanWrite && property.GetSetMethod() != null ? property : null;
        }

        private List<string> TableColumns(SqliteConnection connection, string table)
        {
            if (!_tableColumns.TryGetValue(table, out var columns))
            {
                columns = Table(connection, CreateNewCommand($"PRAGMA table_info ({table})")).Rows.Cast<DataRow>().Select(r => (string)r["name"]).ToList();
                _tableColumns[table] = columns;
            }

            return columns;
        }

        #endregion Loaded data

        #region Persist and delete

        /// <summary>
        /// Writes the program (a new one, Id 0, gets the next id) and, if they are in memory, its steps.
        /// </summary>
        public void Persist(CustomProgram customProgram)
        {
            // Taken before the transaction, because the Id is assigned inside it.
            var isNew = customProgram.Id == 0;
            InTransaction(connection =>
            {
                if (isNew)
                {
                    customProgram.Id = NextId(connection, Constants.TABLE_NAME_CUSTOMPROGRAM);
                }

                var now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                // INSERT OR REPLACE keeps one row per id. The COALESCE runs before the row is
                // replaced, so an existing program keeps its creation time and a new one gets
                // @now. A missing owner or volume type is stored as 0, and a missing name as empty
                // text.
                NonQuery(connection, Command("INSERT OR REPLACE INTO tblCustomProgram (fldId, fldOwnerId, fldVolumeTypeId, fldTipSpacingTypeId, fldName, fldModeId, " +
                                             "fldCreatedDate, fldLastChangedDate, fldGeneration, fldIsAssistCstProg, fldAssistVersion, fldSortId, fldExtendedVolume, fldPipetteId) " +
                                             "VALUES (@id, @owner, @volumeType, @tipSpacingType, @name, @mode, COALESCE((SELECT fldCreatedDate FROM tblCustomProgram WHERE fldId = @id), @now), @now, " +
                                             "@generation, @assist, @assistVersion, @sortId, @extendedVolume, @pipetteId)",
                    "@id", customProgram.Id, "@owner", customProgram.Owner?.Id ?? 0, "@volumeType", customProgram.VolumeType?.Id ?? 0,
                    "@tipSpacingType", TipSpacingTypeId(customProgram.TipSpacingType), "@name", customProgram.Name ?? string.Empty, "@mode", (int)customProgram.Mode,
                    "@now", now, "@generation", (int)customProgram.Generation, "@assist", customProgram.IsAssistCustomProgram,
                    "@assistVersion", (int)customProgram.AssistVersion, "@sortId", customProgram.SortId, "@extendedVolume", customProgram.ExtendedVolume,
                    "@pipetteId", (int)customProgram.PipetteId));

                // A new program's steps are always written; an existing program's steps only after
                // they were loaded or written here.
                if (isNew || _stepsInMemory.TryGetValue(customProgram, out _))
                {
                    WriteSteps(connection, customProgram);
                }
            });

            // After a successful save, the steps in memory match the stored ones.
            _stepsInMemory.Remove(customProgram);
            _stepsInMemory.Add(customProgram, null);
        }

        private void WriteSteps(SqliteConnection connection, CustomProgram customProgram)
        {
            // All of the program's step rows are deleted first and every step is inserted anew, so
            // step ids change on each save.
            DeleteSteps(connection, "@id", customProgram.Id, Constants.AllStepTables);
            var nextId = NextId(connection, Constants.TABLE_NAME_CUSTOMPROGRAMSTEPS);
            foreach (var step in customProgram.Steps)
            {
                // Example: with MAX(fldId) at 41 after the delete, three steps get 42, 43 and 44.
                step.Id = nextId++;
                NonQuery(connection, Command("INSERT INTO tblCustomProgramStep (fldId, fldCustomProgramId, fldActionId, fldSortId) VALUES (@id, @program, @action, @sortId)",
                    "@id", step.Id, "@program", customProgram.Id, "@action", (int)step.ActionId, "@sortId", step.SortId));

                var table = StepTable(step.ActionId);
                if (table == null)
                {
                    continue;
                }

                // Only fldId and the columns with a writable step property are written; other
                // columns get their defaults.
                var columns = TableColumns(connection, table).Where(c => c == Constants.FIELD_NAME_ID || StepProperty(step, c) != null).ToList();
                var command = CreateNewCommand($"INSERT INTO {table} ({string.Join(", ", columns)}) VALUES ({string.Join(", ", columns.Select(c => "@" + c))})");
                foreach (var column in columns)
                {
                    var value = column == Constants.FIELD_NAME_ID ? step.Id : StepProperty(step, column).GetValue(step);
                    // Enums are stored as Int32, which is how ToType reads them back.
                    command.Parameters.Add(CreateNewParameter("@" + column, value is Enum ? Convert.ToInt32(value) : value));
                }

                NonQuery(connection, command);
            }
        }

        /// <summary>
        /// Deletes the steps of the programs that programIds (SQL, with @id) selects from the given step tables.
        /// </summary>
        private void DeleteSteps(SqliteConnection connection, string programIds, object id, IEnumerable<string> stepTables)
        {
            // The step-table rows are deleted before the tblCustomProgramStep rows, because they
            // are found through its fldId; in the other order the subquery would find nothing.
            var stepIds = "SELECT fldId FROM tblCustomProgramStep WHERE fldCustomProgramId IN (" + programIds + ")";
            foreach (var table in stepTables)
            {
                NonQuery(connection, Command("DELETE FROM " + table + " WHERE fldId IN (" + stepIds + ")", "@id", id));
            }

            NonQuery(connection, Command("DELETE FROM tblCustomProgramStep WHERE fldCustomProgramId IN (" + programIds + ")", "@id", id));
        }

        public void Delete(CustomProgram customProgram)
        {
            InTransaction(connection => DeleteCustomProgram(connection, customProgram, Constants.AllStepTables));
        }

        /// <summary>
        /// Deletes the program with its steps while updating a 4.x database: the step tables that later
        /// updates add do not exist yet, so only the existing ones are cleaned.
        /// </summary>
        public void Update4700Delete(CustomProgram customProgram)
        {
            InTransaction(connection =>
            {
                // sqlite_master lists the tables that exist in the file.
                var existing = Table(connection, CreateNewCommand("SELECT name FROM sqlite_master WHERE type = 'table'")).Rows.Cast<DataRow>().Select(r => (string)r["name"]).ToList();
                DeleteCustomProgram(connection, customProgram, Constants.AllStepTables.Where(t => existing.Contains(t)));
            });
        }

        private void DeleteCustomProgram(SqliteConnection connection, CustomProgram customProgram, IEnumerable<string> stepTables)
        {
            DeleteSteps(connection, "@id", customProgram.Id, stepTables);
            NonQuery(connection, Command("DELETE FROM tblCustomProgram WHERE fldId = @id", "@id", customProgram.Id));
        }

        /// <summary>
        /// Writes the pipette with its versions; a new one (Id 0) becomes a new custom program owner.
        /// </summary>
        public virtual void Persist(Pipette pipette)
        {
            InTransaction(connection =>
            {
                // A new pipette first gets a tblCustomProgramOwner row and then shares that id
                // with its tblPipette row.
                if (pipette.Id == 0)
                {
                    pipette.Id = NextId(connection, "tblCustomProgramOwner");
                    NonQuery(connection, Command("INSERT INTO tblCustomProgramOwner (fldId) VALUES (@id)", "@id", pipette.Id));
                }

                NonQuery(connection, Command("INSERT OR REPLACE INTO tblPipette (fldId, fldPipetteTypeId, fldOwner, fldSerialNumber) VALUES (@id, @type, @owner, @serial)",
                    "@id", pipette.Id, "@type", pipette.Type.Id, "@owner", pipette.Owner ?? string.Empty, "@serial", pipette.SerialNumber ?? string.Empty));
                // The versions are replaced: the old row is deleted and exactly one new row is
                // written, with a fixed bootloader text; a null version is stored as NULL.
                NonQuery(connection, Command("DELETE FROM tblPipetteVersion WHERE fldPipetteId = @id", "@id", pipette.Id));
                NonQuery(connection, Command("INSERT INTO tblPipetteVersion (fldId, fldPipetteId, fldFirmware, fldBootloader, fldBaseUnit) VALUES (@versionId, @id, @firmware, '0.0.0', @baseUnit)",
                    "@versionId", NextId(connection, "tblPipetteVersion"), "@id", pipette.Id,
                    "@firmware", pipette.PipetteVersion?.ToString(), "@baseUnit", pipette.BaseUnitVersion?.ToString()));
            });
        }

        public void Delete(Pipette pipette)
        {
            InTransaction(connection =>
            {
                // Steps are deleted first, while the programs this query selects still exist; the
                // loop then removes the program, history, version, pipette and owner rows.
                const string programs = "SELECT fldId FROM tblCustomProgram WHERE fldOwnerId = @id";
                DeleteSteps(connection, programs, pipette.Id, Constants.AllStepTables);
                foreach (var table in new[] { "tblCustomProgram WHERE fldOwnerId", "tblServiceHistory WHERE fldPipetteId", "tblPipetteVersion WHERE fldPipetteId", "tblPipette WHERE fldId", "tblCustomProgramOwner WHERE fldId" })
                {
                    // Each entry holds a table and a column, so this reads, for example, DELETE
                    // FROM tblPipette WHERE fldId = @id.
                    NonQuery(connection, Command("DELETE FROM " + table + " = @id", "@id", pipette.Id));
                }
            });
            // Goes through the property, so if the owners were not loaded yet they are loaded now,
            // already without the deleted pipette.
            CustomProgramOwners.Remove(pipette);
        }

        public void Persist(ServiceHistoryEntry entry, Pipette pipette)
        {
            // Runs on its own connection outside any transaction; a null entry text is stored as
            // empty.
            ExecuteNonQuery(Command("INSERT INTO tblServiceHistory (fldPipetteId, fldDate, fldEntry) VALUES (@id, @date, @entry)",
                "@id", pipette.Id, "@date", entry.Date, "@entry", entry.Entry ?? string.Empty));
        }

        public void DeleteServiceHistory(Pipette pipette)
        {
            ExecuteNonQuery(Command("DELETE FROM tblServiceHistory WHERE fldPipetteId = @id", "@id", pipette.Id));
        }

        /// <summary>
        /// Keeps a pipette backup (its serialized text) with the time it was made.
        /// </summary>
        public void Persist(string backupContent)
        {
            ExecuteNonQuery(Command("INSERT INTO tblBackup (fldDate, fldContent) VALUES (@date, @content)", "@date", DateTime.Now, "@content", backupContent));
        }

        private void InTransaction(Action<SqliteConnection> work)
        {
            Run(connection =>
            {
                // Commit happens only when work returns; an exception leaves the using block
                // without Commit, and the transaction is rolled back when it is disposed.
                using (var transaction = connection.BeginTransaction())
                {
                    work(connection);
                    transaction.Commit();
                }

                return 0;
            });
        }

        #endregion Persist and delete

        #region Lookup

        /// <summary>
        /// The type of the firmware id that also matches volume and channels, else the firmware id's first
        /// type, else null.
        /// </summary>
        public virtual PipetteType GetPipettorType(decimal volume, bool multiChannel, int channels, int firmwareId)
        {
            return FindPipettorType(firmwareId, t => t.MultiChannel == multiChannel && t.NrOfChannels == channels && t.VolumeTypes.Any(v => v.Volume == volume));
        }

        public PipetteType GetPipettorType(decimal volume, bool multiChannel, int channels, int firmwareId, bool voyager)
        {
            // Example: if no Voyager type has the volume, the search drops the Voyager test, and
            // if that also fails it takes the firmware id's first type.
            return FindPipettorType(firmwareId, t => t.Voyager == voyager && t.MultiChannel == multiChannel && t.NrOfChannels == channels && t.VolumeTypes.Any(v => v.Volume == volume))
                   ?? GetPipettorType(volume, multiChannel, channels, firmwareId);
        }

        public PipetteType GetPipettorType(int firmwareId, PipetteModels model)
        {
            // Unless some type has 0 channels and a volume type of volume 0, this fallback yields
            // the firmware id's first type.
            return FindPipettorType(firmwareId, t => t.ModelCode == (int)model) ?? GetPipettorType(0m, false, 0, firmwareId);
        }

        /// <summary>
        /// The handheld pipettes' unique identifiers 100 to 132 name the same models as PipetteModels 0 to 32.
        /// </summary>
        public PipetteType GetPipettorType(int firmwareId, PipetteModels model, DeviceUniqueIdentifier uniqueIdentifier)
        {
            var id = (int)uniqueIdentifier;
            // Example: 105 becomes model 5, while 99 or 133 keep the model passed in.
            return GetPipettorType(firmwareId, id >= 100 && id <= 132 ? (PipetteModels)(id - 100) : model);
        }

        private PipetteType FindPipettorType(int firmwareId, Func<PipetteType, bool> exactMatch)
        {
            // Two passes over PipettorTypes: first an exact match, then any type with the firmware
            // id, in the order the types were read.
            return PipettorTypes.FirstOrDefault(t => t.FirmwareId == firmwareId && exactMatch(t)) ?? PipettorTypes.FirstOrDefault(t => t.FirmwareId == firmwareId);
        }

        #endregion Lookup

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// No connection stays open between calls, so there is nothing to release.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion IDisposable
    }
}
