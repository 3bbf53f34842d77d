/*
 * Opens the program's SQLite database and keeps it in line with a template. The template is
 * DefaultDatabase.db3 in the same folder: a missing file is created as a copy of it, and an
 * existing file is checked against it and updated through UpdaterManager. On load, each row of
 * tblLibrary becomes a library object built by reflection and is added to the custom program
 * owners. The class can also back up and restore the database. Its re-index exports every custom
 * program to XML, empties the program and step tables and imports the programs again, restoring
 * the backup on any failure. _backupUpdateManager ties CreateBackup to a later RestoreBackup, and
 * _version caches the tblVersion row.
 */
using BusinessObject;
using BusinessObject.CustomProgram;
using BusinessObject.HelperClasses;
using DatabaseInterface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using GARTATEC.Database.Update;
using GARTATEC.Library;
using UTILS.Logging;

namespace GARTATEC.Database
{
  public class GartatecDatabaseManager : SqLiteDatabaseManager, IGartatecDatabaseManager
  {
    public const string DefaultDatabaseName = "DefaultDatabase.db3";
    protected string DefaultDatabaseFullFileName { get; set; }

    public bool DatabaseValid { get; private set; }

    internal const int VersionTableDatabaseId = 3;
    private Version _version;
    // The manager that wrote the last backup; it knows that backup's file for RestoreBackup.
    private UpdaterManager _backupUpdateManager;

    /// <summary>
    /// Helper managers for the template and for backups pass validateDbVersion false, so that
    /// opening them starts no validation of their own. The template path comes from the target's
    /// folder: C:\data\app.db3 gives C:\data\DefaultDatabase.db3. When the target is missing, that
    /// template must exist or File.Copy throws.
    /// </summary>
    public GartatecDatabaseManager(string databaseFullFilename, bool validateDbVersion = true) : base(databaseFullFilename)
    {
      // Sends the messages of the base class's LoggingEvent to the logger at debug level.
      this.LoggingEvent += delegate (object o, string s) { Logger.Instance().Write(LogLevel.Debug, s); };

      // Starts true; only the result of ApplyUpdate inside ValidateDatabase can turn it false.
      DatabaseValid = true;
      var fileDatabase = new FileInfo(databaseFullFilename);
      DefaultDatabaseFullFileName = Path.Combine(fileDatabase.Directory.FullName,DefaultDatabaseName);

      if (File.Exists(databaseFullFilename))
      {
        if (validateDbVersion)
        {
          ValidateDatabase(DefaultDatabaseFullFileName, databaseFullFilename);
        }
      }
      else
      {
        if (!Directory.Exists(new FileInfo(databaseFullFilename).Directory.FullName))
        {
          Directory.CreateDirectory(new FileInfo(databaseFullFilename).Directory.FullName);
        }

        File.Copy(DefaultDatabaseFullFileName, databaseFullFilename);
      }

      Logger.Instance().Write(LogLevel.Debug, "Initialized " + GetType().Name);
    }

    /// <summary>
    /// Maps the volume type ids stored for a library onto the VolumeTypes already loaded. An id
    /// with no loaded match is dropped. The result is ordered by VolumeTypeComparer.
    /// </summary>
    private IEnumerable<VolumeType> GetVolumeTypesOfLibrary(int id)
    {
      var cmd = CreateNewCommand("SELECT * FROM tblLibraryVolumeTypeMap WHERE fldLibraryId = @Id", false);

      cmd.Parameters.Add(CreateNewParameter("@Id", id));

      // ReSharper disable CollectionNeverUpdated.Local
      var pairs = ExecuteTable(cmd);
      var result = new List<VolumeType>();
      // ReSharper restore CollectionNeverUpdated.Local
      foreach (DataRow row in pairs.Rows)
      {
        // The unboxing cast works only if the column comes back as a 16-bit integer.
        short volumeTypeId = (Int16)row["fldVolumeTypeId"];

        foreach (var volumeType in VolumeTypes)
        {
          if (volumeType.Id == volumeTypeId)
          {
            result.Add(volumeType);
          }
        }
      }

      result.Sort(new VolumeTypeComparer());

      return result;
    }

