using System;

namespace SYDAFEN.Mobile.Utility.PowerManagement {
    /// <summary>
    /// The device power states a PowerMonitor can be subscribed to; combine them with |.
    /// </summary>
    [Flags]
    public enum PowerState {
        On = 1,
        Off = 2,
        Critical = 4,
        Boot = 8,
        Idle = 16,
        Suspend = 32,
        Unattended = 64,
        Reset = 128,
        UserIdle = 256
    }
}
