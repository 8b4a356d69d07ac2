/*
 * Base for loggers. Subclasses implement four abstract Log overloads, with and without a calling
 * type and an exception. Each convenience method (Debug, Info, Warning, Error, Fatal) fixes the
 * severity and forwards to one of them. The addToDb overloads ignore that flag and forward to the
 * same abstract methods unless a subclass overrides them.
 */
using System;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Utility.Logging
{
    public abstract class LogProvider : Disposable, ILogger
    {
        #region ILogger Members

        public abstract void Log(Type callingType, LogSeverity severity, string message);
        public abstract void Log(Type callingType, LogSeverity severity, string message, Exception exception);

        public abstract void Log(LogSeverity severity, string message);
        public abstract void Log(LogSeverity severity, string message, Exception exception);

        #endregion

        /// <summary>Default log provider.</summary>
        protected LogProvider()
        {
        }

        /// <summary>
        /// Source is set only here or by a subclass; after the parameterless constructor it stays
        /// null.
        /// </summary>
        protected LogProvider(string source)
        {
            Source = source;
        }


        /// <summary>
        /// Left empty so subclasses need not implement disposal; they can override it to release
        /// their own resources.
        /// </summary>
        protected override void OnDisposing()
        {
        }


        #region ILogger Members

        /// <summary>Execute the log function with the provided arguments.</summary>
        /// <param name="callingType">The type calling the log function.</param>
        /// <param name="message">The message/info string to store.</param>
        public void Debug(Type callingType, string message)
        { Log(callingType, LogSeverity.Debug, message); }

        /// <summary>Execute the log function with the provided arguments.</summary>         
        /// <param name="message">The message/info string to store.</param>
        public void Debug(string message)
        { Log(LogSeverity.Debug, message); }

        /// <summary>
        /// Error, Fatal and Warning without an exception call the four-argument overload with null.
        /// Debug and Info call the overload that has no exception parameter, so a subclass sees
        /// exception-free messages through both overloads.
        /// </summary>
        public void Error(Type callingType, string message)
        { Log(callingType, LogSeverity.Error, message, null); }

        public void Error(Type callingType, string message, Exception exception)
        { Log(callingType, LogSeverity.Error, message, exception); }

        public void Error(string message)
        { Log(LogSeverity.Error, message, null); }

        public void Error(string message, Exception exception)
        { Log(LogSeverity.Error, message, exception); }

        public void Fatal(Type callingType, string message)
        { Log(callingType, LogSeverity.Fatal, message, null); }

        public void Fatal(Type callingType, string message, Exception exception)
        { Log(callingType, LogSeverity.Fatal, message, exception); }

        public void Fatal(string message)
        { Log(LogSeverity.Fatal, message, null); }

        public void Fatal(string message, Exception exception)
        { Log(LogSeverity.Fatal, message, exception); }

        public void Info(Type callingType, string message)
        { Log(callingType, LogSeverity.Info, message); }

        public void Info(string message)
        { Log(LogSeverity.Info, message); }

        /// <summary>
        /// addToDb is not used here; overriding is the only way to act on it.
        /// </summary>
        public virtual void Log(Type callingType, LogSeverity severity, string message, bool addToDb,
                                Exception exception)
        {
            Log(callingType, severity, message, exception);
        }

        public virtual void Log(Type callingType, LogSeverity severity, string message, bool addToDb)
        {
            Log(callingType, severity, message, null);
        }

        public virtual void Log(LogSeverity severity, string message, bool addToDb, Exception exception)
        {
            Log(severity, message, exception);
        }

        /// <summary>
        /// Forwards to the exception overload with null rather than to Log(severity, message).
        /// </summary>
        public virtual void Log(LogSeverity severity, string message, bool addToDb)
        {
            Log(severity, message, null);
        }

        public string Source { get; protected set; }

        public void Warning(Type callingType, string message, Exception exception)
        { Log(callingType, LogSeverity.Warning, message, exception); }

        public void Warning(Type callingType, string message)
        { Log(callingType, LogSeverity.Warning, message, null); }

        public void Warning(string message, Exception exception)
        { Log(LogSeverity.Warning, message, exception); }

        public void Warning(string message)
        { Log(LogSeverity.Warning, message, null); }

        #endregion
    }
}
