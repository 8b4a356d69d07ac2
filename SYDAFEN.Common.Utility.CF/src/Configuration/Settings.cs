/*
 * Turns application settings into typed values and file-system paths, reading each value from the
 * configuration manager's AppSettings on every access with no caching. Raw settings sit in private
 * properties, and public properties join them with Path.Combine, mostly under AppDataPath,
 * ApplicationDirectory, HandheldDataDirectory or HandheldBasePath. Getters for base-station
 * directories create the directory when it is missing, and getters for database files create the
 * file's parent folder, so reading them changes the file system. Handheld paths are only combined,
 * never checked or created. Password settings are stored encrypted and are decrypted through the
 * injected encryptor on every read.
 */
using System;
using System.IO;
using SYDAFEN.Common.Utility.Encryption;

namespace SYDAFEN.Common.Utility.Configuration
{
    public class Settings : ISettings
    {
        private readonly IConfigurationManager _configurationManager;
        private readonly IEncryptor _encryptor;

        /// <summary>
        /// Both dependencies are stored as given, with no null check, so a null argument only fails
        /// when a property that uses it is read.
        /// </summary>
        public Settings(IEncryptor encryptor, IConfigurationManager configurationManager)
        {
            _encryptor = encryptor;
            _configurationManager = configurationManager;
        }


        /// <summary>
        /// Root for most base-station folders below. Path.Combine throws ArgumentNullException if
        /// this or any relative setting joined to it is null, and a rooted relative setting
        /// replaces this root entirely.
        /// </summary>
        private string AppDataPath => _configurationManager.AppSettings["AppDataPath"];
        private string ApplicationName => _configurationManager.AppSettings["ApplicationName"];
        /// <summary>
        /// Folder under ApplicationDirectory that holds local copies of the handheld cab files,
        /// used by LocalMobileSydafenCab and LocalMobileSqlCeCabPath.
        /// </summary>
        private string BaseStationMobileCabDirectory => Path.Combine(ApplicationDirectory, MobileCabDirectoryName);
        /// <summary>
        /// Shared by DatabaseBackupDirectory and HandheldDatabasesBackupDirectory, so both backup
        /// folders get the same relative name under different parents.
        /// </summary>
        private string DatabaseBackupDirectoryRelativePath => _configurationManager.AppSettings["DatabaseBackupDirectoryRelativePath"];
        private string DatabasesDirectoryRelativePath => _configurationManager.AppSettings["DatabasesDirectoryRelativePath"];
        private string DocumentsDirectoryRelativePath => _configurationManager.AppSettings["DocumentsDirectoryRelativePath"];
        private string DocumentsStagingDirectoryRelativePath => _configurationManager.AppSettings["DocumentsStagingDirectoryRelativePath"];
        private string DownloadZipFileDirectoryRelativePath => _configurationManager.AppSettings["DownloadZipFileDirectoryRelativePath"];
        private string EmptyDomainDatabaseRelativePath => _configurationManager.AppSettings["EmptyDomainDatabaseRelativePath"];
        private string GroundCallExportDirectoryRelativePath => _configurationManager.AppSettings["GroundCallExportDirectoryRelativePath"];
        private string GroundCallImportDirectoryRelativePath => _configurationManager.AppSettings["GroundCallImportDirectoryRelativePath"];
        private string HandheldBasePath => _configurationManager.AppSettings["HandheldBasePath"];
        private string HandheldDatabasesDirectoryRelativePath => _configurationManager.AppSettings["HandheldDatabasesDirectoryRelativePath"];
        /// <summary>
        /// Root of every handheld data path; this class never checks or creates it.
        /// </summary>
        public string HandheldDataDirectory => _configurationManager.AppSettings["HandheldDataDirectory"];
        private string HandheldDocumentsDirectoryRelativePath => _configurationManager.AppSettings["HandheldDocumentsDirectoryRelativePath"];
        private string HandheldErrorLogName => _configurationManager.AppSettings["HandheldErrorLogName"];
        private string HandheldInstallRelativePath => _configurationManager.AppSettings["HandheldInstallRelativePath"];
        private string HandheldInstallsDirectoryRelativePath => _configurationManager.AppSettings["HandheldInstallsDirectoryRelativePath"];
        private string HandheldMessagesInstallRelativePath => _configurationManager.AppSettings["HandheldMessagesInstallRelativePath"];
        private string HandheldSqlCeInstallRelativePath => _configurationManager.AppSettings["HandheldSqlCeInstallRelativePath"];
        private string HandheldTemporaryFilesDirectoryRelativePath => _configurationManager.AppSettings["HandheldTemporaryFilesDirectoryRelativePath"];
        private string JsonStagingDirectoryRelativePath => _configurationManager.AppSettings["JsonStagingDirectoryRelativePath"];
        private string LogsDirectoryRelativePath => _configurationManager.AppSettings["LogsDirectoryRelativePath"];
        private string LookupDatabaseRelativePath => _configurationManager.AppSettings["LookupDatabaseRelativePath"];
        private string MobileCabDirectoryName => _configurationManager.AppSettings["MobileCabDirectoryName"];
        private string PreMergeDatabaseBackupDirectoryRelativePath => _configurationManager.AppSettings["PreMergeDatabaseBackupDirectoryRelativePath"];
        private string ReportsDirectoryRelativePath => _configurationManager.AppSettings["ReportsDirectoryRelativePath"];
        private string ReportAssetsDirectoryRelativePath => _configurationManager.AppSettings["ReportAssetsDirectoryRelativePath"];
        public string RestartApplicationName => _configurationManager.AppSettings["RestartApplicationName"];
        /// <summary>
        /// Convert.ToBoolean gives false for a null value, accepts True or False in any case, and
        /// throws FormatException for other text; unlike ValidateJson, nothing catches that
        /// exception.
        /// </summary>
        protected bool RunAllValidations => Convert.ToBoolean(_configurationManager.AppSettings["RunAllValidations"]);
        private string StagingDirectoryRelativePath => _configurationManager.AppSettings["StagingDirectoryRelativePath"];
        private string UploadZipFileDirectoryRelativePath => _configurationManager.AppSettings["UploadZipFileDirectoryRelativePath"];
        private string UserDatabaseRelativePath => _configurationManager.AppSettings["UserDatabaseRelativePath"];
        public string ApplicationDirectory => _configurationManager.AppSettings["ApplicationDirectory"];
        /// <summary>
        /// Only joins the two settings; nothing checks that the file exists.
        /// </summary>
        public string ApplicationPath => Path.Combine(ApplicationDirectory, ApplicationName);

