/*
 * Extends the shared database manager contract with a library list, a version and a file name, and
 * requires IDisposable.
 */
namespace GARTATEC.Database
{
    using GARTATEC.HelperClasses;

    using System;
    using System.Collections.Generic;
    using System.Media;

    using GARTATEC.Library;

    using DatabaseInterface;
    using GARTATEC.View;
    using BusinessObject;

    public interface IGartatecDatabaseManager : IDatabaseManager, IDisposable
    {
        List<Library> Libraries { get; }

        Version Version { get; }

        string Filename { get; }
    }
}
