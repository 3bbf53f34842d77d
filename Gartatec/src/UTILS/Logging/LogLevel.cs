/*
 * Defines six log severities, from Trace at 0 to Fatal at 5, so levels compare numerically.
 */
namespace UTILS.Logging
{
    using System.Diagnostics;
    using BusinessObject;
    using NLog;
    using NLog.Layouts;

    public enum LogLevel
    {
        Trace = 0,
        Debug,
        Info,
        Warning,
        Error,
        Fatal
    }
}
