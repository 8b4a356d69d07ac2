// Stand-in for the handheld's own installer, wceload.exe, which RAPI starts on the device to install a cabinet
// (.cab) file: it unpacks the cab it is given (a device path) into the device's program folder, Program Files\<cab
// name> under the handheld's base folder (setting HandheldBasePath) in the device folder, with Debian's gcab, the tool
// the build makes the cabs with. A cab that is not on the device fails the install.

using System.Diagnostics;
using System.IO;
using System.Linq;

namespace System.Devices
{
    internal static class Wceload
    {
        public const string Name = "wceload.exe";

        /// <summary>Installs the cab named (quoted or not) among the installer's arguments, such as /noui "\Installs\x.cab".</summary>
        public static void Install(RemoteDevice device, string commandLine)
        {
            var cab = commandLine.Split('"').Select(argument => argument.Trim()).LastOrDefault(argument => argument.EndsWith(".cab", StringComparison.OrdinalIgnoreCase));
            if (cab == null || !File.Exists(device.LocalPath(cab)))
                throw new FileNotFoundException($"The installation file {cab} is not on the device.", cab);
            var programFolder = Path.Combine(device.LocalPath(RemoteDevice.ConfiguredSetting("HandheldBasePath") ?? string.Empty), "Program Files", Path.GetFileNameWithoutExtension(cab));
            Directory.CreateDirectory(programFolder);
            using (var gcab = Process.Start(new ProcessStartInfo("gcab", $"-x -C \"{programFolder}\" \"{device.LocalPath(cab)}\"") { UseShellExecute = false, RedirectStandardError = true }))
            {
                var error = gcab.StandardError.ReadToEnd();
                gcab.WaitForExit();
                if (gcab.ExitCode != 0)
                    throw new IOException($"The installation file {cab} could not be installed: {error}");
            }
        }
    }
}
