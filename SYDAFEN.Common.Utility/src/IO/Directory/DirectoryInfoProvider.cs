/*
 * Base for classes that name a directory and list its entries matching one or more search
 * patterns. Settings resolves ISettings from the injector on first use and caches it in a static
 * field shared by all subclasses. DirectoryInfo is built lazily from the subclass's Directory.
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
        private System.IO.DirectoryInfo _directoryInfo;
        private readonly string[] _filters;

        public DirectoryInfoProvider(params string[] filters)
        {
            _filters = filters;
            // Filter joins the patterns with a bar, so "*.db" and "*.bak" give "*.db|*.bak".
            // CurrentFiles only checks it for null and searches with the separate patterns in
            // _filters.
            Filter = string.Join("|", filters);
        }
        public DirectoryInfoProvider(string filter)
        {
            _filters = new[] { filter };
            Filter = filter;
        }
        public abstract string Directory { get; }
        protected static ISettings Settings
        {
            get { return _settings ?? (_settings = Injector.Resolve<ISettings>()); }
        }

        public IEnumerable<string> CurrentFiles
        {
            get
            {
                if (Filter != null)
                {
                    var allFiles = new List<string>();
                    // Each pattern is searched on its own and Distinct applies per pattern, so an
                    // entry matching two patterns appears twice in the sorted result.
                    _filters.ForEach(
                        filter =>
                        allFiles.AddRange(DirectoryInfo.GetFileSystemInfos(filter).Select(gfss => gfss.FullName).Distinct().ToArray()));

                    return allFiles.OrderBy(f => f);
                }
                // With a null Filter every entry, files and subdirectories alike, is listed by
                // full path in sorted order.
                return DirectoryInfo.GetFileSystemInfos().Select(gfss => gfss.FullName).Distinct().OrderBy(f => f).ToArray();
            }
        }
        public System.IO.DirectoryInfo DirectoryInfo
        {
            // Cached after first access, so a later change to Directory is not picked up.
            get { return _directoryInfo ?? (_directoryInfo = new System.IO.DirectoryInfo(Directory)); }
        }
        public virtual string Filter { get; set; }
    }
}
