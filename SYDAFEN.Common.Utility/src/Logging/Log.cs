/*
 * Static front end for logging. Every method forwards unchanged to one ILogger that the injector
 * resolves the first time Log is used. Each level has an overload with a caller Type and one
 * without. Save takes the severity as an argument and passes it, with an optional addToDb flag and
 * exception, to the logger's Log method. Log itself holds no state beyond that single logger
 * instance.
 */
using SYDAFEN.Common.Utility.DependencyInjection;
using log4net;
using System;

namespace SYDAFEN.Common.Utility.Logging
{
    /// <summary>
    /// Static wrapper around the logger resolved from the dependency injector.
    /// </summary>
    public static class Log
    {
        #region Declares

        /// <summary>
        /// Resolved once and shared by every caller for the lifetime of the application domain.
        /// </summary>
        private static readonly ILogger _Logger;

        #endregion

        #region Instance

        /// <summary>
        /// Runs once, on the first access to any member. A logger registered with the injector
        /// after that point is never picked up. If Resolve throws, the runtime reports a
        /// TypeInitializationException on this call and on every later use of Log.
        /// </summary>
        static Log()
        {
            _Logger = Injector.Resolve<ILogger>();
        }

        #endregion

        /// <summary>
        /// Log with Type
        /// </summary>
        public static void Debug( Type callerType, string message ) { _Logger.Debug( callerType, message ); }
        public static void Error( Type callerType, string message ) { _Logger.Error( callerType, message ); }
        public static void Error( Type callerType, string message, Exception exception ) { _Logger.Error( callerType, message, exception ); }
        public static void Fatal( Type callerType, string message ) { _Logger.Fatal( callerType, message ); }
        public static void Fatal( Type callerType, string message, Exception exception ) { _Logger.Fatal( callerType, message, exception ); }
        public static void Info( Type callerType, string message ) { _Logger.Info( callerType, message ); }
        public static void Warning( Type callerType, string message ) { _Logger.Warning( callerType, message ); }
        public static void Warning( Type callerType, string message, Exception exception ) { _Logger.Warning( callerType, message, exception ); }
        /// <summary>
        /// Save overloads pick the severity at run time rather than through the method name, and
        /// map one-to-one onto ILogger.Log with the same arguments.
        /// </summary>
        public static void Save( Type callerType, LogSeverity severity, string message ) { _Logger.Log( callerType, severity, message ); }
        /// <summary>
        /// addToDb is passed through untouched; what it changes is decided by the resolved logger.
        /// </summary>
        public static void Save( Type callerType, LogSeverity severity, string message, bool addToDb ) { _Logger.Log( callerType, severity, message, addToDb ); }
        public static void Save( Type callerType, LogSeverity severity, string message, Exception exception ) { _Logger.Log( callerType, severity, message, exception ); }
        public static void Save( Type callerType, LogSeverity severity, string message, bool addToDb, Exception exception ) { _Logger.Log( callerType, severity, message, addToDb, exception ); }

        /// <summary>
        /// Log without Type
        /// </summary>
        public static void Debug( string message ) { _Logger.Debug( message ); }
        public static void Error( string message ) { _Logger.Error( message ); }
        public static void Error( string message, Exception exception ) { _Logger.Error( message, exception ); }
        public static void Fatal( string message ) { _Logger.Fatal( message ); }
        public static void Fatal( string message, Exception exception ) { _Logger.Fatal( message, exception ); }
        public static void Info( string message ) { _Logger.Info( message ); }
        public static void Warning( string message ) { _Logger.Warning( message ); }
        public static void Warning( string message, Exception exception ) { _Logger.Warning( message, exception ); }
        /// <summary>
        /// Mirrors the typed Save overloads above, without the caller type.
        /// </summary>
        public static void Save( LogSeverity severity, string message ) { _Logger.Log( severity, message ); }
        public static void Save( LogSeverity severity, string message, bool addToDb ) { _Logger.Log( severity, message, addToDb ); }
        public static void Save( LogSeverity severity, string message, Exception exception ) { _Logger.Log( severity, message, exception ); }
        public static void Save( LogSeverity severity, string message, bool addToDb, Exception exception ) { _Logger.Log( severity, message, addToDb, exception ); }
    }
}
