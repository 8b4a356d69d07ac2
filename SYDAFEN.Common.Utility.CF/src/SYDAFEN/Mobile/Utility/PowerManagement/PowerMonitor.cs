using System;
using System.Threading;
using Mono.Unix;
using Mono.Unix.Native;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Logging;

namespace SYDAFEN.Mobile.Utility.PowerManagement {
    /// <summary>
    /// Base for handlers of the device's power state changes; a subclass overrides the handlers of
    /// the states it was subscribed to. On the handheld these came from the device's power
    /// notifications. Those do not exist on this machine: under Mono the power-failure signal SIGPWR
    /// sent to the program (kill -PWR &lt;pid&gt;) stands in for the device's critical battery state and
    /// raises OnCritical, on a thread of its own as the device's notifications were; the other states
    /// run only when code calls them. StartPreventSleep and StopPreventSleep have no sleep to hold
    /// off on this machine; they log the reason they were called for.
    /// </summary>
    public class PowerMonitor : Disposable {
        private readonly PowerState _states;

        public PowerMonitor(PowerState states) {
            _states = states;
            if ((states & PowerState.Critical) == PowerState.Critical && Type.GetType("Mono.Runtime") != null) {
                ListenForPowerFailure();
            }
        }

        private void ListenForPowerFailure() {
            var signal = new UnixSignal(Signum.SIGPWR);
            new Thread(() => {
                while (!_Disposed) {
                    // A signal that came while the thread was not waiting is still counted (IsSet).
                    signal.WaitOne(500, false);
                    if (signal.IsSet) {
                        signal.Reset();
                        Log.Debug(typeof(PowerMonitor), "Power failure signal: critical power state.");
                        OnCritical();
                    }
                }
                signal.Dispose();
            }) { IsBackground = true, Name = "PowerMonitor" }.Start();
        }

        protected virtual void OnCritical() {
        }

        /// <summary>
        /// True when the monitor was subscribed to PowerState.On.
        /// </summary>
        protected virtual bool OnOn() {
            return (_states & PowerState.On) == PowerState.On;
        }

        protected virtual void OnReset() {
        }

        protected virtual void OnUnattended() {
        }

        public void StartPreventSleep(string reason) {
            Log.Debug(typeof(PowerMonitor), "Prevent sleep started: " + reason);
        }

        public void StopPreventSleep(string reason) {
            Log.Debug(typeof(PowerMonitor), "Prevent sleep stopped: " + reason);
        }

        protected override void OnDisposing() {
        }
    }
}