        public string DatabaseBackupDirectory
        {
            get
            {
                // Reading DatabasesDirectory first creates the databases folder, so the parent
                // exists before the backup folder is checked and created.
                var databaseBackupDirectory = Path.Combine(DatabasesDirectory, DatabaseBackupDirectoryRelativePath);
                // Directory.CreateDirectory also succeeds on an existing folder; the Exists check
                // only skips the call in the common case.
                if (!Directory.Exists(databaseBackupDirectory))
                {
                    Directory.CreateDirectory(databaseBackupDirectory);
                }
                return databaseBackupDirectory;
            }
        }

        /// <summary>
        /// Parent of the backup, pre-merge backup, lookup, metadata, user and ground-call project
        /// databases; each of those getters reads this one, so a deleted databases folder is
        /// re-created on the next read.
        /// </summary>
        public string DatabasesDirectory
        {
            get
            {
                var databasesDirectory = Path.Combine(AppDataPath, DatabasesDirectoryRelativePath);
                if (!Directory.Exists(databasesDirectory))
                {
                    Directory.CreateDirectory(databasesDirectory);
                }
                return databasesDirectory;
            }
        }
        public string DatabasesFilter => _configurationManager.AppSettings["DatabasesFilter"];
        /// <summary>
        /// TimeSpan.Parse throws on a null or badly formed value; for example, a setting of
        /// 00:05:00 gives five minutes.
        /// </summary>
        public TimeSpan DefaultCacheTimeToLive => TimeSpan.Parse(_configurationManager.AppSettings["DefaultCacheTimeToLive"]);
        /// <summary>
        /// Convert.ToInt32 turns a null value into 0 and throws FormatException on text that is not
        /// a number.
        /// </summary>
        public int DirectoryWatcherPollInterval => Convert.ToInt32(_configurationManager.AppSettings["DirectoryWatcherPollInterval"]);

        public string DocumentsDirectory
        {
            get
            {
                var directory = Path.Combine(AppDataPath, DocumentsDirectoryRelativePath);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                return directory;
            }
        }
        public string DocumentsFilter => _configurationManager.AppSettings["DocumentsFilter"];

