/*
 * Exception for a handheld that is already connected, with the usual constructors: default message
 * from resources, custom message, message with inner exception, and serialization.
 */
using System;
using System.Runtime.Serialization;
using SYDAFEN.BaseStation.Proxy.Properties;

namespace SYDAFEN.BaseStation.Proxy.Handheld.Rapi
{
    #region HandheldAlreadyConnectedException

    // ReSharper disable once UnusedType.Global
    // ReSharper disable once MemberCanBePrivate.Global
    internal class HandheldAlreadyConnectedException : Exception
    {
        #region Constructors

        protected HandheldAlreadyConnectedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public HandheldAlreadyConnectedException() : base(Resources.HandheldAlreadyConnected)
        {
        }

        /// <summary>
        /// Passes a null inner exception.
        /// </summary>
        public HandheldAlreadyConnectedException(string message) : this(message, null)
        {
        }

        public HandheldAlreadyConnectedException(string message, Exception exception) : base(message, exception)
        {
        }

        /// <summary>
        /// Wraps an inner exception, using the HandheldUnavailable resource text.
        /// </summary>
        public HandheldAlreadyConnectedException(Exception exception) : base(Resources.HandheldUnavailable, exception)
        {
        }

        #endregion
    }

    #endregion
}
