/*
 * Records application events and exceptions in the database log tables and reacts to fatal
 * conditions. Construction hooks database-not-found, application exit, and UI-thread and
 * app-domain unhandled exceptions, and writes the startup event. Each log row takes the next id as
 * MAX(fldId)+1 under one lock. A chain of exception rows links back to its tblLog row. Once the
 * database is reported missing, database logging stops, a message is shown and the application
 * exits.
 */
using System;
using System.Data.Common;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using DatabaseInterface;
using DevComponents.DotNetBar;
using GARTATEC.View.HelperClasses;
using ApplicationController = GARTATEC.ApplicationController;
using Application = System.Windows.Forms.Application;
using Button = System.Windows.Controls.Button;
using MessageBoxEx = DevComponents.DotNetBar.MessageBoxEx;
using UTILS.Logging;

namespace GARTATEC
{
    class EventManager
    {
        private IDatabaseManager DatabaseManager { get; set; }
        public LocalizationManager LanguageManager { get; set; }
        /// <summary>
        /// These two flags only ever go from false to true.
        /// </summary>
        private bool ApplicationShutdown { get; set; }
        private bool DatabaseFailure { get; set; }
        /// <summary>
        /// Serializes the read-MAX-then-insert sequences so two threads cannot compute the same
        /// next id.
        /// </summary>
        private object _lockObject = new object();

        internal EventManager(IDatabaseManager databaseManager, LocalizationManager languageManager)
        {
            DatabaseManager = databaseManager;
            LanguageManager = languageManager;

            // These handlers stay attached for the object's lifetime.
            DatabaseManager.DatabaseNotFound += OnDatabaseNotFound;
            Application.ApplicationExit += OnApplicationExit;
            Application.ThreadException += OnApplicationThreadException;
            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;

            LogEvent("Gartatec Startup", Event.ApplicationStartup);

            // Where WPF is absent (Mono) there are no WPF buttons to log.
            try
            {
                RegisterUserInteractionLogging();
            }
            catch (System.IO.FileNotFoundException)
            {
            }
        }

        /// <summary>
        /// Registers a class handler, so clicks on every WPF Button in the process are logged, not
        /// only those in this window. A method of its own, so that the constructor runs where WPF
        /// is absent.
        /// </summary>
        private void RegisterUserInteractionLogging()
        {
            System.Windows.EventManager.RegisterClassHandler(typeof(Button),
                                                             System.Windows.Controls.Primitives.ButtonBase.ClickEvent,
                                                             new RoutedEventHandler(LogUserInteraction));
        }

        /// <summary>
        /// DatabaseFailure is set first, so the ApplicationExit handler's LogEvent, triggered by
        /// Application.Exit below, skips the database. If shutdown is already under way, the dialog
        /// and the second exit are skipped.
        /// </summary>
        private void OnDatabaseNotFound(object sender, DatabaseNotFoundEventArgs e)
        {
            DatabaseFailure = true;

            if (ApplicationShutdown)
            {
                return;
            }

            var info = "Gartatec can't be started without a database! Make sure that the database is located within the following connection string:";
            info += Environment.NewLine;
            info += Environment.NewLine;
            info += e.ConnectionString;
            info += Environment.NewLine;
            info += Environment.NewLine;
            info += "Gartatec will be closed!";

            // The owner is the first open form, or null when no form is open.
            MessageBoxEx.Show(MainWindow, info, "Database access failure!", MessageBoxButtons.OK);

            Application.Exit();
        }

        private void OnApplicationExit(object sender, EventArgs e)
        {
            ApplicationShutdown = true;
            LogEvent(@"Gartatec Shutdown", Event.ApplicationExit);
        }

        private void OnApplicationThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            UnhandledExceptionDispatcher(e.Exception);
        }

