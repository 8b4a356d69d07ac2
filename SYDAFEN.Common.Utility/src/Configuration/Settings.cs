/*
 * Exposes typed settings built from the key/value pairs held by IConfigurationManager. Every
 * property reads AppSettings again on each access, so nothing is cached and a replaced AppSettings
 * is seen at once. Local folder properties join a root (AppDataPath, ApplicationDirectory,
 * DatabasesDirectory or StagingDirectory) with a configured relative path and create the folder on
 * every read. Database file properties create only the file's parent folder. Handheld paths are
 * only joined, except HandheldDatabasesBackupDirectory, and password properties pass the stored
 * text through IEncryptor.Decrypt.
 */
using System;
using System.IO;
using SYDAFEN.Common.Utility.Encryption;

namespace SYDAFEN.Common.Utility.Configuration
{
    public class Settings : ISettings
    {
        /// <summary>
        /// Source of every raw value; a key absent from the configuration reads as null from the
        /// NameValueCollection indexer.
        /// </summary>
        private readonly IConfigurationManager _configurationManager;
        /// <summary>
        /// Used only by the three password properties to turn stored text into the returned
        /// password.
        /// </summary>
        private readonly IEncryptor _encryptor;

        public Settings(IEncryptor encryptor, IConfigurationManager configurationManager)
        {
            _encryptor = encryptor;
            _configurationManager = configurationManager;
        }

        /// <summary>
        /// Root of most local folders below. If this key is missing, Path.Combine receives null and
        /// throws ArgumentNullException.
        /// </summary>
        private string AppDataPath
        {
            get { return _configurationManager.AppSettings["AppDataPath"]; }
        }

        private string ApplicationName
        {
            get { return _configurationManager.AppSettings["ApplicationName"]; }
        }

        /// <summary>
        /// Joins ApplicationDirectory with MobileCabDirectoryName; LocalMobileSydafenCab and
        /// LocalMobileSqlCeCabPath build on it, and nothing creates this folder.
        /// </summary>
        private string BaseStationMobileCabDirectory
        {
            get
            {
                return Path.Combine(ApplicationDirectory, MobileCabDirectoryName);
            }
        }

