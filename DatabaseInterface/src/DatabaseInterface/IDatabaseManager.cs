/*
 * Contract the program uses for its database, implemented by SqLiteDatabaseManager. Commands are
 * created without a connection and run by the Execute methods and GetDbValue. The list properties
 * return the loaded business objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using BusinessObject;
using BusinessObject.CustomProgram;

namespace DatabaseInterface
{
    /// <summary>
    /// Access to the program's database: raw commands for configuration, logging and updates, and the
    /// business objects (volume types, pipette types, pipettes, custom programs) read from and written to it.
    /// </summary>
    public interface IDatabaseManager
    {
        /// <summary>
        /// In SqLiteDatabaseManager, this is raised when a connection cannot be opened, before the
        /// exception is rethrown.
        /// </summary>
        event EventHandler<DatabaseNotFoundEventArgs> DatabaseNotFound;

        DbCommand CreateNewCommand(string commandText);
        DbCommand CreateNewCommand(string commandText, bool storedProcedure);
        DbParameter CreateNewParameter(string name, object value);
        DataTable ExecuteTable(DbCommand command);
        int ExecuteNonQuery(DbCommand command);
        /// <summary>
        /// In SqLiteDatabaseManager, this returns the scalar result, or default(T) when there is no
        /// row or the value is NULL.
        /// </summary>
        T GetDbValue<T>(DbCommand command);

        List<VolumeType> VolumeTypes { get; }
        List<PipetteType> PipettorTypes { get; }
        IEnumerable<Pipette> Pipettors { get; }

        void LoadCustomProgramSteps(CustomProgram customProgram);

        void Persist(CustomProgram customProgram);
        void Persist(Pipette pipette);
        void Persist(ServiceHistoryEntry entry, Pipette pipette);
        void Persist(string backupContent);
        void Delete(CustomProgram customProgram);
        void Delete(Pipette pipette);
        void DeleteServiceHistory(Pipette pipette);
        /// <summary>
        /// Deletion for databases that are still being updated; it touches only the step tables
        /// that already exist.
        /// </summary>
        void Update4700Delete(CustomProgram customProgram);

        PipetteType GetPipettorType(decimal volume, bool multiChannel, int channels, int firmwareId);
        PipetteType GetPipettorType(decimal volume, bool multiChannel, int channels, int firmwareId, bool voyager);
        PipetteType GetPipettorType(int firmwareId, PipetteModels model);
        /// <summary>
        /// In SqLiteDatabaseManager, identifiers 100 to 132 are mapped to models 0 to 32.
        /// </summary>
        PipetteType GetPipettorType(int firmwareId, PipetteModels model, DeviceUniqueIdentifier uniqueIdentifier);
    }
}
