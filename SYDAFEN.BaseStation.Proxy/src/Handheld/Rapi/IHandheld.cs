/*
 * Describes a handheld device: the databases and documents it holds, its connection state, and
 * operations to copy, delete and install files and databases, create directories and start
 * processes. It also raises events when the connection or the device changes, and the connection
 * types list the transports a handheld may use.
 */
using System.Collections.Generic;
using System.Devices;

namespace SYDAFEN.BaseStation.Proxy.Handheld.Rapi
{
    using System;

    public enum HandheldConnectionType
    {
        USB, WLAN, LAN, Serial
    }

    public interface IHandheld
    {
        IEnumerable<string> Databases { get; }

        string DatabasesDirectory { get; }

        IEnumerable<string> Documents { get; }

        bool HasDatabases { get; }

        bool HaveActiveSync { get; }

        bool IsConnected { get; }

        void CopyDatabaseFromDevice(string database);

        void CopyDatabaseToDevice(string database);

        bool CopyFileFromDevice(string source, string destination, bool overwrite);

        void CopyFileToDevice(string source, string destination, bool overwrite);

        void CopyLookupDatabaseToDevice();

        RemoteDirectoryInfo CreateDirectory(string directory);

        void CreateProcess(string exePath, string arguments, bool validateAndCopyExePath, bool validateAndCopyArgFiles);

        void DeleteAllFilesInDirectory(string directory);

        void DeleteDatabaseFromDevice(string database);

        void DeleteFileFromDevice(string source);

        bool DirectoryHasFiles(string directory);

        /// <summary>
        /// Declared directly rather than by extending IDisposable, so a using statement needs a
        /// type that implements IDisposable, not IHandheld alone.
        /// </summary>
        void Dispose();

        void Install(string handheldCabPath);

        event EventHandler<HandheldConnectionEventArgs> ConnectionChanged;
        event EventHandler<HandheldDeviceEventArgs> DeviceChanged;

    }
}
