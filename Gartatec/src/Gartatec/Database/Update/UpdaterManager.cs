using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using UTILS.Logging;

namespace GARTATEC.Database.Update
{
    /// <summary>
    ///     Manages database updates.
    /// </summary>
    /// <seealso cref="System.IDisposable" />
    internal class UpdaterManager : IUpdater, IDisposable
    {
        private bool _success;
        private bool disposedValue;

        /// <summary>
        ///     The backup file written by the last successful CreateBackup
        /// </summary>
        private string _backupFilename;

        /// <summary>
        ///     The target database
        /// </summary>
        private IGartatecDatabaseManager _targetDatabase;

        /// <summary>
        ///     The default database
        /// </summary>
        private IGartatecDatabaseManager _defaultDatabase;

        /// <summary>
        ///     A list of all available <see cref="IUpdater" /> instances.
        /// </summary>
        private readonly SortedList<Version, IUpdater> _updater;

        /// <summary>
        ///     Initializes a new instance of the <see cref="UpdaterManager" /> class.
        /// </summary>
        public UpdaterManager(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            _targetDatabase = targetDatabase;
            _defaultDatabase = defaultDatabase;
            _updater = new SortedList<Version, IUpdater>();
            InitializeUpdater();
        }

        /// <summary>
        ///     Initializes this instance and gather all available <see cref="IUpdater" /> instances.
        /// </summary>
        private void InitializeUpdater()
        {
            // Every type in this assembly that implements IUpdater and has a public parameterless
            // constructor is instantiated, even ones the version check later drops. This class
            // also implements IUpdater but has no such constructor, so the constructor check skips
            // it.
            foreach (var type in Globals.LoadableTypes())
            {
                if (!typeof(IUpdater).IsAssignableFrom(type))
                {
                    continue;
                }

                var ci = type.GetConstructor(Type.EmptyTypes);
                if (ci == null)
                {
                    continue;
                }

                var updater = (IUpdater) ci.Invoke(new object[] { });

                // Only steps newer than the target and no newer than the default database are
                // kept. Example: with target 1.2 and default 1.5, steps 1.3, 1.4 and 1.5 are kept,
                // while 1.2 and 1.6 are left out.
                if (updater.Version <= Version && updater.Version > _targetDatabase.Version)
                {
                    // SortedList keeps the steps in ascending version order, and DoWork applies
                    // them in that order. Two steps with the same version make Add throw
                    // ArgumentException, so the constructor fails.
                    _updater.Add(updater.Version, updater);
                    Logger.Instance().Write(LogLevel.Debug, $"Initialized DB Updater v{updater.Version}");
                }
            }
        }

        /// <summary>
        ///     Gets a value indicating whether update is nessecary.
        /// </summary>
        /// <value>
        ///     <c>true</c> if update nessecary; otherwise, <c>false</c>.
        /// </value>
        public bool UpdateNessecary
        {
            get { return _targetDatabase.Version < Version; }
        }

        /// <summary>
        ///     Applies the update.
        /// </summary>
        /// <returns>
        ///     Returns true if update succeeded, false if update failed.
        /// </returns>
        public bool ApplyUpdate()
        {
            // Calls the explicit interface implementation with the databases given at
            // construction.
            return ((IUpdater) this).ApplyUpdate(_targetDatabase, _defaultDatabase);
        }

