/*
 * Log provider that forwards each message to a set of named log4net loggers. The constructor
 * fetches one logger per name from LogManager. Every Log overload maps the severity to a log4net
 * Level and writes only to the loggers enabled for that level. The calling type and the exception
 * are passed along when given, and null otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.Extensions;
using log4net;
using log4net.Core;

namespace SYDAFEN.Common.Utility.Logging
{
    public class Log4NetProvider : FileLogProvider
    {
        /// <summary>
        /// Maps each LogSeverity to its log4net Level. A severity missing from this table makes the
        /// indexer throw KeyNotFoundException in every Log overload.
        /// </summary>
        private readonly Dictionary<LogSeverity, Level> _levels = new Dictionary<LogSeverity, Level>
                                                                     {
                                                                         {LogSeverity.Debug, Level.Debug},
                                                                         {LogSeverity.Info, Level.Info},
                                                                         {LogSeverity.Warning, Level.Warn},
                                                                         {LogSeverity.Error, Level.Error},
                                                                         {LogSeverity.Fatal, Level.Fatal},
                                                                     };
        private readonly List<ILog> _loggers = new List<ILog>();

        public Log4NetProvider(string source, IEnumerable<string> loggerNames) : base(source)
        {
            // log4net returns the same logger for the same name, so a duplicate name writes each
            // message twice.
            loggerNames.ForEach(name => _loggers.Add(LogManager.GetLogger(name)));
        }

        public override void Log(Type callingType, LogSeverity severity, string message)
        {
            var level = _levels[severity];
            // log4net uses the calling type as the stack boundary for finding the caller's
            // location. The overloads without a type pass null instead.
            _loggers.Where(l => l.Logger.IsEnabledFor(level)).ToList().ForEach(logger => logger.Logger.Log(callingType, level, message, null));
        }

        public override void Log(Type callingType, LogSeverity severity, string message, Exception exception)
        {
            var level = _levels[severity];
            _loggers.Where(l => l.Logger.IsEnabledFor(level)).ToList().ForEach(logger => logger.Logger.Log(callingType, level, message, exception));
        }

        public override void Log(LogSeverity severity, string message)
        {
            var level = _levels[severity];
            _loggers.Where(l => l.Logger.IsEnabledFor(level)).ToList().ForEach(logger => logger.Logger.Log(null, level, message, null));
        }

        public override void Log(LogSeverity severity, string message, Exception exception)
        {
            var level = _levels[severity];
            _loggers.Where(l => l.Logger.IsEnabledFor(level)).ToList().ForEach(logger => logger.Logger.Log(null, level, message, exception));
        }
    }
}