    /// <summary>
    /// Returns null when no loadable type has this simple name, or when it has no matching
    /// constructor; LoadCustomProgramOwner then skips that row. The id is an int parameter, so the
    /// constructor is looked up with Int32 first and the runtime type of volumeTypes second.
    /// </summary>
    private GARTATEC.Library.Library GetLibrary(string className, int id, IEnumerable<VolumeType> volumeTypes)
    {
      var type = GetTypeOf(className);

      if (type == null)
      {
        return null;
      }

      var ci = type.GetConstructor(new[] { id.GetType(), volumeTypes.GetType() });

      if (ci == null)
      {
        return null;
      }

      return (GARTATEC.Library.Library)ci.Invoke(new object[] { id, volumeTypes });
    }

    /// <summary>
    /// The first type whose simple name matches wins, and namespaces are not compared.
    /// </summary>
    private Type GetTypeOf(string className)
    {
      foreach (var type in Globals.LoadableTypes())
      {
        if (type.Name == className)
        {
          return type;
        }
      }
      return null;
    }

    /// <summary>
    /// Reads the row whose fldId is VersionTableDatabaseId (3) and throws when that row is absent.
    /// </summary>
    private Version GetVersion()
    {
      var cmd = CreateNewCommand("SELECT * FROM tblVersion WHERE fldId = @fldId", false);
      cmd.Parameters.Add(CreateNewParameter("@fldId", VersionTableDatabaseId));

      var table = ExecuteTable(cmd);

      if (table.Rows.Count == 0)
        throw new InvalidOperationException("Version of database manager not found.");

      var row = table.Rows[0];

      return new Version((int)row["fldMajor"], (int)row["fldMinor"], (int)row["fldBuild"], (int)row["fldRevision"]);
    }

    /// <summary>
    /// Opens a second unvalidated manager on the same file. The UpdaterManager is kept so that
    /// RestoreBackup on this instance uses the same one.
    /// </summary>
    public void CreateBackup()
    {
      var dbBackupManager = new GartatecDatabaseManager(Filename,false);

      _backupUpdateManager = new UpdaterManager(this, dbBackupManager);
      _backupUpdateManager.CreateBackup(dbBackupManager);

      Logger.Instance().Write(LogLevel.Info, $"Backup of database {Filename} created.");
    }

    public void RestoreBackup()
    {
      var dbBackupManager = new GartatecDatabaseManager(Filename, false);

      // Without an earlier CreateBackup on this instance, a fresh UpdaterManager is used.
      var updateManager = _backupUpdateManager ?? new UpdaterManager(this, dbBackupManager);
      updateManager.RestoreBackup(dbBackupManager);

      Logger.Instance().Write(LogLevel.Info, $"Backup of database {Filename} restored.");
    }

    /// <summary>
    /// Databases older than 1.1.0 that need an update are replaced by a copy of the template, which
    /// discards their data. Newer ones are updated in place, and the outcome is stored in
    /// DatabaseValid. The template manager is disposed even when the update throws.
    /// </summary>
    protected void ValidateDatabase(string defaultDbFullFilename, string databaseFullFilename)
    {
      //create a temporary SqLiteDatabaseManager to prevent circular references
      var templateDbManager = new GartatecDatabaseManager(defaultDbFullFilename, false);
      var dbUpdateManager = new UpdaterManager(this, templateDbManager);
      try
      {
        if (dbUpdateManager.UpdateNessecary)
        {
          //Database Version to old? Delete existing one
          if (Version < new Version(1, 1, 0))
          {
            File.Delete(databaseFullFilename);
            File.Copy(defaultDbFullFilename, databaseFullFilename);
            return;
          }

          DatabaseValid = dbUpdateManager.ApplyUpdate();
        }
      }
      finally
      {
        templateDbManager.Dispose();
      }
    }