        /// <summary>
        ///     Writes the version to database.
        /// </summary>
        private void WriteVersionToDatabase()
        {
            // Row 3 receives the default database's version and row 1 the application version.
            // This runs only after every step and the language file have succeeded, so a failed
            // update never records a new version.
            var command = _targetDatabase.CreateNewCommand(@"UPDATE tblVersion SET fldMajor = @fldMajor, fldMinor = @fldMinor, fldBuild = @fldBuild, fldRevision = @fldRevision WHERE fldId = @fldId", false);
            command.Parameters.Add(_targetDatabase.CreateNewParameter("@fldMajor", Version.Major));
            command.Parameters.Add(_targetDatabase.CreateNewParameter("@fldMinor", Version.Minor));
            command.Parameters.Add(_targetDatabase.CreateNewParameter("@fldBuild", Version.Build));
            command.Parameters.Add(_targetDatabase.CreateNewParameter("@fldRevision", Version.Revision));
            command.Parameters.Add(_targetDatabase.CreateNewParameter("@fldId", GartatecDatabaseManager.VersionTableDatabaseId));
            _targetDatabase.ExecuteNonQuery(command);
            Logger.Instance().Write(LogLevel.Debug, $"Write database version to DB ({Version})");

            var appVersion = ApplicationController.Version;
            command = _targetDatabase.CreateNewCommand(@"UPDATE tblVersion SET fldMajor = @fldMajor, fldMinor = @fldMinor, fldBuild = @fldBuild, fldRevision = @fldRevision WHERE fldId = @fldId", false);
            command.Parameters.Add(_targetDatabase.CreateNewParameter("@fldMajor", appVersion.Major));
            command.Parameters.Add(_targetDatabase.CreateNewParameter("@fldMinor", appVersion.Minor));
            command.Parameters.Add(_targetDatabase.CreateNewParameter("@fldBuild", appVersion.Build));
            command.Parameters.Add(_targetDatabase.CreateNewParameter("@fldRevision", appVersion.Revision));
            command.Parameters.Add(_targetDatabase.CreateNewParameter("@fldId", 1));
            _targetDatabase.ExecuteNonQuery(command);
            Logger.Instance().Write(LogLevel.Debug, $"Write application version to DB ({appVersion})");
        }

        /// <summary>
        ///     Performs the database update
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            var sw = new Stopwatch();
            sw.Start();

            // A step returning false, an exception, or a failure while replacing the language file
            // or writing versions all leave _success false, so finally restores the backup.
            try
            {
                // Backup database at first
                CreateBackup(_targetDatabase);

                Logger.Instance().Write(LogLevel.Info, $"Target database base version: {_targetDatabase.Version}");

                // Apply each update
                foreach (var updater in _updater.Values)
                {
                    var swLocal = Stopwatch.StartNew();

                    if (!updater.ApplyUpdate(_targetDatabase, _defaultDatabase))
                    {
                        _success = false;
                        return;
                    }

                    Logger.Instance().Write(LogLevel.Info, $"Database migrated to [v{updater.Version}] took {swLocal.Elapsed}");
                }

                // Replace language file content
                GenUpdateFcts.ReplaceLanguageFile(_targetDatabase, _defaultDatabase);

                // Finally increase database version
                WriteVersionToDatabase();

                _success = true;
            }
            catch (Exception)
            {
                _success = false;
            }
            finally
            {
                if (!_success)
                {
                    // When update fails, rollback database to its original version
                    RestoreBackup(_targetDatabase);
                }

                sw.Stop();
                Console.WriteLine($"Database update completed! Time usage: {sw.Elapsed}");
            }
        }

        /// <summary>
        ///     Gets the database backup filename.
        /// </summary>
        /// <param name="targetDatabase">The target database.</param>
        /// <returns></returns>
        internal string GetBackupFilename(IGartatecDatabaseManager targetDatabase)
        {
            return GetBackupFilename(targetDatabase, false);
        }

        /// <summary>
        ///     Gets the database backup filename.
        /// </summary>
        /// <param name="targetDatabase">The target database.</param>
        /// <param name="toRestore">if set to <c>true</c> [to restore].</param>
        /// <returns></returns>
        internal string GetBackupFilename(IGartatecDatabaseManager targetDatabase, bool toRestore)
        {
            var fi = new FileInfo(targetDatabase.Filename);
            // Counts every file in the database directory whose name contains ".bak", not only
            // backups of this database. A new backup takes the next index. Example: two matching
            // files exist, so the backup is written as "<db>.bak2". A restore reads back the file
            // that CreateBackup wrote, whatever the count is then.
            var i = Directory.GetFiles(fi.DirectoryName, "*.bak*").Length;
            return $"{targetDatabase.Filename}.bak{(toRestore ? i - 1 : i)}";
        }

