/*
 * Declares the read-only contract through which code obtains application settings: directories,
 * file filters, name templates, database locations and passwords, cache lifetime, paging and undo
 * limits, and a validation switch. Every member is a getter or a method that returns a string, so
 * callers can read settings but never change them through this interface. How values are produced,
 * stored or combined is left to the implementing class.
 */
using System;

namespace SYDAFEN.Common.Utility.Configuration
{
    /// <summary>
    /// Interface for managing Default Application Settings
    /// </summary>
    public interface ISettings
    {
        /// <summary>
        /// Application-wide paths, file filters, templates and limits. Methods below derive
        /// per-path values from a database path.
        /// </summary>
        string ApplicationDirectory { get; }
		string ApplicationPath { get; }
        string DatabaseBackupDirectory { get; }
        string DatabasesDirectory { get; }
        string DatabasesFilter { get; }
        /// <summary>
        /// A TimeSpan carries its own unit, unlike the int poll interval below, whose unit the
        /// implementation chooses.
        /// </summary>
        TimeSpan DefaultCacheTimeToLive { get; }
        /// <summary>
        /// An int poll period; its unit is set by the implementation.
        /// </summary>
        int DirectoryWatcherPollInterval { get; }
		string DocumentsDirectory { get; }
        string DocumentsFilter { get; }
        string DocumentsStagingDirectory { get; }
        string DomainDatabasePassword { get; }
		/// <summary>
		/// Templates are returned as plain strings, and the interface fixes no placeholder format,
		/// so callers must match the one the implementation uses.
		/// </summary>
		string DomainDatabaseNameTemplate { get; }
        string DownloadZipFileDirectory { get; }
        string EmptyDomainDatabase { get; }
        string GroundCallExportDirectory { get; }
        string GroundCallImportDirectory { get; }
        string GroundCallProjectsDatabase { get; }
        /// <summary>
        /// Relative-path members return a path with no base, and the interface does not say which
        /// directory to combine it with.
        /// </summary>
        string GroundCallProjectsDatabaseRelativePath { get; }
        string GroundCallSchemaRelativePath { get; }
        string HandheldDatabasesBackupDirectory { get; }
        string HandheldDatabasesDirectory { get; }
        string HandheldDocumentsDirectory { get; }
        string HandheldInstaller { get; }
        string HandheldInstallerArgs { get; }
        string HandheldInstallsDirectory { get; }
        string HandheldSydafenCabPath { get; }
        string HandheldSydafenMessagesCabPath { get; }
        string HandheldLookupDatabase { get; }
        string HandheldSqlCeCabPath { get; }
        string HandheldTemporaryFilesDirectory { get; }
        string SydafenFileTemplate { get; }
        string JsonFileFilter { get; }
        string JsonFileNameTemplate { get; }
        string JsonSchemaRelativePath { get; }
        string JsonStagingDirectory { get; }
        string JsonUploadName { get; }
        string LocalMobileSydafenCab { get; }
        string LocalMobileSqlCeCabPath { get; }
        string LogsDirectory { get; }
        string LookupDatabase { get; }
		string LookupDatabasePassword { get; }
        string LookupEntityTypeTemplate { get; }
        /// <summary>
        /// Upper bound on the undo history length.
        /// </summary>
        int MaxAllowedUndoItems { get; }
        /// <summary>
        /// An int with no range set here, so the interface does not rule out zero or negative
        /// values.
        /// </summary>
        int TreeListPageSize { get; }
        string MetadataDatabase { get; }
        string MetadataDatabaseRelativePath { get; }
        string PreMergeDatabaseBackupDirectory { get; }
        string ReportsDirectory { get; }
        string ReportAssetsDirectory { get; }
        string RestartApplicationPath { get; }
        string SoftwareName { get; }
        string SoftwareVersion { get; }
        string StagingDirectory { get; }
        string UploadZipFileDirectory { get; }
        string UploadZipFileTemplate { get; }
        string UserDatabase { get; }
        string UserDatabasePassword { get; }
        /// <summary>
        /// The only bool setting, and nothing here links it to ValidationVersion or
        /// JsonSchemaRelativePath.
        /// </summary>
        bool ValidateJson { get; }
        string ValidationVersion { get; }
        string ZipFileDocumentsDirectoryName { get; }

        /// <summary>
        /// These derive names from a given path or install name, as specified by the implementing
        /// class.
        /// </summary>
        string HandheldInstall(string install);
        /// <summary>
        /// Project, Site and SiteEventPurpose take the same databasePath argument, and the
        /// implementation decides what happens on null or empty input.
        /// </summary>
        string Project(string databasePath);
        string Site(string databasePath);
        string SiteEventPurpose(string databasePath);
    }
}
