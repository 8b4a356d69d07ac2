// Stand-in for System.Devices.RemoteDeviceManager (RAPI's device detector): the one device is the folder
// named by HandheldFolder. It is listed while the folder exists; a timer watches the folder and raises
// DeviceConnected when it appears and DeviceDisconnected when it goes.

using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace System.Devices
{
    /// <summary>
    /// Plays a single device, the configured folder: a timer checks once a second whether the
    /// folder exists and, when that differs from the last check, raises DeviceConnected or
    /// DeviceDisconnected, passing disconnects on to RemoteDirectory too.
    /// </summary>
    public class RemoteDeviceManager : IDisposable
    {
        private readonly RemoteDevice _device;
        private readonly Timer _timer;
        private bool _present;

        public RemoteDeviceManager()
        {
            var folder = RemoteDevice.ConfiguredFolder();
            if (string.IsNullOrWhiteSpace(folder))
                throw new InvalidOperationException("No HandheldFolder is set: no device can connect.");
            _device = new RemoteDevice(folder);
            _present = Directory.Exists(_device.Folder);
            _timer = new Timer(_ => Poll(), null, 1000, 1000);
        }

        public IEnumerable<RemoteDevice> Devices => Directory.Exists(_device.Folder) ? new[] { _device } : new RemoteDevice[0];

        public event EventHandler<RemoteDeviceConnectEventArgs> DeviceConnected;

        public event EventHandler<RemoteDeviceConnectEventArgs> DeviceDisconnected;

        private void Poll()
        {
            var present = Directory.Exists(_device.Folder);
            if (present == _present)
                return;
            _present = present;
            var args = new RemoteDeviceConnectEventArgs(_device);
            if (present)
                DeviceConnected?.Invoke(this, args);
            else
            {
                DeviceDisconnected?.Invoke(this, args);
                RemoteDirectory.OnDeviceDisconnected(this, args);
            }
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }

    public class RemoteDeviceConnectEventArgs : EventArgs
    {
        public RemoteDeviceConnectEventArgs(RemoteDevice device)
        {
            Device = device;
        }

        public RemoteDevice Device { get; }
    }
}