        /// <summary>
        ///     Creates the backup.
        /// </summary>
        /// <param name="targetDatabase">The target database.</param>
        public void CreateBackup(IGartatecDatabaseManager targetDatabase)
        {
            var backupFilename = GetBackupFilename(targetDatabase);
            // File.Copy without overwrite throws when the destination exists, so a leftover file
            // with that name is removed first.
            if (File.Exists(backupFilename))
            {
                File.Delete(backupFilename);
            }

            File.Copy(targetDatabase.Filename, backupFilename);
            _backupFilename = backupFilename;
        }

        /// <summary>
        ///     Restores the backup.
        /// </summary>
        /// <param name="targetDatabase">The target database.</param>
        internal void RestoreBackup(IGartatecDatabaseManager targetDatabase)
        {
            // Without a completed backup there is nothing to restore, so the database is kept.
            if (_backupFilename == null)
            {
                return;
            }

            // File.Move throws when the destination exists, so the current database is deleted
            // first. The move uses up the backup file, which lowers the backup count again.
            File.Delete(targetDatabase.Filename);
            File.Move(_backupFilename, targetDatabase.Filename);
        }

        /// <summary>
        ///     Gets the version.
        /// </summary>
        /// <value>
        ///     The version.
        /// </value>
        public Version Version
        {
            // The version to migrate to is always the bundled default database's version.
            // UpdateNessecary and the step filter both compare against it.
            get { return _defaultDatabase.Version; }
        }

        /// <summary>
        ///     Applies the update.
        /// </summary>
        /// <param name="targetDatabase">The target database.</param>
        /// <param name="defaultDatabase">The default database.</param>
        /// <returns>
        ///     Returns true if update succeeded, false if update failed.
        /// </returns>
        bool IUpdater.ApplyUpdate(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            // Detect test environment
            var processName = Process.GetCurrentProcess().ProcessName;
            // Under a test host no dialog is created, so updateDialog stays null and every use of
            // it is guarded by this same flag.
            var isTest = processName.Contains("testhost") || processName.Contains("vstest.console");

            UpdateDialog updateDialog = null;
            if (!isTest)
            {
                updateDialog = new UpdateDialog()
                {
                    StartPosition = FormStartPosition.CenterScreen,
                    Message = "Database update in progress... (This may take several minutes.)"
                };
                updateDialog.Show();
            }

            // Create a background thread for database update
            var worker = new BackgroundWorker();
            worker.DoWork += DoWork;
            worker.RunWorkerAsync();

            // Wait until update process is complete
            while (worker.IsBusy)
            {
                // DoWork runs on a background thread. Pumping messages here keeps the dialog
                // responsive while this method waits for the worker. _success is read only after
                // IsBusy turns false.
                Application.DoEvents();
            }

            if (!isTest)
            {
                if (_success)
                {
                    updateDialog.Close();
                }
                else
                {
                    updateDialog.Message = "Database update failed! Database rollback applied. Please contact your system administrator.";
                    updateDialog.ShowButton = true;
                    updateDialog.RunProgress = false;

                    // On failure the dialog stays open until the user confirms with OK or closes
                    // it, and messages keep being pumped meanwhile.
                    while (updateDialog.DialogResult != DialogResult.OK && !updateDialog.IsDisposed && updateDialog.Visible)
                    {
                        Application.DoEvents();
                    }
                }
            }

            return _success;
        }

        /// <summary>
        ///     Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        ///     <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only
        ///     unmanaged resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Both databases passed to the constructor are disposed here, so the caller
                    // must not use them after disposing this manager.
                    _defaultDatabase.Dispose();
                    _defaultDatabase = null;

                    _targetDatabase.Dispose();
                    _targetDatabase = null;
                }

                disposedValue = true;
            }
        }

        /// <summary>
        ///     Cleans up and garbage.
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
