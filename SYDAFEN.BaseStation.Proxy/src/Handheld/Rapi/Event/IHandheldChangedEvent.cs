/*
 * Declares handheld event kinds and an event contract whose methods report a device connecting,
 * disconnecting, or changing from one device to another.
 */
using System;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.BaseStation.Proxy.Handheld.Rapi.Event
{

    public enum HandheldEventType
    {
        Connected,
        Disconnected,
        DeviceChanged,
    }

    public interface IHandheldChangedEvent : IPayloadEvent<HandheldChanged, HandheldChangeInfo>, IDisposable
    {
        void Connnected(Guid deviceId);
        /// <summary>
        /// Both ids are nullable, so either side may be absent.
        /// </summary>
        void DeviceChanged(Guid? oldDeviceId, Guid? newDeviceId);
        void Disconnnected(Guid deviceId);
    }
}
