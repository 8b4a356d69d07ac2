/*
 * Supplies the folder that holds the assembly containing this class; ConfigurationManager looks
 * for App.config there.
 */
using System.IO;
using System.Reflection;
using SYDAFEN.Common.Utility.IO.Directory;

namespace SYDAFEN.Common.Utility.Configuration
{
    public class ExecutableDirectoryInfo : DirectoryInfoProvider, IExecutableDirectoryInfo
    {
        public ExecutableDirectoryInfo()
            : base("*")
        {
        }

        public override string Directory
        {
            get
            {
                // CodeBase is a file URI; LocalPath turns it into a local path and
                // GetDirectoryName keeps only its folder.
                return Path.GetDirectoryName(new System.Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            }
        }
    }
}
