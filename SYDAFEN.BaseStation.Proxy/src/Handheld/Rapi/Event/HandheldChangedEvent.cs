/*
 * Publishes handheld change notifications through the event aggregator, with one helper each for a
 * connect, a device switch and a disconnect. Each helper builds a fresh payload and publishes it,
 * so subscribers get it through the aggregator.
 */
using System;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.BaseStation.Proxy.Handheld.Rapi.Event
{

    public class HandheldChangedEvent : PayloadEvent<HandheldChanged, HandheldChangeInfo>, IHandheldChangedEvent
    {
        #region Constructors

        public HandheldChangedEvent(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }

        #endregion

        #region Other public methods

        /// <summary>
        /// HasDatabases is left at false, and the old and new ids name the same device.
        /// </summary>
        public void Connnected(Guid deviceId) =>
            Publish(new HandheldChangeInfo
            {
                Connected = true,
                DeviceId = deviceId,
                OldDeviceId = deviceId,
                Type = HandheldEventType.Connected
            });

        /// <summary>
        /// Both ids are nullable and are passed through unchanged, and Connected is always true.
        /// </summary>
        public void DeviceChanged(Guid? oldDeviceId, Guid? newDeviceId) =>
            Publish(new HandheldChangeInfo
            {
                Connected = true,
                DeviceId = newDeviceId,
                OldDeviceId = oldDeviceId,
                Type = HandheldEventType.DeviceChanged
            });

        /// <summary>
        /// Sets the same fields as a connection, but with Connected false.
        /// </summary>
        public void Disconnnected(Guid deviceId) =>
            Publish(new HandheldChangeInfo
            {
                Connected = false,
                DeviceId = deviceId,
                HasDatabases = false,
                OldDeviceId = deviceId,
                Type = HandheldEventType.Disconnected
            });

        #endregion
    }
}