        public string DocumentsStagingDirectory
        {
            get
            {
                // Nested under StagingDirectory, whose getter creates the staging root first.
                var directory = Path.Combine(StagingDirectory, DocumentsStagingDirectoryRelativePath);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                return directory;
            }
        }

        public string DomainDatabaseNameTemplate => _configurationManager.AppSettings["DomainDatabaseNameTemplate"];
        /// <summary>
        /// The setting holds ciphertext; decryption runs on every read, and any exception from the
        /// encryptor reaches the caller.
        /// </summary>
        public string DomainDatabasePassword => _encryptor.Decrypt(_configurationManager.AppSettings["DomainDatabasePassword"]);

        public virtual string GroundCallExportDirectory
        {
            get
            {
                var directory = Path.Combine(AppDataPath, GroundCallExportDirectoryRelativePath);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                return directory;
            }
        }

        public virtual string DownloadZipFileDirectory
        {
            get
            {
                var directory = Path.Combine(AppDataPath, DownloadZipFileDirectoryRelativePath);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                return directory;
            }
        }

        public string EmptyDomainDatabase
        {
            get
            {
                // Builds the databases path directly instead of reading DatabasesDirectory, but
                // CreateDirectory on the file's parent still creates every missing level,
                // including the databases folder. Only folders are created, never the database
                // file.
                var emptyDbPath = Path.Combine(Path.Combine(AppDataPath, DatabasesDirectoryRelativePath), EmptyDomainDatabaseRelativePath);
                var emptyDomainDatabaseDirectory = Path.GetDirectoryName(emptyDbPath);
                if (!Directory.Exists(emptyDomainDatabaseDirectory))
                {
                    Directory.CreateDirectory(emptyDomainDatabaseDirectory);
                }
                return emptyDbPath;
            }
        }

        public string GroundCallProjectsDatabase
        {
            get
            {
                // The relative path may include subfolders, so GetDirectoryName takes the file's
                // own folder and that folder is created, not the file path.
                var projectPath = Path.Combine(DatabasesDirectory, GroundCallProjectsDatabaseRelativePath);
                var domainDatabaseDirectory = Path.GetDirectoryName(projectPath);
                if (!Directory.Exists(domainDatabaseDirectory))
                {
                    Directory.CreateDirectory(domainDatabaseDirectory);
                }
                return projectPath;
            }
        }

        public string GroundCallProjectsDatabaseRelativePath => _configurationManager.AppSettings["GroundCallProjectsDatabaseRelativePath"];
        public string GroundCallSchemaRelativePath => _configurationManager.AppSettings["GroundCallSchemaRelativePath"];

        public string HandheldDatabasesBackupDirectory
        {
            get
            {
                // Unlike HandheldDatabasesDirectory, this getter does create its folder, using the
                // same backup folder name as the base-station backups.
                var databaseBackupDirectory = Path.Combine(HandheldDatabasesDirectory, DatabaseBackupDirectoryRelativePath);
                if (!Directory.Exists(databaseBackupDirectory))
                {
                    Directory.CreateDirectory(databaseBackupDirectory);
                }
                return databaseBackupDirectory;
            }
        }

        /// <summary>
        /// Only joins paths; the folder is not checked or created.
        /// </summary>
        public string HandheldDatabasesDirectory => Path.Combine(HandheldDataDirectory, HandheldDatabasesDirectoryRelativePath);

        public string HandheldDocumentsDirectory => Path.Combine(HandheldDataDirectory, HandheldDocumentsDirectoryRelativePath);

        /// <summary>
        /// Returns the caller's install path when it is non-empty; a null or empty argument falls
        /// back to HandheldSydafenCabPath.
        /// </summary>
        public string HandheldInstall(string install)
        {
            if (!String.IsNullOrEmpty(install))
            {
                return install;
            }
            else
            {
                return HandheldSydafenCabPath;
            }
        }
        public string HandheldInstaller => _configurationManager.AppSettings["HandheldInstaller"];
        public string HandheldInstallerArgs => _configurationManager.AppSettings["HandheldInstallerArgs"];
        public string HandheldInstallsDirectory => Path.Combine(HandheldBasePath, HandheldInstallsDirectoryRelativePath);

        /// <summary>
        /// Three settings joined in order: HandheldBasePath, the installs folder and the cab's
        /// relative path.
        /// </summary>
        public string HandheldSydafenCabPath => Path.Combine(HandheldInstallsDirectory, HandheldInstallRelativePath);

