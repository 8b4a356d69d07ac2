/*
 * Links the base station to a handheld reached through a remote device API: it tracks one
 * connected device, copies databases, documents and single files each way, deletes them, and
 * starts processes or installers on the device. The constructor reads the devices already attached
 * and subscribes to connect and disconnect events. Every assignment to ConnectionInfo raises
 * ConnectionChanged and publishes a change notification through the aggregator. File operations
 * act on Device, so they need a connected handheld, while paths and filters come from the settings
 * object. The domain processor supplies the document list for a database, read from a local copy
 * of the database file.
 */
using System;
using System.Collections.Generic;
using System.Devices;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Proxy.Handheld.Rapi.Event;
using SYDAFEN.BaseStation.Proxy.Properties;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.BaseStation.Proxy.Handheld.Rapi
{

    public class Handheld : Disposable, IHandheld
    {
        #region Fields

        /// <summary>
        /// Null when the device manager could not be created, and then HaveActiveSync and
        /// IsConnected stay false.
        /// </summary>
        private readonly RemoteDeviceManager _detector;
        private readonly IHandheldChangedEvent _handheldChangedEvent;
        private readonly IDomainProcessor _processor;
        private readonly ISettings _settings;
        /// <summary>
        /// Only one handheld is tracked at a time, and each connect or disconnect event replaces
        /// this.
        /// </summary>
        private HandheldConnectionInfo _connectionInfo;

        #endregion

        #region Constructors

        public Handheld(ISettings settings, IHandheldChangedEvent handheldChangedEvent, IDomainProcessor processor)
        {
            _settings = settings;
            _handheldChangedEvent = handheldChangedEvent;
            _processor = processor;
            // If any step fails, the detector is reset to null so HaveActiveSync reports false,
            // and nothing is rethrown.
            try
            {
                _detector = new RemoteDeviceManager();
                // Each attached device is recorded in turn, so with several devices the last one
                // wins; info.Connected is always true here, so the null branch is not reached.
                _detector.Devices.ForEach(device =>
                {
                    var info = new HandheldConnectionInfo(true, device);
                    ConnectionInfo = info.Connected ? info : null;
                });
                _detector.DeviceConnected += OnDeviceConnected;
                _detector.DeviceDisconnected += OnDeviceDisconnected;
                // Disconnects reported by the directory API go to the same handler as those from
                // the device manager.
                RemoteDirectory.DeviceDisconnected += OnDeviceDisconnected;
            }
            catch (Exception)
            {
                _detector = null;
            }
        }

        #endregion

        #region Properties

        private string BaseStationDatabasesDirectory => _settings.DatabasesDirectory;

        public string BaseStationDocumentsDirectory => _settings.DocumentsDirectory;

        protected HandheldConnectionInfo ConnectionInfo
        {
            get => _connectionInfo;
            set
            {
                // The field is set before notifying, so that handlers, and the HasDatabases value
                // computed for the published payload, see the new state. Assigning the same value
                // again still notifies.
                _connectionInfo = value;
                OnConnectionChanged(new HandheldConnectionEventArgs(value));
            }
        }

        /// <summary>
        /// Returns an empty array when no handheld is connected or its database directory is
        /// missing, so callers never get null.
        /// </summary>
        public IEnumerable<string> Databases => !IsConnected || !RemoteDirectory.Exists(Device, DatabasesDirectory) ? new string[0] : RemoteDirectory.GetFiles(Device, DatabasesDirectory, _settings.DatabasesFilter);

        private string DatabasesBackupDirectory => _settings.HandheldDatabasesBackupDirectory;

        public string DatabasesDirectory => _settings.HandheldDatabasesDirectory;

        /// <summary>
        /// Null until a connection info has been recorded.
        /// </summary>
        public RemoteDevice Device => ConnectionInfo?.Device;

        public IEnumerable<string> Documents => !IsConnected || !RemoteDirectory.Exists(Device, DocumentsDirectory) ? new string[0] : RemoteDirectory.GetFiles(Device, DocumentsDirectory, _settings.DocumentsFilter);

        private string DocumentsDirectory => _settings.HandheldDocumentsDirectory;

        private string HandheldTemporaryFilesDirectory => _settings.HandheldTemporaryFilesDirectory;

        /// <summary>
        /// Queries the handheld every time it is read.
        /// </summary>
        public bool HasDatabases => IsConnected && Databases.Any();

        /// <summary>
        /// True only when the device manager was created.
        /// </summary>
        public bool HaveActiveSync => _detector != null;

        private string InstallsDirectory => _settings.HandheldInstallsDirectory;

        public bool IsConnected => HaveActiveSync && ConnectionInfo != null && ConnectionInfo.Connected;

        #endregion

        #region Events

        public event EventHandler<HandheldConnectionEventArgs> ConnectionChanged;

        public event EventHandler<HandheldDeviceEventArgs> DeviceChanged;

        #endregion

        #region Public methods

        public void CopyDatabaseFromDevice(string database) => CopyDatabaseFromDevice(database, BaseStationDatabasesDirectory, true);

        /// <summary>
        /// When a database of the same name already exists at the destination, the device's
        /// metadata database is copied to the temp folder and the metadata of both versions is
        /// compared. The user is asked before a copy would replace a newer local version. Otherwise
        /// the file is copied, followed, if includeDocuments is set, by each document the processor
        /// lists in the copied database. The temporary metadata copy is deleted in every case.
        /// </summary>
        public void CopyDatabaseFromDevice(string database, string destinationDirectory, bool includeDocuments)
        {
            bool copy = true;
            string destinationFilePath = Path.Combine(destinationDirectory, database);
            string deviceDatabaseFilePath = Path.Combine(DatabasesDirectory, database);
            string tempMetadataFilePath = Path.Combine(Path.GetTempPath(), _settings.MetadataDatabaseRelativePath);
            string deviceMetadataFilePath = Path.Combine(DatabasesDirectory, _settings.MetadataDatabaseRelativePath);
            string destinationMetadataFilePath = Path.Combine(destinationDirectory, _settings.MetadataDatabaseRelativePath);
            if (File.Exists(destinationFilePath))
            {
                // Compare to the existing database
                CopyFileFromDevice(deviceMetadataFilePath, tempMetadataFilePath, true);
                DomainMetadata deviceMetadata = GetMetadata(tempMetadataFilePath, deviceDatabaseFilePath);
                DomainMetadata localMetadata = GetMetadata(destinationMetadataFilePath, destinationFilePath);
                // Prompts only when local metadata exists, the two times differ, and the device
                // time is missing or earlier. Device 09:00 and local 10:00 prompts, device 10:00
                // and local 09:00 copies silently, and missing local metadata copies silently.
                if (localMetadata != null && (deviceMetadata?.LastModifiedTime != localMetadata.LastModifiedTime) &&
                    ((deviceMetadata?.LastModifiedTime == null) || (deviceMetadata.LastModifiedTime < localMetadata.LastModifiedTime)))
                {
                    // The default button is No, so pressing Enter keeps the base station version.
                    copy = MessageBox.Show(string.Format("project {0}, site {1}, {2} on the EFR is an older version " + 
                                     "(Time {3}) than the one on the base station (Time {4}) and if copied the version on the " + 
                                     "base station will be replaced.\r\n\r\nAre you sure you want to copy the database?",
                            deviceMetadata?.ProjectName, deviceMetadata?.SiteIdentifier, deviceMetadata?.SiteVisitPurpose,
                            deviceMetadata?.LastModifiedTime.ToNullableLocalTime(), localMetadata.LastModifiedTime.ToNullableLocalTime()),
                        "Copying Older Version", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
                }
            }
            if (copy)
            {
                // Copy the new version
                CopyFileFromDevice(deviceDatabaseFilePath, destinationFilePath, true);
                if (includeDocuments)
                {
                    // Runs after the copy because the document list is read from the copied local
                    // database.
                    _processor.DocumentPaths(destinationFilePath).ForEach(CopyDocumentFromDevice);
                }
            }
            File.Delete(tempMetadataFilePath);
        }

        public void CopyDatabaseToDevice(string database)
        {
            string dstFilePath = Path.Combine(DatabasesDirectory, Path.GetFileName(database));
            CopyFileToDevice(database, dstFilePath, true);
            _processor.DocumentPaths(database).ForEach(CopyDocumentToDevice);
        }

        public void CopyDocumentFromDevice(string document)
        {
            // A bare file name is taken to be in the handheld documents directory, and a path with
            // a directory is used as given.
            if (string.IsNullOrEmpty(Path.GetDirectoryName(document)))
            {
                document = Path.Combine(DocumentsDirectory, document);
            }
            // Only the file name is kept, so every document lands directly in the base station
            // documents directory.
            var dstFilePath = Path.Combine(BaseStationDocumentsDirectory, Path.GetFileName(document));
            CopyFileFromDevice(document, dstFilePath, true);
        }

        public void CopyDocumentToDevice(string document)
        {
            if (string.IsNullOrEmpty(Path.GetDirectoryName(document)))
            {
                document = Path.Combine(BaseStationDocumentsDirectory, document);
            }
            var dstFilePath = Path.Combine(DocumentsDirectory, Path.GetFileName(document));
            CopyFileToDevice(document, dstFilePath, true);
        }

        /// <summary>
        /// Returns false and logs when the source is missing on the handheld. The destination is
        /// only checked for being non-blank (a blank one throws ArgumentNullException), so a valid
        /// source always leads to the copy.
        /// </summary>
        public virtual bool CopyFileFromDevice(string source, string destination, bool overwrite)
        {
            bool validSource = IsValidHandheldFile(source, true);
            if (!validSource)
            {
                Log.Error($"The handheld file, {source}, was not found when uploading from the EFR.");
                return validSource;
            }
            if (IsValidComputerFile(destination, false))
            {
                RemoteFile.CopyFileFromDevice(Device, source, destination, overwrite);
            }
            return validSource;
        }

        /// <summary>
        /// Works like CopyFileFromDevice in reverse: a missing local source is logged and skipped,
        /// a blank destination throws, and in all other cases the handheld file is written.
        /// </summary>
        public virtual void CopyFileToDevice(string source, string destination, bool overwrite)
        {
            if (!IsValidComputerFile(source, true))
            {
                Log.Error($"The computer file, {source}, was not found for downloading to the EFR.");
                return;
            }
            if (IsValidHandheldFile(destination, false))
            {
                RemoteFile.CopyFileToDevice(Device, source, destination, overwrite);
            }
        }

        public void CopyLookupDatabaseToDevice() => CopyFileToDevice(_settings.LookupDatabase, _settings.HandheldLookupDatabase, true);

        /// <summary>
        /// Creates each missing level of a backslash path in turn. For \Temp\Setup the pieces are
        /// "", "Temp" and "Setup", so it checks \, \Temp\ and \Temp\Setup\ and creates whichever
        /// are missing.
        /// </summary>
        public virtual RemoteDirectoryInfo CreateDirectory(string directory)
        {
            string[] dirs = directory.Split('\\');
            string dirToCreate = string.Empty;
            foreach (string dir in dirs)
            {
                dirToCreate = $"{dirToCreate}{dir}\\";
                if (!RemoteDirectory.Exists(Device, dirToCreate))
                {
                    RemoteDirectory.CreateDirectory(Device, dirToCreate);
                }
            }
            return new RemoteDirectoryInfo(Device, directory);
        }

        /// <summary>
        /// Ensures the handheld temporary directory exists, can copy the executable and any
        /// argument files from the computer into it, and then starts the process on the device.
        /// </summary>
        public virtual void CreateProcess(string exePath, string arguments, bool validateAndCopyExePath, bool validateAndCopyArgFiles)
        {
            var rdi = CreateDirectory(_settings.HandheldTemporaryFilesDirectory);
            string dstFilePath = null;
            if (validateAndCopyExePath)
            {
                // Throws HandheldUnavailableException when disconnected, or ArgumentException when
                // the executable is on neither side.
                FileExistsOnHandheldOrComputer(exePath);
                // An executable already on the handheld runs in place; otherwise it is copied and
                // the copy is run.
                if (!IsValidHandheldFile(exePath, true))
                {
                    dstFilePath = $"{rdi.FullName}{Path.GetFileName(exePath)}";
                    CopyFileToDevice(exePath, dstFilePath, true);
                }
            }
            if (validateAndCopyArgFiles)
            {
                // Splitting on double quotes isolates quoted paths. For /s "C:\a.cab" the pieces
                // are "/s ", "C:\a.cab" and "". The middle piece is a local file, so it is copied
                // and replaced by its temp path, and rejoining gives /s "<temp>\a.cab".
                var parsedArgs = arguments.Split('"');
                for (int i = 0; i < parsedArgs.Length; i++)
                {
                    // Pieces that are not local files, or that already exist on the handheld, are
                    // left unchanged.
                    if (File.Exists(parsedArgs[i]) && !IsValidHandheldFile(parsedArgs[i], true))
                    {
                        string dstName = Path.Combine(rdi.FullName, Path.GetFileName(parsedArgs[i]));
                        CopyFileToDevice(parsedArgs[i], dstName, true);
                        parsedArgs[i] = dstName;
                        arguments = string.Empty;
                        // Rebuilds the argument string by putting a quote back after every piece
                        // but the last.
                        for (int j = 0; j < parsedArgs.Length - 1; j++)
                        {
                            arguments += parsedArgs[j] + "\"";
                        }
                        arguments += parsedArgs[parsedArgs.Length - 1];
                    }
                }
            }
            try
            {
                Device.CreateProcess(dstFilePath ?? exePath, arguments, ProcessCreationFlags.CreateNewConsole);
            }
            catch (Exception ex)
            {
                // The rethrown exception carries only this message, and the original exception is
                // kept in the log.
                string msg = $"Unable to execute file, {(dstFilePath.IsNullOrEmpty() ? exePath : dstFilePath)}, on the handheld" +
                             $"{(arguments.IsNullOrWhiteSpace() ? "." : $" with arguments, {arguments}.")}";
                Log.Error(msg, ex);
                throw new Exception(msg);
            }
        }

        /// <summary>
        /// Each listed file is combined with the directory and deleted, and files already gone are
        /// skipped.
        /// </summary>
        public void DeleteAllFilesInDirectory(string directory) => RemoteDirectory.GetFiles(Device, directory).ForEach(fName => DeleteFileFromDevice(Path.Combine(directory, fName)));

        /// <summary>
        /// Copies the database to the temp folder without documents only to read its document list,
        /// deletes those documents on the handheld, and then deletes the database and its backup
        /// copy. If a file of that name is already in the temp folder, the older-version prompt of
        /// CopyDatabaseFromDevice can appear.
        /// </summary>
        public void DeleteDatabaseFromDevice(string databaseFileName)
        {
            // Deleting the documents first...
            var tmpFolder = Path.GetTempPath();
            CopyDatabaseFromDevice(databaseFileName, tmpFolder, false);
            var localFilePath = Path.Combine(tmpFolder, databaseFileName);
            _processor.DocumentPaths(localFilePath).ForEach(document => DeleteFileFromDevice(Path.Combine(_settings.HandheldDocumentsDirectory, document)));
            bool fileClosed = false;
            int counter = 0;
            // Retries deleting the local copy up to 10 times, 100 ms apart (about one second in
            // all), because it may still be open. If every attempt fails, the file stays and no
            // error is raised.
            while(!fileClosed && counter < 10)
            {
                try
                {
                    File.Delete(localFilePath);
                    fileClosed = true;
                }
                catch
                {
                    Thread.Sleep(100);
                    counter++;
                }
            }
            // ...and then the database
            DeleteFileFromDevice(Path.Combine(DatabasesDirectory, databaseFileName));
            DeleteFileFromDevice(Path.Combine(DatabasesBackupDirectory, databaseFileName));
        }

        /// <summary>
        /// Does nothing when the file is not on the handheld.
        /// </summary>
        public virtual void DeleteFileFromDevice(string source)
        {
            if (Exists(source))
            {
                RemoteFile.Delete(Device, source);
            }
        }

        public bool DirectoryHasFiles(string directory) => IsConnected && RemoteDirectory.Exists(Device, directory) && RemoteDirectory.GetFiles(Device, directory).Any();

        protected virtual bool Exists(string path) => RemoteFile.Exists(Device, path);

        protected void FileExistsOnHandheldOrComputer(string exePath)
        {
            if (!ConnectionInfo.Connected)
            {
                throw new HandheldUnavailableException();
            }
            if (!IsValidComputerFile(exePath, true) && !IsValidHandheldFile(exePath, true))
            {
                throw new ArgumentException($"The executable file {exePath} does not exist.");
            }
        }

        /// <summary>
        /// Opens the metadata database with a newly resolved repository and looks up the entry for
        /// the given domain database path, and the repository is disposed on return.
        /// CopyDatabaseFromDevice allows a null result.
        /// </summary>
        public DomainMetadata GetMetadata(string metadataDbPath, string domainDbPath)
        {
            using (var repository = Injector.Resolve<IDomainMetadataRepository>())
            {
                repository.Open(metadataDbPath);
                return repository.GetMetadataUsingPath(domainDbPath);
            }
        }

        public virtual void Install(string handheldCabPath) => Install(_settings.HandheldInstaller, handheldCabPath, _settings.HandheldInstallerArgs);

        /// <summary>
        /// The cab path is quoted and appended after the configured arguments. Because argument
        /// files are validated, a cab on the computer is first copied to the handheld temp
        /// directory, while the installer path is run as given.
        /// </summary>
        protected virtual void Install(string installer, string install, string arguments) => CreateProcess(installer, $"{arguments} \"{install}\"", false, true);
        /// <summary>
        /// Throws ArgumentNullException for a blank path; with mustExist false, any non-blank path
        /// counts as valid.
        /// </summary>
        protected bool IsValidComputerFile(string path, bool mustExist)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ArgumentNullException(nameof(path));
            }
            return !mustExist || File.Exists(path);
        }

        /// <summary>
        /// With a tracked connection, only a disconnect of that same device is valid; with none,
        /// only a connect is valid.
        /// </summary>
        protected bool IsValidConnectionEvent(HandheldConnectionInfo info) => ConnectionInfo != null
            ? ConnectionInfo.Connected && !info.Connected && info.Device.DeviceId == Device.DeviceId
            : info.Connected && ConnectionInfo == null;

        /// <summary>
        /// Same rule as IsValidComputerFile, but existence is checked on the handheld.
        /// </summary>
        protected virtual bool IsValidHandheldFile(string path, bool mustExist)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ArgumentNullException(nameof(path));
            }
            return !mustExist || RemoteFile.Exists(Device, path);
        }

        protected void OnConnectionChanged(HandheldConnectionEventArgs args)
        {
            ConnectionChanged?.Invoke(this, args);
            // A null args or info publishes a bare Disconnected; otherwise OldDeviceId equals DeviceId,
            // because a plain connection change does not switch devices.
            _handheldChangedEvent.Publish(args?.Info == null ? 
                new HandheldChangeInfo()
                {
                    Type = HandheldEventType.Disconnected
                } :
                new HandheldChangeInfo()
                {
                    Connected = args.Info.Connected,
                    DeviceId = args.Info.DeviceId,
                    HasDatabases = HasDatabases,
                    OldDeviceId = args.Info.DeviceId,
                    Type = args.Info.Connected ? HandheldEventType.Connected : HandheldEventType.Disconnected
                });
        }

        /// <summary>
        /// Unlike a connection change, this payload carries separate old and new ids and always
        /// reports Connected.
        /// </summary>
        protected void OnDeviceChanged(HandheldDeviceEventArgs args)
        {
            DeviceChanged?.Invoke(this, args);
            _handheldChangedEvent.Publish(new HandheldChangeInfo()
            {
                Connected = true,
                DeviceId = args.NewDeviceId,
                HasDatabases = HasDatabases,
                OldDeviceId = args.OldDeviceId,
                Type = HandheldEventType.DeviceChanged
            });
        }

        /// <summary>
        /// Replaces the tracked info no matter which device raised the event.
        /// </summary>
        private void OnDeviceConnected(object sender, RemoteDeviceConnectEventArgs e) => ConnectionInfo = new HandheldConnectionInfo(true, e);

        /// <summary>
        /// The disconnected info keeps the device reference and id, so listeners can tell which
        /// handheld left.
        /// </summary>
        private void OnDeviceDisconnected(object sender, RemoteDeviceConnectEventArgs e) => ConnectionInfo = new HandheldConnectionInfo(false, e);

        #endregion

        #region Disposable

        protected override void OnDisposing()
        {
            // Nothing to release when the device manager was never created.
            if (_detector == null)
            {
                return;
            }
            _detector.DeviceConnected -= OnDeviceConnected;
            _detector.DeviceDisconnected -= OnDeviceDisconnected;
            _detector.Dispose();
        }

        #endregion
    }
}
