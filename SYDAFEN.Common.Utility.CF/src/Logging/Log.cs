/*
 * Static logging facade: every method forwards its arguments unchanged to one ILogger, resolved
 * through Injector when the class is first used. Debug, Info, Error, Fatal and Warning map
 * one-to-one onto the logger methods of the same name, and Save maps onto Log. Their overloads add
 * a caller type, an exception or the addToDb flag. Because the logger is fixed at type
 * initialization, an ILogger must be registered in the container before any Log member is first
 * used, and a later re-registration has no effect here.
 */
using System;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Logging;

namespace SYDAFEN.Common.Utility.Logging
{
    public static class Log
    {
        /// <summary>
        /// If resolution fails, the static initializer throws, and every later use of Log fails
        /// with TypeInitializationException instead of trying again.
        /// </summary>
        private static readonly ILogger _Logger = Injector.Resolve<ILogger>();

        #region Debug

        /// <summary>
        /// Debug and Info take no exception; only Error, Fatal, Warning and Save have overloads
        /// that accept one.
        /// </summary>
        public static void Debug(Type callerType, string message)
        {
            _Logger.Debug(callerType, message);
        }

        public static void Debug(string message)
        {
            _Logger.Debug(message);
        }

        #endregion


        #region Error

        public static void Error(Type callerType, string message)
        {
            _Logger.Error(callerType, message);
        }

        /// <summary>
        /// Each overload calls the logger overload of matching shape instead of passing null for
        /// missing arguments, so the logger decides what a missing exception or caller type means.
        /// </summary>
        public static void Error(Type callerType, string message, Exception exception)
        {
            _Logger.Error(callerType, message, exception);
        }

        public static void Error(string message)
        {
            _Logger.Error(message);
        }

        public static void Error(string message, Exception exception)
        {
            _Logger.Error(message, exception);
        }

        #endregion


        #region Fatal

        public static void Fatal(Type callerType, string message)
        {
            _Logger.Fatal(callerType, message);
        }

        public static void Fatal(Type callerType, string message, Exception exception)
        {
            _Logger.Fatal(callerType, message, exception);
        }

        public static void Fatal(string message)
        {
            _Logger.Fatal(message);
        }

        public static void Fatal(string message, Exception exception)
        {
            _Logger.Fatal(message, exception);
        }

        #endregion


        #region Info

        public static void Info(Type callerType, string message)
        {
            _Logger.Info(callerType, message);
        }

        public static void Info(string message)
        {
            _Logger.Info(message);
        }

        #endregion


        #region Save

        /// <summary>
        /// Save takes the severity as an argument instead of a fixed level and forwards to
        /// ILogger.Log.
        /// </summary>
        public static void Save(Type callerType, LogSeverity severity, string message)
        {
            _Logger.Log(callerType, severity, message);
        }

        /// <summary>
        /// addToDb is passed through as given; what it controls is left to the logger.
        /// </summary>
        public static void Save(Type callerType, LogSeverity severity, string message, bool addToDb)
        {
            _Logger.Log(callerType, severity, message, addToDb);
        }

        public static void Save(Type callerType, LogSeverity severity, string message, Exception exception)
        {
            _Logger.Log(callerType, severity, message, exception);
        }

        /// <summary>
        /// Each Save overload calls its own ILogger.Log overload rather than a shared widest one,
        /// so the defaults for the omitted arguments come from the logger.
        /// </summary>
        public static void Save(Type callerType, LogSeverity severity, string message, bool addToDb,
                                Exception exception)
        {
            _Logger.Log(callerType, severity, message,
                        addToDb, exception);
        }

        /// <summary>
        /// The overloads without a caller type reach logger overloads that also lack one, so those
        /// entries carry no source type from here.
        /// </summary>
        public static void Save(LogSeverity severity, string message)
        {
            _Logger.Log(severity, message);
        }

        public static void Save(LogSeverity severity, string message, bool addToDb)
        {
            _Logger.Log(severity, message, addToDb);
        }

        public static void Save(LogSeverity severity, string message, Exception exception)
        {
            _Logger.Log(severity, message, exception);
        }

        public static void Save(LogSeverity severity, string message, bool addToDb, Exception exception)
        {
            _Logger.Log(severity, message, addToDb, exception);
        }

        #endregion


        #region Warning

        /// <summary>
        /// Warning mirrors Error: the same four shapes, with and without caller type and exception.
        /// </summary>
        public static void Warning(Type callerType, string message)
        {
            _Logger.Warning(callerType, message);
        }

        public static void Warning(Type callerType, string message, Exception exception)
        {
            _Logger.Warning(callerType, message, exception);
        }

        public static void Warning(string message)
        {
            _Logger.Warning(message);
        }

        public static void Warning(string message, Exception exception)
        {
            _Logger.Warning(message, exception);
        }

        #endregion
    }
}
