namespace GARTATEC.Database.Update
{
    using System;

    using BusinessObject;

    using DatabaseInterface;


    /// <summary>
    /// One database migration step, tied to the version it brings the database to.
    /// </summary>
    public interface IUpdater
    {
        /// <summary>
        /// The applies to software version (database version).
        /// </summary>
        Version Version { get; }

        /// <summary>
        /// Applies the update.
        /// </summary>
        /// <param name="targetDatabase">The target database.</param>
        /// <param name="defaultDatabase">The default database.</param>
        /// <returns></returns>
        bool ApplyUpdate(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase);

    }
}
