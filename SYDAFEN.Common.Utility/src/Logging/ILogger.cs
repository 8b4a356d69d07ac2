/*
 * Declares a logger with a Source and one method per LogSeverity level. Each method is overloaded
 * with an optional calling Type and an optional Exception. Log instead takes the severity as an
 * argument and adds an addToDb flag.
 */
using System;

namespace SYDAFEN.Common.Utility.Logging
{
    public interface ILogger
    {
        string Source { get; }
       
        /// <summary>
        /// Debug and Info take no Exception, unlike Warning, Error and Fatal.
        /// </summary>
        void Debug(string message);
        void Debug(Type callingType, string message);

        void Error(string message);
        void Error(string message, Exception exception);
        void Error(Type callingType, string message);
        void Error(Type callingType, string message, Exception exception);

        void Fatal(string message);
        void Fatal(string message, Exception exception);
        void Fatal(Type callingType, string message);
        void Fatal(Type callingType, string message, Exception exception);

        void Info(string message);
        void Info(Type callingType, string message);

        void Log(LogSeverity severity, string message);
        void Log(LogSeverity severity, string message, Exception exception);
        /// <summary>
        /// The addToDb flag appears only on Log overloads, so the level-named methods cannot set
        /// it.
        /// </summary>
        void Log(LogSeverity severity, string message, bool addToDb, Exception exception);
        void Log(LogSeverity severity, string message, bool addToDb);

        void Log(Type callingType, LogSeverity severity, string message);
        void Log(Type callingType, LogSeverity severity, string message, Exception exception);
        void Log(Type callingType, LogSeverity severity, string message, bool addToDb, Exception exception);
        void Log(Type callingType, LogSeverity severity, string message, bool addToDb);

        void Warning(string message, Exception exception);
        void Warning(string message);
        void Warning(Type callingType, string message, Exception exception);
        void Warning(Type callingType, string message);
    }
}
