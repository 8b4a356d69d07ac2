/*
 * Event data for ConnectionChanged, carrying the new connection info, which may be null.
 */
using System;

namespace SYDAFEN.BaseStation.Proxy.Handheld.Rapi
{
    public class HandheldConnectionEventArgs : EventArgs
    {
        public HandheldConnectionEventArgs(HandheldConnectionInfo info)
        {
            Info = info;
        }

        public HandheldConnectionInfo Info { get; }
    }
}
