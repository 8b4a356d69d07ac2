/*
 * Composite logger that resolves FileLogProvider instances by name from the injector and forwards
 * every Log call to each of them in list order. The release version text is appended to the
 * message first; it is empty when no version is set. Only the untyped, exception-less overload
 * leaves Debug messages without the suffix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net.Appender;
using SYDAFEN.Common.Utility.DependencyInjection;
using Ninject;

namespace SYDAFEN.Common.Utility.Logging
{
    public class Logger : LogProvider
    {
        private readonly List<LogProvider> _instanceProviders;

        public Logger(string source, IEnumerable<string> providerNames) : base(source)
        {
            // Providers are resolved once, when the logger is built. The list is not changed
            // afterwards.
            _instanceProviders = Injector.ResolveAll<FileLogProvider>(providerNames).Cast<LogProvider>().ToList();
        }

        private string Version
        {
            // Read on every call, so setting ReleaseVersionInfo.Version later affects the messages
            // that follow.
            get { return ReleaseVersionInfo.Version; }
        }

        public override void Log(Type callingType, LogSeverity severity, string message)
        {
            _instanceProviders.ForEach(provider => provider.Log(callingType, severity, message + Version, (Exception)null));
        }

        public override void Log(Type callingType, LogSeverity severity, string message, Exception exception)
        {
            _instanceProviders.ForEach(provider => provider.Log(callingType, severity, message + Version, exception));
        }

        public override void Log(Type callingType, LogSeverity severity, string message, bool addToDb)
        {
            // addToDb and a null exception go to each provider's virtual overload. LogProvider
            // subclasses that do not override it ignore the flag.
            _instanceProviders.ForEach(provider => provider.Log(callingType, severity, message + Version, addToDb, null));
        }

        public override void Log(Type callingType, LogSeverity severity, string message, bool addToDb, Exception exception)
        {
            _instanceProviders.ForEach(provider => provider.Log(callingType, severity, message + Version, addToDb, exception));
        }

        public override void Log(LogSeverity severity, string message)
        {
            // Only this overload skips the suffix for Debug. Debug(Type, message) still reaches
            // the overload above and gets the version.
            _instanceProviders.ForEach(provider => provider.Log(severity, severity == LogSeverity.Debug ? message : message + Version, (Exception)null));
        }

        public override void Log(LogSeverity severity, string message, Exception exception)
        {
            _instanceProviders.ForEach(provider => provider.Log(severity, message + Version, exception));
        }

        public override void Log(LogSeverity severity, string message, bool addToDb)
        {
            _instanceProviders.ForEach(provider => provider.Log(severity, message + Version, addToDb, null));
        }

        public override void Log(LogSeverity severity, string message, bool addToDb, Exception exception)
        {
            _instanceProviders.ForEach(provider => provider.Log(severity, message + Version, addToDb, exception));
        }
    }
}
