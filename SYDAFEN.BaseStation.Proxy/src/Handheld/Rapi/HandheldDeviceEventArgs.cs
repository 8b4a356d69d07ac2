/*
 * Event data for DeviceChanged, holding the previous and new device ids, either of which may be
 * null.
 */
using System;

namespace SYDAFEN.BaseStation.Proxy.Handheld.Rapi
{
    public class HandheldDeviceEventArgs : EventArgs
    {
        public HandheldDeviceEventArgs(Guid? oldDeviceId, Guid? newDeviceId)
        {
            OldDeviceId = oldDeviceId;
            NewDeviceId = newDeviceId;
        }

        public Guid? NewDeviceId { get; }

        public Guid? OldDeviceId { get; }
    }
}