        /// <summary>
        /// The same setting names the backup subfolder under both DatabasesDirectory and
        /// HandheldDatabasesDirectory.
        /// </summary>
        private string DatabaseBackupDirectoryRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["DatabaseBackupDirectoryRelativePath"];
            }
        }

        private string DatabasesDirectoryRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["DatabasesDirectoryRelativePath"];
            }
        }

        private string DocumentsDirectoryRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["DocumentsDirectoryRelativePath"];
            }
        }

        private string DocumentsStagingDirectoryRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["DocumentsStagingDirectoryRelativePath"];
            }
        }

        private string DownloadZipFileDirectoryRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["DownloadZipFileDirectoryRelativePath"];
            }
        }

        private string EmptyDomainDatabaseRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["EmptyDomainDatabaseRelativePath"];
            }
        }

        private string GroundCallExportDirectoryRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["GroundCallExportDirectoryRelativePath"];
            }
        }

        private string GroundCallImportDirectoryRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["GroundCallImportDirectoryRelativePath"];
            }
        }

        /// <summary>
        /// Root for HandheldInstallsDirectory and HandheldTemporaryFilesDirectory; no folder is
        /// created beneath it here.
        /// </summary>
        private string HandheldBasePath
        {
            get
            {
                return _configurationManager.AppSettings["HandheldBasePath"];
            }
        }

        private string HandheldDatabasesDirectoryRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["HandheldDatabasesDirectoryRelativePath"];
            }
        }

        /// <summary>
        /// Root for HandheldDatabasesDirectory and HandheldDocumentsDirectory, returned exactly as
        /// configured.
        /// </summary>
        public string HandheldDataDirectory
        {
            get
            {
                return _configurationManager.AppSettings["HandheldDataDirectory"];
            }
        }

        private string HandheldDocumentsDirectoryRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["HandheldDocumentsDirectoryRelativePath"];
            }
        }

        private string HandheldErrorLogName
        {
            get
            {
                return _configurationManager.AppSettings["HandheldErrorLogName"];
            }
        }

        /// <summary>
        /// One file name serves twice: it is joined to HandheldInstallsDirectory in
        /// HandheldSydafenCabPath and to the local mobile cab folder in LocalMobileSydafenCab.
        /// </summary>
        private string HandheldInstallRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["HandheldInstallRelativePath"];
            }
        }

        private string HandheldInstallsDirectoryRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["HandheldInstallsDirectoryRelativePath"];
            }
        }

        private string HandheldMessagesInstallRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["HandheldMessagesInstallRelativePath"];
            }
        }

        private string HandheldSqlCeInstallRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["HandheldSqlCeInstallRelativePath"];
            }
        }

        private string HandheldTemporaryFilesDirectoryRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["HandheldTemporaryFilesDirectoryRelativePath"];
            }
        }

        private string JsonStagingDirectoryRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["JsonStagingDirectoryRelativePath"];
            }
        }

        private string LogsDirectoryRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["LogsDirectoryRelativePath"];
            }
        }

        /// <summary>
        /// Joined to both the local DatabasesDirectory and HandheldDatabasesDirectory, so both
        /// lookup databases share one relative path.
        /// </summary>
        private string LookupDatabaseRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["LookupDatabaseRelativePath"];
            }
        }

        private string MobileCabDirectoryName
        {
            get
            {
                return _configurationManager.AppSettings["MobileCabDirectoryName"];
            }
        }

        private string PreMergeDatabaseBackupDirectoryRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["PreMergeDatabaseBackupDirectoryRelativePath"];
            }
        }

        private string ReportsDirectoryRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["ReportsDirectoryRelativePath"];
            }
        }

        private string ReportAssetsDirectoryRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["ReportAssetsDirectoryRelativePath"];
            }
        }

        public string RestartApplicationName
        {
            get
            {
                return _configurationManager.AppSettings["RestartApplicationName"];
            }
        }

        /// <summary>
        /// Convert.ToBoolean returns false for a missing key and accepts "true" or "false" in any
        /// letter case; any other text throws FormatException.
        /// </summary>
        protected bool RunAllValidations
        {
            get
            {
                return Convert.ToBoolean(_configurationManager.AppSettings["RunAllValidations"]);
            }
        }

        private string StagingDirectoryRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["StagingDirectoryRelativePath"];
            }
        }

        private string UploadZipFileDirectoryRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["UploadZipFileDirectoryRelativePath"];
            }
        }

        private string UserDatabaseRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["UserDatabaseRelativePath"];
            }
        }

        public string ApplicationDirectory
        {
            get { return _configurationManager.AppSettings["ApplicationDirectory"]; }
        }

        /// <summary>
        /// Example: ApplicationDirectory "C:\App" and ApplicationName "Tool.exe" give
        /// "C:\App\Tool.exe". A rooted ApplicationName is returned unchanged by Path.Combine.
        /// </summary>
        public string ApplicationPath
        {
            get { return Path.Combine(ApplicationDirectory, ApplicationName); }
        }

        public string DatabaseBackupDirectory
        {
            get
            {
                // Reading DatabasesDirectory creates the databases folder first, then the backup
                // folder is created beneath it.
                string databaseBackupDirectory = Path.Combine(DatabasesDirectory, DatabaseBackupDirectoryRelativePath);
                if (!Directory.Exists(databaseBackupDirectory)) Directory.CreateDirectory(databaseBackupDirectory);
                return databaseBackupDirectory;
            }
        }

        public string DatabasesDirectory
        {
            get
            {
                // Directory.CreateDirectory also creates any missing parent folders of
                // AppDataPath.
                string databasesDirectory = Path.Combine(AppDataPath, DatabasesDirectoryRelativePath);
                if (!Directory.Exists(databasesDirectory)) Directory.CreateDirectory(databasesDirectory);
                return databasesDirectory;
            }
        }

        public string DatabasesFilter
        {
            get { return _configurationManager.AppSettings["DatabasesFilter"]; }
        }

        public TimeSpan DefaultCacheTimeToLive
        {
            // Expects TimeSpan text such as "00:05:00" (five minutes); a missing or malformed
            // value throws.
            get { return TimeSpan.Parse(_configurationManager.AppSettings["DefaultCacheTimeToLive"]); }
        }

        public int DirectoryWatcherPollInterval
        {
            // Convert.ToInt32 returns 0 for a missing key and throws FormatException for
            // non-numeric text.
            get { return Convert.ToInt32(_configurationManager.AppSettings["DirectoryWatcherPollInterval"]); }
        }

        public string DocumentsDirectory
        {
            get
            {
                // The documents folder sits directly under AppDataPath, beside databases, logs and
                // reports.
                string documentsDirectory = Path.Combine(AppDataPath, DocumentsDirectoryRelativePath);
                if (!Directory.Exists(documentsDirectory))
                {
                    Directory.CreateDirectory(documentsDirectory);
                }
                return documentsDirectory;
            }
        }

        public string DocumentsFilter
        {
            get { return _configurationManager.AppSettings["DocumentsFilter"]; }
        }

        public string DocumentsStagingDirectory
        {
            get
            {
                // Reading StagingDirectory creates the staging root first, so both levels exist
                // after one read.
                string documentsStagingDirectory = Path.Combine(StagingDirectory, DocumentsStagingDirectoryRelativePath);
                if (!Directory.Exists(documentsStagingDirectory))
                {
                    Directory.CreateDirectory(documentsStagingDirectory);
                }
                return documentsStagingDirectory;
            }
        }

        public string DomainDatabaseNameTemplate
        {
            get { return _configurationManager.AppSettings["DomainDatabaseNameTemplate"]; }
        }

        public string DomainDatabasePassword
        {
            // The stored value is passed through IEncryptor.Decrypt on every read; the result is
            // not kept.
            get { return _encryptor.Decrypt(_configurationManager.AppSettings["DomainDatabasePassword"]); }
        }

        /// <summary>
        /// Virtual, like the other import, export and zip folders, so a subclass can override the
        /// location. This version joins the path under AppDataPath and creates the folder.
        /// </summary>
        public virtual string GroundCallExportDirectory
        {
            get
            {
                string groundCallExportDirectory = Path.Combine(AppDataPath, GroundCallExportDirectoryRelativePath);
                if (!Directory.Exists(groundCallExportDirectory))
                {
                    Directory.CreateDirectory(groundCallExportDirectory);
                }
                return groundCallExportDirectory;
            }
        }

        public virtual string DownloadZipFileDirectory
        {
            get
            {
                string downloadZipFileDirectory = Path.Combine(AppDataPath, DownloadZipFileDirectoryRelativePath);
                if (!Directory.Exists(downloadZipFileDirectory))
                {
                    Directory.CreateDirectory(downloadZipFileDirectory);
                }
                return downloadZipFileDirectory;
            }
        }

        public string EmptyDomainDatabase
        {
            get
            {
                // Joins the databases relative path directly instead of reading
                // DatabasesDirectory. Only the file's parent is created:
                // "Databases\Empty\domain.sdf" under AppDataPath creates "Databases\Empty" and its
                // parents, never the file.
                string emptyDatabasePath = Path.Combine(Path.Combine(AppDataPath, DatabasesDirectoryRelativePath), EmptyDomainDatabaseRelativePath);
                string path = Path.GetDirectoryName(emptyDatabasePath);
                if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                return emptyDatabasePath;
            }
        }

        public string GroundCallProjectsDatabase
        {
            get
            {
                // The relative path may contain subfolders; GetDirectoryName keeps everything
                // before the file name so those folders exist when the path is returned.
                string groundCallProjectsDatabasePath = Path.Combine(DatabasesDirectory, GroundCallProjectsDatabaseRelativePath);
                string path = Path.GetDirectoryName(groundCallProjectsDatabasePath);
                if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                return groundCallProjectsDatabasePath;
            }
        }

        public string GroundCallProjectsDatabaseRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["GroundCallProjectsDatabaseRelativePath"];
            }
        }

        public string GroundCallSchemaRelativePath
        {
            get
            {
                return _configurationManager.AppSettings["GroundCallSchemaRelativePath"];
            }
        }

        public string HandheldDatabasesBackupDirectory
        {
            get
            {
                // Unlike the other handheld paths, this one is created on the local file system
                // with Directory.CreateDirectory.
                var directory = Path.Combine(HandheldDatabasesDirectory, DatabaseBackupDirectoryRelativePath);
                if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
                return directory;
            }
        }

        public string HandheldDatabasesDirectory
        {
            // Only joined, never created; a missing HandheldDataDirectory makes Path.Combine
            // throw.
            get { return Path.Combine(HandheldDataDirectory, HandheldDatabasesDirectoryRelativePath); }
        }

        public string HandheldDocumentsDirectory
        {
            get { return Path.Combine(HandheldDataDirectory, HandheldDocumentsDirectoryRelativePath); }
        }

        public string HandheldInstall(string install)
        {
            // Null or empty input falls back to HandheldSydafenCabPath; any other value is
            // returned unchanged, e.g. "x.cab" stays "x.cab".
            return string.IsNullOrEmpty(install) ? HandheldSydafenCabPath : install;
        }

        public string HandheldInstaller
        {
            get { return _configurationManager.AppSettings["HandheldInstaller"]; }
        }

        public string HandheldInstallerArgs
        {
            get { return _configurationManager.AppSettings["HandheldInstallerArgs"]; }
        }

        public string HandheldInstallsDirectory
        {
            get
            {
                // Both parts come straight from settings, with no folder creation.
                return Path.Combine(HandheldBasePath, HandheldInstallsDirectoryRelativePath);
            }
        }



        public string HandheldSydafenCabPath
        {
            get
            {
                return Path.Combine(HandheldInstallsDirectory, HandheldInstallRelativePath);
            }
        }

        public string HandheldSydafenMessagesCabPath
        {
            get
            {
                return Path.Combine(HandheldInstallsDirectory, HandheldMessagesInstallRelativePath);
            }
        }

        public string HandheldLookupDatabase
        {
            get
            {
                return Path.Combine(HandheldDatabasesDirectory, LookupDatabaseRelativePath);
            }
        }

        public string HandheldSqlCeCabPath
        {
            get
            {
                return Path.Combine(HandheldInstallsDirectory, HandheldSqlCeInstallRelativePath);
            }
        }

        public string HandheldTemporaryFilesDirectory
        {
            get { return Path.Combine(HandheldBasePath, HandheldTemporaryFilesDirectoryRelativePath); }
        }

        public string SydafenFileTemplate
        {
            // Turns a file filter into a format string: "*.json" becomes "{0}.json", ready for
            // String.Format. Every asterisk is replaced, and a missing JsonFileFilter throws
            // NullReferenceException.
            get { return JsonFileFilter.Replace("*", "{0}"); }
        }

        public string JsonFileFilter
        {
            get { return _configurationManager.AppSettings["JsonFileFilter"]; }
        }

        public string JsonFileNameTemplate
        {
            get { return _configurationManager.AppSettings["JsonFileNameTemplate"]; }
        }

        public string JsonSchemaRelativePath
        {
            get { return _configurationManager.AppSettings["JsonSchemaRelativePath"]; }
        }

        public string JsonStagingDirectory
        {
            get
            {
                // Reading StagingDirectory creates the staging root first, then this subfolder is
                // created.
                string jsonStagingDirectory = Path.Combine(StagingDirectory, JsonStagingDirectoryRelativePath);
                if (!Directory.Exists(jsonStagingDirectory))
                {
                    Directory.CreateDirectory(jsonStagingDirectory);
                }
                return jsonStagingDirectory;
            }
        }

        public string JsonUploadName
        {
            get { return _configurationManager.AppSettings["JsonUploadName"]; }
        }

        public string LocalMobileSydafenCab
        {
            get
            {
                // Local counterpart of HandheldSydafenCabPath: the same install file name, but
                // under ApplicationDirectory and MobileCabDirectoryName.
                return Path.Combine(BaseStationMobileCabDirectory, HandheldInstallRelativePath);
            }
        }

        public string LocalMobileSqlCeCabPath
        {
            get
            {
                // Local counterpart of HandheldSqlCeCabPath, built the same way as
                // LocalMobileSydafenCab.
                return Path.Combine(BaseStationMobileCabDirectory, HandheldSqlCeInstallRelativePath);
            }
        }

        public string LogsDirectory
        {
            get
            {
                string logsDirectory = Path.Combine(AppDataPath, LogsDirectoryRelativePath);
                if (!Directory.Exists(logsDirectory))
                {
                    Directory.CreateDirectory(logsDirectory);
                }
                return logsDirectory;
            }
        }

        public string LookupDatabase
        {
            get
            {
                // Only the parent folder is created; whether the database file exists is left to
                // the caller.
                string lookupDatabasePath = Path.Combine(DatabasesDirectory, LookupDatabaseRelativePath);
                string path = Path.GetDirectoryName(lookupDatabasePath);
                if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                return lookupDatabasePath;
            }
        }

        public string LookupDatabasePassword
        {
            get { return _encryptor.Decrypt(_configurationManager.AppSettings["LookupDatabasePassword"]); }
        }

        public string LookupEntityTypeTemplate
        {
            get { return _configurationManager.AppSettings["LookupEntityTypeTemplate"]; }
        }

        public int MaxAllowedUndoItems
        {
            get
            {
                // A missing key gives 0, because Convert.ToInt32 maps null to 0. Text such as
                // "abc" or "99999999999" throws, and the catch turns that into Int32.MaxValue.
                var value = 0;

                try
                {
                    value = Convert.ToInt32(_configurationManager.AppSettings["MaxAllowedUndoItems"]);
                }
                catch
                {
                    value = Int32.MaxValue;
                }
                return value;
            }
        }

        public string MetadataDatabase
        {
            get
            {
                string metadataDatabasePath = Path.Combine(DatabasesDirectory, MetadataDatabaseRelativePath);
                string path = Path.GetDirectoryName(metadataDatabasePath);
                if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                return metadataDatabasePath;
            }
        }

        public string MetadataDatabaseRelativePath
        {
            get { return _configurationManager.AppSettings["MetadataDatabaseRelativePath"]; }
        }

        public string PreMergeDatabaseBackupDirectory
        {
            get
            {
                // The pre-merge backups live under DatabasesDirectory, so reading this also
                // creates the databases folder.
                string databaseBackupDirectory = Path.Combine(DatabasesDirectory, PreMergeDatabaseBackupDirectoryRelativePath);
                if (!Directory.Exists(databaseBackupDirectory)) Directory.CreateDirectory(databaseBackupDirectory);
                return databaseBackupDirectory;
            }
        }

        public string Project(string databasePath)
        {
            // Splits the file name without its extension on dots and takes the third part. For
            // "a.b.P1.S2.x.Purpose.sdf" the parts are a, b, P1, S2, x, Purpose, so this returns
            // "P1"; fewer than three parts throws IndexOutOfRangeException.
            return Path.GetFileNameWithoutExtension(databasePath).Split('.')[2];
        }

        public string ReportsDirectory
        {
            get
            {
                string reportsDirectory = Path.Combine(AppDataPath, ReportsDirectoryRelativePath);
                if (!Directory.Exists(reportsDirectory))
                {
                    Directory.CreateDirectory(reportsDirectory);
                }
                return reportsDirectory;
            }
        }

        public string ReportAssetsDirectory
        {
            get
            {
                string reportAssetsDirectory = Path.Combine(AppDataPath, ReportAssetsDirectoryRelativePath);
                if (!Directory.Exists(reportAssetsDirectory))
                {
                    Directory.CreateDirectory(reportAssetsDirectory);
                }
                return reportAssetsDirectory;
            }
        }

        public string RestartApplicationPath
        {
            // Same folder as ApplicationPath, with RestartApplicationName as the file.
            get { return Path.Combine(ApplicationDirectory, RestartApplicationName); }
        }

        public string Site(string databasePath)
        {
            // Fourth dot-separated part, "S2" for the example name above; fewer than four parts
            // throws.
            return Path.GetFileNameWithoutExtension(databasePath).Split('.')[3];
        }

        public string SiteEventPurpose(string databasePath)
        {
            // Sixth part, "Purpose" in the example above, so the name needs at least six
            // dot-separated parts.
            return Path.GetFileNameWithoutExtension(databasePath).Split('.')[5];
        }

        public string SoftwareName
        {
            get
            {
                return _configurationManager.AppSettings["SoftwareName"];
            }
        }

        public string SoftwareVersion
        {
            get
            {
                return _configurationManager.AppSettings["SoftwareVersion"];
            }
        }

        public string StagingDirectory
        {
            get
            {
                // Shared root of DocumentsStagingDirectory and JsonStagingDirectory; both read
                // this property first and so create it.
                string stagingDirectory = System.IO.Path.Combine(AppDataPath, StagingDirectoryRelativePath);
                if (!System.IO.Directory.Exists(stagingDirectory))
                {
                    System.IO.Directory.CreateDirectory(stagingDirectory);
                }
                return stagingDirectory;
            }
        }

        public virtual string GroundCallImportDirectory
        {
            get
            {
                // Base version creates the import folder under AppDataPath; overrides may return
                // another location.
                string groundCallImportDirectory = Path.Combine(AppDataPath, GroundCallImportDirectoryRelativePath);
                if (!Directory.Exists(groundCallImportDirectory))
                {
                    Directory.CreateDirectory(groundCallImportDirectory);
                }
                return groundCallImportDirectory;
            }
        }
        
        public virtual string UploadZipFileDirectory
        {
            get
            {
                // Mirrors DownloadZipFileDirectory, but with its own relative path setting.
                string uploadZipFileDirectory = Path.Combine(AppDataPath, UploadZipFileDirectoryRelativePath);
                if (!Directory.Exists(uploadZipFileDirectory))
                {
                    Directory.CreateDirectory(uploadZipFileDirectory);
                }
                return uploadZipFileDirectory;
            }
        }

        public string UploadZipFileTemplate
        {
            get { return _configurationManager.AppSettings["UploadZipFileTemplate"]; }
        }

        public string UserDatabase
        {
            get
            {
                // As with the other database files, the parent folder is created and the file path
                // is returned as is.
                string userDatabasePath = Path.Combine(DatabasesDirectory, UserDatabaseRelativePath);
                string path = Path.GetDirectoryName(userDatabasePath);
                if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                return userDatabasePath;
            }
        }

        public string UserDatabasePassword
        {
            get { return _encryptor.Decrypt(_configurationManager.AppSettings["UserDatabasePassword"]); }
        }

        public bool ValidateJson
        {
            get
            {
                var value = false;

                try
                {
                    // Only "true" in any letter case gives true. A missing key throws
                    // NullReferenceException, which the empty catch turns into false.
                    value = _configurationManager.AppSettings["ValidateJson"].ToLower() == "true";
                }
                catch { }

                return value;
            }
        }

        public string ValidationVersion
        {
            get { return _configurationManager.AppSettings["ValidationVersion"]; }
        }

        public string ZipFileDocumentsDirectoryName
        {
            get { return _configurationManager.AppSettings["ZipFileDocumentsDirectoryName"]; }
        }
        
        public int TreeListPageSize
        {
            // int.Parse throws for a missing or non-numeric value instead of falling back to a
            // default.
            get { return int.Parse(_configurationManager.AppSettings["TreeListPageSize"]); }
        }
    }
}
