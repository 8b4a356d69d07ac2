/*
 * Adds no behavior to LogProvider; its constructors just forward, and the second sets Source
 * through the base.
 */
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Utility.Logging
{
    public abstract class FileLogProvider : LogProvider
    {
        public FileLogProvider()
        {


        }

        public FileLogProvider(string source) : base(source)
        { }

    }
}
