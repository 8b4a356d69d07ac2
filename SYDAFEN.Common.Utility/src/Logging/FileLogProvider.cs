/*
 * Abstract LogProvider subclass that passes an optional source to its base and lets derived
 * providers read the type of a method further up the call stack.
 */
using SYDAFEN.Common.Utility.Logging;
using System.Diagnostics;

namespace SYDAFEN.Common.Utility.Logging
{
    public abstract class FileLogProvider : LogProvider
    {
        #region Instance

        public FileLogProvider()
        { }

        public FileLogProvider(string source) : base(source)
        { }
        #endregion

        #region Private Methods
        /// <summary>
        /// Frame 0 is this getter, so frame 3 is three calls above it; the result is only the
        /// intended caller's type when the provider reaches this property through exactly that many
        /// calls.
        /// </summary>
        protected System.Type CallingType { get { return new StackTrace().GetFrame(3).GetMethod().DeclaringType; } }
        #endregion
    }
}
