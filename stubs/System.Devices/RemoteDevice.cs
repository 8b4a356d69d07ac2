// Stand-in for System.Devices.RemoteDevice (a handheld connected over RAPI): the handheld is the folder
// named by the App.config setting HandheldFolder; a device path such as \My Documents\x.sdf is the file
// My Documents/x.sdf under that folder. The device is there while the folder exists.

using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace System.Devices
{
    public class RemoteDevice : IDisposable
    {
        internal RemoteDevice(string folder)
        {
            Folder = Path.GetFullPath(folder);
            using (var md5 = MD5.Create())
                DeviceId = new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(Folder)));
        }

        public Guid DeviceId { get; }

        internal string Folder { get; }

        /// <summary>The folder that plays the handheld: HandheldFolder, read from the program's App.config.</summary>
        internal static string ConfiguredFolder() => ConfiguredSetting("HandheldFolder");

        /// <summary>A setting of the program's App.config.</summary>
        internal static string ConfiguredSetting(string key)
        {
            var configuration = Injector.CanResolve<IConfigurationManager>()
                ? Injector.Resolve<IConfigurationManager>()
                : new SYDAFEN.Common.Utility.Configuration.ConfigurationManager(new ExecutableDirectoryInfo());
            return configuration.AppSettings[key];
        }

        /// <summary>The file on this machine that a device path names.</summary>
        internal string LocalPath(string devicePath)
        {
            var relative = devicePath.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar);
            return Path.Combine(Folder, relative);
        }

        /// <summary>
        /// Runs a program stored on the device, in the device folder; a missing program fails as on the device. The
        /// device's own installer, wceload.exe, is played by the stand-in (Wceload).
        /// </summary>
        public void CreateProcess(string applicationName, string commandLine, ProcessCreationFlags creationFlags)
        {
            if (string.Equals(Path.GetFileName(applicationName.Replace('\\', '/')), Wceload.Name, StringComparison.OrdinalIgnoreCase))
            {
                Wceload.Install(this, commandLine);
                return;
            }
            var program = LocalPath(applicationName);
            if (!File.Exists(program))
                throw new FileNotFoundException($"{applicationName} is not on the device.", applicationName);
            Process.Start(new ProcessStartInfo(program, commandLine) { UseShellExecute = false, WorkingDirectory = Folder });
        }

        public void Dispose()
        {
        }
    }

    [Flags]
    public enum ProcessCreationFlags
    {
        None = 0,
        CreateNewConsole = 0x10
    }
}