    /// <summary>
    /// Steps get ever higher ids as programs are saved, while the step tables key them as smallint.
    /// A re-index is due once the highest step id passes 90 % of the smallint range;
    /// numberOfRowsDbShouldHave is the number of steps stored, the highest id after a re-index.
    /// </summary>
    public bool ReIndexNecessity(out long numberOfRowsDbShouldHave)
    {
      numberOfRowsDbShouldHave = GetDbValue<long>(CreateNewCommand("SELECT COUNT(fldId) FROM tblCustomProgramStep", false));
      var highestStepId = GetDbValue<long>(CreateNewCommand("SELECT MAX(fldId) FROM tblCustomProgramStep", false));

      // The threshold is 32767 * 9 / 10 = 29490 in integer arithmetic. With 20000 steps and a
      // highest id of 30000 the result is true. With 30000 steps and a highest id of 30000 it is
      // false, since renumbering could not lower the highest id.
      return highestStepId > short.MaxValue * 9L / 10 && highestStepId > numberOfRowsDbShouldHave;
    }

    /// <summary>
    /// The order is: backup, export, check, delete, import, reload. Any false step or any exception
    /// leads to RestoreBackup in the finally block. Two programs of one library with the same name
    /// and volume type map to one XML path, so either the count check fails or the export throws,
    /// and nothing is deleted.
    /// </summary>
    public bool ReindexingDatabase()
    {
      var result = true;

      CreateBackup();

      Logger.Instance().Write(LogLevel.Info, "Start re-indexing of database.");

      try
      {
        var impExpManager = new ImportExportManager(VolumeTypes, PipettorTypes);

        // A randomly named folder beside the template, with dots stripped from the random name.
        // Files go to <library id>/<VolumeTypeWithUnit>/<program name>.xml.
        var exportPath = Path.Combine(new FileInfo(DefaultDatabaseFullFileName).Directory.FullName, Path.GetRandomFileName().Replace(".", ""));
        Directory.CreateDirectory(exportPath);

        //Export custom programs
        foreach (var library in Libraries)
        {
          var libDirectory = Path.Combine(exportPath, $"{library.Id}");

          library.CustomPrograms.ToList().ForEach(p =>
          {
            var libSubDirPath = Path.Combine(libDirectory, p.VolumeTypeWithUnit);
            if (!Directory.Exists(libSubDirPath))
            {
              Directory.CreateDirectory(libSubDirPath);
            }

            // Loads the program's steps before it is written out to XML.
            LoadCustomProgramSteps(p);
            impExpManager.ExportCustomProgram(Path.Combine(libSubDirPath, p.Name + ".xml"), p);
          });

        }

        // Compares the files on disk with the programs held in memory; any mismatch stops before
        // deletion.
        result = Directory.GetFiles(exportPath, "*.xml", SearchOption.AllDirectories).Length == Libraries.SelectMany(l => l.CustomPrograms).Count();

        if (result)
        {
          Logger.Instance().Write(LogLevel.Info, "Sucessfully exported all custom programs from database.");

          // Child step tables are emptied first, then tblCustomProgramStep, then tblCustomProgram.
          // Once result is false, the && short-circuits and skips the remaining deletes.
          Constants.AllStepTables.ForEach(c => { result = result && (ExecuteNonQuery(CreateNewCommand("DELETE FROM " + c, false)) >= 0); });

          result = result && (ExecuteNonQuery(CreateNewCommand("DELETE FROM tblCustomProgramStep", false)) >= 0);
          result = result && (ExecuteNonQuery(CreateNewCommand("DELETE FROM tblCustomProgram", false)) >= 0);
        }

        if (result)
        {
          Logger.Instance().Write(LogLevel.Info, "Sucessfully cleaned up all steps from database.");

          foreach (var f in Directory.GetFiles(exportPath, "*.xml", SearchOption.AllDirectories))
          {
            var fInfo = new FileInfo(f);
            // The library is found by the grandparent folder name, which is the library id written
            // during export. An unknown name stops the import and leads to a restore.
            var library = Libraries.FirstOrDefault(l => l.Id.ToString() == fInfo.Directory.Parent.Name);
            if (library == null)
            {
              result = false;
              break;
            }
            
            var cp = impExpManager.ImportCustomProgram(f);
            cp.Owner = library;
            // Persisting into the emptied tables gives the steps their new, dense ids.
            Persist(cp);
          }
        }

        if (result)
        {
          // The owners loaded before still hold the programs under their old ids: they take them anew.
          foreach (var owner in CustomProgramOwners)
          {
            owner.CustomPrograms.Clear();
            LoadCustomPrograms(owner);
            // Library lists are sorted again, just as when they were first loaded.
            if (owner is GARTATEC.Library.Library library && library.IsLibrary)
              ((SynchronizedSortableBindingList<CustomProgram>)library.CustomPrograms).Sort();
          }
        }
      }
      catch
      {
        // Marks the run as failed so the finally block restores the backup, then rethrows the
        // exception.
        result = false;
        throw;
      }
      finally
      {
        if (!result)
        {
          RestoreBackup();
        }
        else
        {
          Logger.Instance().Write(LogLevel.Info, "Sucessfully re-imported all custom programs to database. Re-Indexing done.");
        }
      }

      return result;
    }