        public string HandheldSydafenMessagesCabPath => Path.Combine(HandheldInstallsDirectory, HandheldMessagesInstallRelativePath);

        /// <summary>
        /// Same relative setting as LookupDatabase, but under the handheld databases folder and
        /// without creating anything.
        /// </summary>
        public string HandheldLookupDatabase => Path.Combine(HandheldDatabasesDirectory, LookupDatabaseRelativePath);

        public string HandheldSqlCeCabPath => Path.Combine(HandheldInstallsDirectory, HandheldSqlCeInstallRelativePath);
        public string HandheldTemporaryFilesDirectory => Path.Combine(HandheldBasePath, HandheldTemporaryFilesDirectoryRelativePath);
        /// <summary>
        /// Turns the JSON file filter into a string.Format template by replacing every asterisk
        /// with {0}; for example, *.json would become {0}.json. A null filter throws
        /// NullReferenceException.
        /// </summary>
        public string SydafenFileTemplate => JsonFileFilter.Replace("*", "{0}");
        public string JsonFileFilter => _configurationManager.AppSettings["JsonFileFilter"];
        public string JsonFileNameTemplate => _configurationManager.AppSettings["JsonFileNameTemplate"];
        public string JsonSchemaRelativePath => _configurationManager.AppSettings["JsonSchemaRelativePath"];

        public string JsonStagingDirectory
        {
            get
            {
                var directory = Path.Combine(StagingDirectory, JsonStagingDirectoryRelativePath);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                return directory;
            }
        }

        public string JsonUploadName => _configurationManager.AppSettings["JsonUploadName"];
        /// <summary>
        /// Same relative cab path as HandheldSydafenCabPath, but rooted at the local mobile cab
        /// folder under ApplicationDirectory instead of the handheld installs folder.
        /// </summary>
        public string LocalMobileSydafenCab => Path.Combine(BaseStationMobileCabDirectory, HandheldInstallRelativePath);

        public string LocalMobileSqlCeCabPath => Path.Combine(BaseStationMobileCabDirectory, HandheldSqlCeInstallRelativePath);

        public string LogsDirectory
        {
            get
            {
                var logsDirectory = Path.Combine(AppDataPath, LogsDirectoryRelativePath);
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
                // The file may sit in a subfolder of the databases folder, so its parent is
                // created separately after DatabasesDirectory has created the root.
                var lookupPath = Path.Combine(DatabasesDirectory, LookupDatabaseRelativePath);
                var lookupDatabaseDirectory = Path.GetDirectoryName(lookupPath);
                if (!Directory.Exists(lookupDatabaseDirectory))
                {
                    Directory.CreateDirectory(lookupDatabaseDirectory);
                }
                return lookupPath;
            }
        }

        /// <summary>
        /// Decrypted on every read, like the domain and user database passwords.
        /// </summary>
        public string LookupDatabasePassword => _encryptor.Decrypt(_configurationManager.AppSettings["LookupDatabasePassword"]);

        public string LookupEntityTypeTemplate => _configurationManager.AppSettings["LookupEntityTypeTemplate"];

        public int MaxAllowedUndoItems
        {
            get
            {
                // Convert.ToInt32 turns a null value into 0, so a missing value gives 0; only text
                // that is not a number, or overflows Int32, throws and is caught, which gives
                // Int32.MaxValue.
                int result = 0;
                try
                {
                    result = Convert.ToInt32(_configurationManager.AppSettings["MaxAllowedUndoItems"]);
                }
                catch
                {
                    result = Int32.MaxValue;
                }
                return result;
            }
        }

        public string MetadataDatabase
        {
            get
            {
                var metadataPath = Path.Combine(DatabasesDirectory, MetadataDatabaseRelativePath);
                var metadataDatabaseDirectory = Path.GetDirectoryName(metadataPath);
                if (!Directory.Exists(metadataDatabaseDirectory))
                {
                    Directory.CreateDirectory(metadataDatabaseDirectory);
                }
                return metadataPath;
            }
        }

        public string MetadataDatabaseRelativePath => _configurationManager.AppSettings["MetadataDatabaseRelativePath"];

        public string PreMergeDatabaseBackupDirectory
        {
            get
            {
                // Lives inside the databases folder, which DatabasesDirectory creates before this
                // folder is checked.
                var backupDirectory = Path.Combine(DatabasesDirectory, PreMergeDatabaseBackupDirectoryRelativePath);
                if (!Directory.Exists(backupDirectory))
                {
                    Directory.CreateDirectory(backupDirectory);
                }
                return backupDirectory;
            }
        }

