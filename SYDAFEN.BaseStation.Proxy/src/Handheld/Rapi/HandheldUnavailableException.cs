/*
 * Exception raised when no handheld is connected, thrown by FileExistsOnHandheldOrComputer. Its
 * constructors offer the resource default message, a custom message, an inner exception, and
 * serialization.
 */
using System;
using System.Runtime.Serialization;
using SYDAFEN.BaseStation.Proxy.Properties;

namespace SYDAFEN.BaseStation.Proxy.Handheld.Rapi
{
    // ReSharper disable once UnusedType.Global
    // ReSharper disable once MemberCanBePrivate.Global
    internal class HandheldUnavailableException : Exception
    {
        #region Constructors

        protected HandheldUnavailableException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public HandheldUnavailableException() : base(Resources.HandheldUnavailable)
        {
        }

        /// <summary>
        /// Despite the parameter name, the string becomes the exception message, with no inner
        /// exception.
        /// </summary>
        public HandheldUnavailableException(string path) : this(path, null)
        {
        }

        public HandheldUnavailableException(string message, Exception exception) : base(message, exception)
        {
        }

        public HandheldUnavailableException(Exception exception) : base(Resources.HandheldUnavailable, exception)
        {
        }

        #endregion
    }
}
