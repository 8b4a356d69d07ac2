// Stand-in for System.Devices.RemoteDirectory, RemoteDirectoryInfo and RemoteFile (RAPI file access on the
// handheld): each works on the device's folder (see RemoteDevice), copying and deleting real files.

using System.IO;
using System.Linq;

namespace System.Devices
{
    /// <summary>
    /// The file and directory calls turn a device path into a path under the device's folder and
    /// make the matching System.IO call there; a copy to the device first creates the target's
    /// parent folders.
    /// </summary>
    public static class RemoteDirectory
    {
        public static event EventHandler<RemoteDeviceConnectEventArgs> DeviceDisconnected;

        internal static void OnDeviceDisconnected(object sender, RemoteDeviceConnectEventArgs args) => DeviceDisconnected?.Invoke(sender, args);

        public static bool Exists(RemoteDevice device, string path) => Directory.Exists(device.LocalPath(path));

        public static void CreateDirectory(RemoteDevice device, string path) => Directory.CreateDirectory(device.LocalPath(path));

        /// <summary>The names of the files in the directory, as RAPI gives them.</summary>
        public static string[] GetFiles(RemoteDevice device, string path) => GetFiles(device, path, "*");

        public static string[] GetFiles(RemoteDevice device, string path, string searchPattern) =>
            Directory.GetFiles(device.LocalPath(path), searchPattern).Select(Path.GetFileName).ToArray();
    }

    public class RemoteDirectoryInfo
    {
        public RemoteDirectoryInfo(RemoteDevice device, string path)
        {
            FullName = path;
        }

        public string FullName { get; }
    }

    public static class RemoteFile
    {
        public static bool Exists(RemoteDevice device, string path) => File.Exists(device.LocalPath(path));

        public static void Delete(RemoteDevice device, string path) => File.Delete(device.LocalPath(path));

        public static void CopyFileToDevice(RemoteDevice device, string localFile, string remoteFile, bool overwrite)
        {
            var target = device.LocalPath(remoteFile);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(localFile, target, overwrite);
        }

        public static void CopyFileFromDevice(RemoteDevice device, string remoteFile, string localFile, bool overwrite) =>
            File.Copy(device.LocalPath(remoteFile), localFile, overwrite);
    }
}