    #region Properties

    /// <summary>
    /// Builds a new list on each call, keeping only owners that are libraries. Changing the list
    /// does not change CustomProgramOwners.
    /// </summary>
    public List<GARTATEC.Library.Library> Libraries
    {
      get
      {
        var result = new List<GARTATEC.Library.Library>();

        foreach (var cpo in CustomProgramOwners)
        {
          var library = cpo as GARTATEC.Library.Library;
          if (library != null)
            result.Add(library);
        }

        return result;
      }
    }

    /// <summary>
    /// Read from the database on first use and cached, so a later change to tblVersion through this
    /// instance is not seen.
    /// </summary>
    public Version Version
    {
      get
      {
        if (_version == null)
          _version = GetVersion();

        return _version;
      }
    }

    #endregion Properties

    /// <summary>
    /// Runs after the base owners are loaded. A library's image is decoded from the blob only when
    /// the column is not DBNull.
    /// </summary>
    protected override void LoadCustomProgramOwner()
    {
      base.LoadCustomProgramOwner();

      var libTable = ExecuteTable(CreateNewCommand("SELECT * FROM tblLibrary", false));

      foreach (DataRow row in libTable.Rows)
      {
        var libraryClass = (string)row["fldLibraryClass"];
        var libraryId = (Int16)row["fldId"];

        var volumeTypes = GetVolumeTypesOfLibrary(libraryId);

        var library = GetLibrary(libraryClass, libraryId, volumeTypes);

        if (library != null)
        {
          library.Name = row["fldName"].ToString();
          if (row["fldImage"].GetType() != typeof(DBNull))
            library.Image = Image.FromStream(new MemoryStream((Byte[])row["fldImage"]));

          LoadCustomPrograms(library);
          if (library.IsLibrary)
            ((SynchronizedSortableBindingList<CustomProgram>)library.CustomPrograms).Sort();
          CustomProgramOwners.Add(library);
        }
      }
    }

    /// <summary>
    /// Never returns null. An unknown combination gets a type with Id 0, no volume types and the
    /// requested firmware id.
    /// </summary>
    public override PipetteType GetPipettorType(decimal volume, bool multiChannel, int channels, int firmwareId)
    {
      var result = base.GetPipettorType(volume, multiChannel, channels, firmwareId);
      if (result == null)
        result = new PipetteType(0, new List<VolumeType>(), null) { FirmwareId = firmwareId };

      return result;
    }

    /// <summary>
    /// Pipettes with no type, or with the Id 0 type that GetPipettorType builds as a fallback, are
    /// never written.
    /// </summary>
    public override void Persist(BusinessObject.Pipette pipettor)
    {
      if (pipettor.Type == null || pipettor.Type.Id == 0)
        return;

      base.Persist(pipettor);
    }

    string IGartatecDatabaseManager.Filename => this.Filename;

    #region IDisposable Support

    /// <summary>
    /// Guards against calling the base Dispose twice; the log line is still written on every call.
    /// </summary>
    private bool disposedValue = false;

    protected override void Dispose(bool disposing)
    {
      if (!disposedValue)
      {
        if (disposing)
        {
          base.Dispose(disposing);
        }

        disposedValue = true;
      }

      Logger.Instance().Write(LogLevel.Debug, "Disposed " + this.GetType().Name);
    }

    // This code added to correctly implement the disposable pattern.
    public new void Dispose()
    {
      // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
      Dispose(true);
      // Dispose(true) has already done all the cleanup, so finalization is suppressed.
      GC.SuppressFinalize(this);
    }

    #endregion IDisposable Support
  }
}
