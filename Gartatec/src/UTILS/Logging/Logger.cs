using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace UTILS.Logging
{
    /// <summary>
    /// This class provides the main logging routine based on NLog.
    /// <para>
    /// IMPORTANT: This class implements the singleton pattern
    /// </para>
    /// </summary>
    public class Logger
    {
        #region Properties
        private NLog.Logger _logger;
        private NLog.Config.LoggingConfiguration _configuration;
        private NLog.Targets.FileTarget _logfile;

        // Logfile Name
        public static string LogfileName { get; set; } = "GARTATEC_log.txt";
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for singleton instance.
        /// </summary>
        protected Logger()
        {
            // Rules from NLog.config are loaded first. The file target below is added on top and
            // receives every level from every logger name ("*").
            _configuration = new XmlLoggingConfiguration("NLog.config");
            _logfile = new FileTarget("file") { FileName = LogfileName };
            _configuration.AddRuleForAllLevels(this._logfile, "*");

            // GetCurrentClassLogger names the logger after this class, so every message shares one
            // logger name whatever the real caller is. The caller is instead appended to the text
            // in Write.
            _logger = LogManager.GetCurrentClassLogger();
            // Assigning LogManager.Configuration replaces the global configuration and
            // reconfigures existing loggers, including _logger obtained above.
            LogManager.Configuration = _configuration;
        }
        #endregion

        #region Singleton
        private static Logger _instance = null;

        /// <summary>
        /// Singleton instance getter
        /// </summary>
        /// <returns>the logger instance</returns>
        public static Logger Instance()
        {
            // The instance is created on first use, so NLog.config is read at the first Instance()
            // call, not at program start.
            if (_instance == null)
            {
                _instance = new Logger();
            }

            return _instance;
        }
        
        public static void DestroyInstance()
        {
            // This only drops the reference. The next Instance() builds a new Logger and reassigns
            // LogManager.Configuration.
            _instance = null;
        }

        #endregion

        #region Methods
        /// <summary>
        /// This method writes a message to loglevel, which is based on a specific eventcode and severity.
        /// </summary>
        /// <param name="logLevel">defines the severity of the event</param>
        /// <param name="message">the message which describes the event - may contain place holders (see <see cref="formatParameter"/>). </param>
        /// <param name="methodName">getter of the calling method (can be null)</param>
        /// <param name="filePath">getter of the calling code file path (can be null)</param>
        /// <param name="lineNumber">getter of the line number within the code file, that the method was called from.</param>
        /// <param name="formatParameter">optional format parameters, which replace place holders within <see cref="message"/>. </param>
        public void Write(LogLevel logLevel, string message, [CallerMemberName]string methodName = "", [CallerFilePath]string filePath = "",[CallerLineNumber]int lineNumber = 0, params string[] formatParameter)
        {
            NLog.LogLevel llevel = MapLogLevel(logLevel);
            var logmessage = message;

            var logMessageBuilder = new StringBuilder();

            // Positional arguments after message fill methodName and filePath first, and
            // lineNumber cannot take a string. Format values therefore need the named argument
            // formatParameter. Without them, braces in message are logged verbatim. With them,
            // unmatched braces throw FormatException.
            if (formatParameter != null && formatParameter.Length > 0)
            {
                logMessageBuilder.AppendLine(string.Format(logmessage, formatParameter));
            }

            else
                logMessageBuilder.AppendLine(logmessage);

            logMessageBuilder.Append(string.Format("{0}() @ {1}:{2}", methodName, filePath, lineNumber));

            _logger.Log(llevel, logMessageBuilder.ToString());
        }
        #endregion

        #region helper mothods
        /// <summary>
        /// maps global <see cref="UTILS.Logging.LogLevel"/> enumeration to <see cref="NLog.LogLevel"/> enumeration.
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        NLog.LogLevel MapLogLevel(Logging.LogLevel level)
        {
            switch (level)
            {
                case Logging.LogLevel.Trace:
                    return NLog.LogLevel.Trace;
                case Logging.LogLevel.Debug:
                    return NLog.LogLevel.Debug;
                case Logging.LogLevel.Info:
                    return NLog.LogLevel.Info;
                case Logging.LogLevel.Warning:
                    // The names differ here: Warning maps to NLog's Warn.
                    return NLog.LogLevel.Warn;
                case Logging.LogLevel.Error:
                    return NLog.LogLevel.Error;
                case Logging.LogLevel.Fatal:
                    return NLog.LogLevel.Fatal;
                default:
                    // Any LogLevel member without a case throws, so a new member needs a mapping
                    // here before it is used.
                    throw new Exception("Übersetzung muss noch nachgetragen werden!");
            }
        }
        #endregion
    }
}
