/*
 * Supplies a directory's location, its DirectoryInfo and a sorted list of full paths of its
 * entries, optionally narrowed by search patterns. Subclasses give the directory path. Settings
 * are resolved through the injector on first use and shared by every instance.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Utility.IO.Directory
{
    public abstract class DirectoryInfoProvider : IDirectoryInfoProvider
    {
        private static ISettings _settings;
        private DirectoryInfo _directoryInfo;
        private readonly string[] _filters;
        
        public abstract string Directory { get;  }

        #region basic methods

        public DirectoryInfoProvider(string[] filters)
        {
            _filters = filters;
            // The patterns are joined with '|' only to form Filter; CurrentFiles searches with
            // each entry of _filters on its own.
            Filter = string.Join("|", filters);
        }

        public DirectoryInfoProvider(string filter)
        {
            _filters = new[]{filter};
            Filter = filter;
        }

        protected static ISettings Settings
        {
            get { return _settings ?? (_settings = Injector.Resolve<ISettings>()); }
        }

        #endregion

        #region IDirectoryInfoProvider Members


        /// <summary>Returns the local copy of the currently available files.</summary>
        public IEnumerable<string> CurrentFiles
        {
            get
            {
                // Setting Filter leaves _filters unchanged; only a null Filter switches to listing
                // every entry.
                if (Filter != null)
                {
                    var allFiles = new List<string>();
                    // Distinct works within one pattern only, so an entry matched by two patterns,
                    // such as 'a.db' by '*.db' and 'a.*', is listed twice.
                    _filters.ForEach(filter => allFiles.AddRange(DirectoryInfo.GetFileSystemInfos(filter).Select(gfss => gfss.FullName).Distinct().ToArray()));
                    return allFiles.OrderBy(f => f);
                }

                var result = DirectoryInfo.GetFileSystemInfos().Select(gfss => gfss.FullName).Distinct()
                    .OrderBy(f => f).ToArray();
                return result;
            }
        }

        public DirectoryInfo DirectoryInfo
        {
            get
            {
                // Built from Directory on first use and then cached.
                return _directoryInfo ?? (_directoryInfo = new DirectoryInfo(Directory));
            }
        }
        public virtual string Filter { get; set; }

        #endregion
    }
}