        private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            UnhandledExceptionDispatcher((Exception)e.ExceptionObject);
        }

        /// <summary>
        /// Logs to the database (skipped after a database failure) and to the file logger, then
        /// shows the exception dialog. Only Abort exits; any other answer keeps the application
        /// running.
        /// </summary>
        private void UnhandledExceptionDispatcher(Exception e)
        {
            LogException(e, Event.Exception);
            // The line holds the outer message, the inner message if there is one, and the stack
            // trace. Missing parts become empty strings.
            Logger.Instance().Write(LogLevel.Error, e.Message + " " + (e.InnerException?.Message ?? String.Empty) + " " + Environment.NewLine + " " + (e.StackTrace ?? String.Empty));
            if (View.HelperClasses.ExceptionDialog.Show(MainWindow, e, LanguageManager) == DialogResult.Abort)
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// Only senders that are Buttons are logged. Content is formatted through interpolation, so
        /// non-text content is written as its ToString().
        /// </summary>
        private void LogUserInteraction(Object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            if (button != null)
            {
                Logger.Instance().Write(LogLevel.Trace, $"Clicked {button.Content}");
            }
        }

        /// <summary>
        /// Does nothing after a database failure; otherwise it writes one tblLog row under the
        /// lock.
        /// </summary>
        public void LogEvent(string message, Event eventId = Event.Message)
        {
            if (DatabaseFailure)
            {
                return;
            }

            lock (_lockObject)
            {
                PersistLog(message, eventId);
            }
        }

        /// <summary>
        /// Writes a tblLog row, then takes the first tblLogException id as MAX+1 and stores the
        /// exception chain. All of this runs under the lock, so ids are not shared between threads.
        /// </summary>
        public void LogException(Exception e, Event eventType = Event.Exception)
        {
            if (DatabaseFailure)
            {
                return;
            }

            lock (_lockObject)
            {
                var logId = PersistLog("Exception", eventType);

                var exceptionId = DatabaseManager.GetDbValue<int>(DatabaseManager.CreateNewCommand("SELECT MAX(fldId) FROM tblLogException", false)) + 1;

                PersistLogException(exceptionId, logId, e);
            }
        }

        /// <summary>
        /// Returns the new row's id so exception rows can reference it as fldLogId. For example,
        /// with MAX(fldId)=41 the new row gets 42.
        /// </summary>
        private int PersistLog(string message, Event eventId)
        {
            var id = DatabaseManager.GetDbValue<int>(DatabaseManager.CreateNewCommand("SELECT MAX(fldId) FROM tblLog", false)) + 1;

            var dbCommand = DatabaseManager.CreateNewCommand(
                "INSERT INTO tblLog(fldId, fldEventDateTime, fldEventMessage, fldUserName, fldMachineName, fldDomain, fldEventId, fldVersion) VALUES(@fldId, @fldEventDateTime, @fldEventMessage, @fldUserName, @fldMachineName, @fldDomain, @fldEventId, @fldVersion)", false);
            dbCommand.Parameters.Add(DatabaseManager.CreateNewParameter("@fldId", id));
            dbCommand.Parameters.Add(DatabaseManager.CreateNewParameter("@fldEventDateTime", DateTime.Now));
            dbCommand.Parameters.Add(DatabaseManager.CreateNewParameter("@fldEventMessage", message));
            dbCommand.Parameters.Add(DatabaseManager.CreateNewParameter("@fldUserName", Environment.UserName));
            dbCommand.Parameters.Add(DatabaseManager.CreateNewParameter("@fldMachineName", Environment.MachineName));
            dbCommand.Parameters.Add(DatabaseManager.CreateNewParameter("@fldDomain", Environment.UserDomainName));
            dbCommand.Parameters.Add(DatabaseManager.CreateNewParameter("@fldEventId", (int)eventId));
            dbCommand.Parameters.Add(DatabaseManager.CreateNewParameter("@fldVersion", ApplicationController.VersionString));

            DatabaseManager.ExecuteNonQuery(dbCommand);

            return id;
        }

        /// <summary>
        /// Writes one row per exception and recurses into InnerException. Each inner row takes the
        /// next id and stores its outer row's id in fldExceptionId. Starting at 7: the outer row is
        /// 7 with parent 0, its inner is 8 with parent 7, and the next inner is 9 with parent 8.
        /// </summary>
        private void PersistLogException(int exceptionId, int logId, Exception e, int parentId = 0)
        {
            // TargetSite is null when the exception has no stack frame, for example one that was
            // created but never thrown, hence the Unknown fallbacks.
            var exceptionClass = e.TargetSite == null ? "Unknown" : e.TargetSite.DeclaringType.Name;
            var exceptionMethod = e.TargetSite == null ? "Unknown" : e.TargetSite.Name;
            var source = e.Source ?? "Unknown";
            var trace = e.StackTrace ?? "Unknown";

            var dbCommand = DatabaseManager.CreateNewCommand(
                  "INSERT INTO tblLogException(fldId, fldLogId, fldMessage, fldExceptionType, fldClass, fldFunction, fldSource, fldCallStack, fldExceptionId) VALUES(@fldId, @fldLogId, @fldMessage, @fldExceptionType, @fldClass, @fldFunction, @fldSource, @fldCallStack, @fldExceptionId)"
                , false);

            dbCommand.Parameters.Add(DatabaseManager.CreateNewParameter("@fldId", exceptionId));
            dbCommand.Parameters.Add(DatabaseManager.CreateNewParameter("@fldLogId", logId));
            dbCommand.Parameters.Add(DatabaseManager.CreateNewParameter("@fldMessage", e.Message));
            dbCommand.Parameters.Add(DatabaseManager.CreateNewParameter("@fldExceptionType", e.GetType().Name));
            dbCommand.Parameters.Add(DatabaseManager.CreateNewParameter("@fldClass", exceptionClass));
            dbCommand.Parameters.Add(DatabaseManager.CreateNewParameter("@fldFunction", exceptionMethod));
            dbCommand.Parameters.Add(DatabaseManager.CreateNewParameter("@fldSource", source));
            dbCommand.Parameters.Add(DatabaseManager.CreateNewParameter("@fldCallStack", trace));
            dbCommand.Parameters.Add(DatabaseManager.CreateNewParameter("@fldExceptionId", parentId));

            DatabaseManager.ExecuteNonQuery(dbCommand);

            if (e.InnerException != null)
            {
                PersistLogException(exceptionId + 1, logId, e.InnerException, exceptionId);
            }
        }

        /// <summary>
        /// The first open form, used as the owner for dialogs; null before any form is open.
        /// </summary>
        private static Form MainWindow
        {
            get
            {
                if (System.Windows.Forms.Application.OpenForms.Count > 0)
                {
                    return System.Windows.Forms.Application.OpenForms[0];
                }
                return null;
            }
        }

        /// <summary>
        /// Stored as its integer in tblLog.fldEventId, from Message=0 to HandledException=4.
        /// Reordering or inserting members changes the meaning of rows already stored.
        /// </summary>
        public enum Event
        {
            Message,
            Exception,
            ApplicationStartup,
            ApplicationExit,
            HandledException
        }
    }
}