        /// <summary>
        /// Takes the file name without its extension, splits it on dots and returns the third
        /// segment. For example, a.b.c.d.e.f.sdf gives segments a to f, so this returns c, Site
        /// returns d and SiteEventPurpose returns f. Too few segments throws
        /// IndexOutOfRangeException, and a null path throws NullReferenceException at Split.
        /// </summary>
        public string Project(string databasePath)
        {
            var filename = Path.GetFileNameWithoutExtension(databasePath);
            var result = filename.Split('.');
            return result[2];
        }

        public string ReportsDirectory
        {
            get
            {
                var reportsDirectory = Path.Combine(AppDataPath, ReportsDirectoryRelativePath);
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
                var reportAssetsDirectory = Path.Combine(AppDataPath, ReportAssetsDirectoryRelativePath);
                if (!Directory.Exists(reportAssetsDirectory))
                {
                    Directory.CreateDirectory(reportAssetsDirectory);
                }
                return reportAssetsDirectory;
            }
        }

        /// <summary>
        /// Only joins the install directory and the restart program's name; nothing checks that the
        /// file exists.
        /// </summary>
        public string RestartApplicationPath => Path.Combine(ApplicationDirectory, RestartApplicationName);

        /// <summary>
        /// Fourth dot-separated segment, so the name needs at least four segments.
        /// </summary>
        public string Site(string databasePath)
        {
            var filename = Path.GetFileNameWithoutExtension(databasePath);
            var result = filename.Split('.');
            return result[3];
        }

        /// <summary>
        /// Sixth segment; a name with four or five segments works for Project and Site but throws
        /// here.
        /// </summary>
        public string SiteEventPurpose(string databasePath)
        {
            var filename = Path.GetFileNameWithoutExtension(databasePath);
            var result = filename.Split('.');
            return result[5];
        }

        public string SoftwareName => _configurationManager.AppSettings["SoftwareName"];

        public string SoftwareVersion => _configurationManager.AppSettings["SoftwareVersion"];

        /// <summary>
        /// Parent of the JSON and documents staging folders; their getters read this one and so
        /// create it first.
        /// </summary>
        public string StagingDirectory
        {
            get
            {
                var directory = Path.Combine(AppDataPath, StagingDirectoryRelativePath);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                return directory;
            }
        }

        public virtual string GroundCallImportDirectory
        {
            get
            {
                var directory = Path.Combine(AppDataPath, GroundCallImportDirectoryRelativePath);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                return directory;
            }
        }

        public virtual string UploadZipFileDirectory
        {
            get
            {
                var directory = Path.Combine(AppDataPath, UploadZipFileDirectoryRelativePath);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                return directory;
            }
        }

        public string UploadZipFileTemplate => _configurationManager.AppSettings["UploadZipFileTemplate"];

        public string UserDatabase
        {
            get
            {
                // The user database may sit in a subfolder, so the file's parent folder is
                // created, not the file.
                var userDb = Path.Combine(DatabasesDirectory, UserDatabaseRelativePath);
                var userDatabaseDirectory = Path.GetDirectoryName(userDb);
                if (!Directory.Exists(userDatabaseDirectory))
                {
                    Directory.CreateDirectory(userDatabaseDirectory);
                }
                return userDb;
            }
        }

        public string UserDatabasePassword => _encryptor.Decrypt(_configurationManager.AppSettings["UserDatabasePassword"]);

        public bool ValidateJson
        {
            get
            {
                var result = false;
                try
                {
                    // The comparison ignores case, so any casing of true gives true. A null value
                    // throws inside ToLower, the empty catch swallows it, and the result stays
                    // false.
                    result = _configurationManager.AppSettings["ValidateJson"].ToLower() == "true";
                }
                catch { }
                return result;
            }
        }


        public string ValidationVersion => _configurationManager.AppSettings["ValidationVersion"];

        public string ZipFileDocumentsDirectoryName => _configurationManager.AppSettings["ZipFileDocumentsDirectoryName"];

        /// <summary>
        /// int.Parse throws ArgumentNullException on a null value and FormatException on
        /// non-numeric text, with no fallback.
        /// </summary>
        public int TreeListPageSize => int.Parse(_configurationManager.AppSettings["TreeListPageSize"]);
    }
}
