namespace SYDAFEN.Common.Utility.Logging
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using SYDAFEN.Common.Utility.Extensions;

    using log4net;
    using log4net.Core;

    /// <summary>
    /// Log provider that writes to <see cref="ILog"/> loggers.
    /// </summary>
    public class Log4NetProvider : FileLogProvider
    {
        /// <summary>
        /// Every LogSeverity value that is used must have an entry here. The indexer throws
        /// KeyNotFoundException for any severity that is missing.
        /// </summary>
        private readonly Dictionary<LogSeverity, Level> _levels = new Dictionary<LogSeverity, Level>
        {
            { LogSeverity.Debug, Level.Debug }, 
            { LogSeverity.Info, Level.Info }, 
            { LogSeverity.Warning, Level.Warn }, 
            { LogSeverity.Error, Level.Error },
            { LogSeverity.Fatal, Level.Fatal }
        };

        private readonly List<ILog> _loggers = new List<ILog>();

        /// <summary>
        /// Initializes a new instance of the <see cref="Log4NetProvider"/> class.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="loggerNames">The logger names.</param>
        public Log4NetProvider(string source, IEnumerable<string> loggerNames)
            : base(source)
        {
            // Loggers are resolved once, when the provider is built. log4net returns the same
            // named logger for the same name, so configuration changes made later still apply
            // through it.
            loggerNames.ForEach(name => _loggers.Add(LogManager.GetLogger(name)));
        }

        /// <summary>
        /// Logs the specified calling type.
        /// </summary>
        /// <param name="callingType">The calling type.</param>
        /// <param name="severity">The severity.</param>
        /// <param name="message">The message.</param>
        public override void Log(Type callingType, LogSeverity severity, string message)
        {
            Level level = _levels[severity];
            // Each logger is asked whether the level is enabled before writing, so disabled
            // loggers do no formatting work.
            List<ILog> loggers = _loggers.Where(l => l.Logger.IsEnabledFor(level)).ToList();
            loggers.ForEach(logger => logger.Logger.Log(callingType, level, message, null));
        }

        /// <summary>
        /// Logs the specified calling type.
        /// </summary>
        /// <param name="callingType">The calling type.</param>
        /// <param name="severity">The severity.</param>
        /// <param name="message">The message.</param>
        /// <param name="exception">The exception.</param>
        public override void Log(Type callingType, LogSeverity severity, string message, Exception exception)
        {
            Level level = _levels[severity];
            List<ILog> loggers = _loggers.Where(l => l.Logger.IsEnabledFor(level)).ToList();
            loggers.ForEach(logger => logger.Logger.Log(callingType, level, message, exception));
        }

        /// <summary>
        /// Logs the specified severity.
        /// </summary>
        /// <param name="severity">The severity.</param>
        /// <param name="message">The message.</param>
        public override void Log(LogSeverity severity, string message)
        {
            Level level = _levels[severity];
            List<ILog> loggers = _loggers.Where(l => l.Logger.IsEnabledFor(level)).ToList();
            // Passing null as the caller type lets log4net determine the call-site location on its
            // own.
            loggers.ForEach(logger => logger.Logger.Log(null, level, message, null));
        }

        /// <summary>
        /// Logs the specified severity.
        /// </summary>
        /// <param name="severity">The severity.</param>
        /// <param name="message">The message.</param>
        /// <param name="exception">The exception.</param>
        public override void Log(LogSeverity severity, string message, Exception exception)
        {
            Level level = _levels[severity];
            List<ILog> loggers = _loggers.Where(l => l.Logger.IsEnabledFor(level)).ToList();
            loggers.ForEach(logger => logger.Logger.Log(null, level, message, exception));
        }
    }
}
