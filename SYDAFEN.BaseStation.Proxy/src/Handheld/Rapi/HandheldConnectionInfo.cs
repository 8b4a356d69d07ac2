/*
 * Read-only snapshot of a handheld's connection state that holds the device reference and disposes
 * it. HasDatabases here is true whenever the handheld is connected with a device, without looking
 * at files.
 */
using System;
using System.Devices;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.BaseStation.Proxy.Handheld.Rapi
{

    public class HandheldConnectionInfo : Disposable, IEquatable<HandheldConnectionInfo>
    {
        #region Constructors

        public HandheldConnectionInfo(bool connected, RemoteDevice device)
        {
            Connected = connected;
            Device = device;
            DeviceId = device?.DeviceId;
            HasDatabases = connected && device != null;
        }

        /// <summary>
        /// Takes the device from the event arguments.
        /// </summary>
        public HandheldConnectionInfo(bool connected, RemoteDeviceConnectEventArgs args) : this(connected, args.Device)
        {
        }

        #endregion

        #region Properties

        public bool Connected { get; }

        public RemoteDevice Device { get; private set; }

        public Guid? DeviceId { get; }

        public bool HasDatabases { get; }

        #endregion

        #region Implementation of IEquatable<out HandheldConnectionInfo>

        /// <summary>
        /// Equality compares only the id and the connection state, so two snapshots of the same
        /// device in the same state are equal even with different device objects.
        /// </summary>
        public bool Equals(HandheldConnectionInfo other) => DeviceId == other.DeviceId && Connected == other.Connected;

        #endregion

        #region Disposable

        protected override void OnDisposing()
        {
            if (Device != null)
            {
                Device.Dispose();
                Device = null;
            }
        }

        #endregion
    }
}
