/*
 * Abstract base for loggers. Subclasses implement four Log overloads, with or without a calling
 * type and with or without an exception. The Debug, Info, Warning, Error and Fatal helpers route
 * to those overloads with the matching severity. The addToDb overloads are virtual and here ignore
 * the flag, forwarding to the plain overloads, so only a subclass override can act on it. Disposal
 * does nothing at this level.
 */
using System;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Utility.Logging
{
    public abstract class LogProvider : Disposable, ILogger
    {
        public abstract void Log(Type callingType, LogSeverity severity, string message);
        public abstract void Log(Type callingType, LogSeverity severity, string message, Exception exception);
        public abstract void Log(LogSeverity severity, string message);
        public abstract void Log(LogSeverity severity, string message, Exception exception);
        protected LogProvider(){}
        /// <summary>
        /// Source is fixed here; the protected setter still lets subclasses replace it.
        /// </summary>
        protected LogProvider(string source)
        {
            Source = source;
        }
        protected override void OnDisposing() { }
        public void Debug(Type callingType, string message)
        {
            // Debug and Info call the three-argument overloads. Warning, Error and Fatal pass a
            // null exception to the four-argument ones. A subclass therefore sees different
            // overloads depending on severity.
            Log(callingType, LogSeverity.Debug, message);
        }
        public void Debug(string message)
        {
            Log(LogSeverity.Debug, message);
        }
        public void Error(Type callingType, string message)
        {
            // The cast picks the overload taking an Exception; the other helpers without an
            // exception follow the same pattern.
            Log(callingType, LogSeverity.Error, message, (Exception)null);
        }
        public void Error(Type callingType, string message, Exception exception)
        {
            Log(callingType, LogSeverity.Error, message, exception);
        }
        public void Error(string message)
        {
            Log(LogSeverity.Error, message, (Exception)null);
        }
        public void Error(string message, Exception exception)
        {
            Log(LogSeverity.Error, message, exception);
        }
        public void Fatal(Type callingType, string message)
        {
            Log(callingType, LogSeverity.Fatal, message, (Exception)null);
        }
        public void Fatal(Type callingType, string message, Exception exception)
        {
            Log(callingType, LogSeverity.Fatal, message, exception);
        }
        public void Fatal(string message)
        {
            Log(LogSeverity.Fatal, message, (Exception)null);
        }
        public void Fatal(string message, Exception exception)
        {
            Log(LogSeverity.Fatal, message, exception);
        }
        public void Info(Type callingType, string message)
        {
            Log(callingType, LogSeverity.Info, message);
        }
        public void Info(string message)
        {
            Log(LogSeverity.Info, message);
        }
        public virtual void Log(Type callingType, LogSeverity severity, string message, bool addToDb,
                                Exception exception)
        {
            // addToDb is dropped here, and the call goes to the abstract overload with the same
            // remaining arguments.
            Log(callingType, severity, message, exception);
        }
        public virtual void Log(Type callingType, LogSeverity severity, string message, bool addToDb)
        {
            // A null exception is passed explicitly, so the call reaches the four-argument
            // abstract overload rather than the three-argument one.
            Log(callingType, severity, message, (Exception)null);
        }
        public virtual void Log(LogSeverity severity, string message, bool addToDb, Exception exception)
        {
            Log(severity, message, exception);
        }
        public virtual void Log(LogSeverity severity, string message, bool addToDb)
        {
            Log(severity, message, (Exception)null);
        }
        public string Source { get; protected set; }
        public void Warning(Type callingType, string message, Exception exception)
        {
            Log(callingType, LogSeverity.Warning, message, exception);
        }
        public void Warning(Type callingType, string message)
        {
            Log(callingType, LogSeverity.Warning, message, (Exception)null);
        }
        public void Warning(string message, Exception exception)
        {
            Log(LogSeverity.Warning, message, exception);
        }
        public void Warning(string message)
        {
            Log(LogSeverity.Warning, message, (Exception)null);
        }
    }
}
