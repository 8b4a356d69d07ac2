/*
 * Payload for one handheld change notification: connection state, current and previous device ids,
 * database presence and change kind.
 */
using System;

namespace SYDAFEN.BaseStation.Proxy.Handheld.Rapi.Event
{
    public class HandheldChangeInfo
    {
        public bool Connected { get; set; }

        public Guid? DeviceId { get; set; }

        public bool HasDatabases { get; set; }

        public Guid? OldDeviceId { get; set; }

        public HandheldEventType Type { get; set; }
    }
}
