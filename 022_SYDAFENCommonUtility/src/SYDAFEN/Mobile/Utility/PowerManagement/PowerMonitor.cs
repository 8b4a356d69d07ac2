using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Logging;

namespace SYDAFEN.Mobile.Utility.PowerManagement {
    /// <summary>
    /// Base for handlers of the device's power state changes; a subclass overrides the handlers of
    /// the states it was subscribed to. On the handheld these came from the device's power
    /// notifications. Those do not exist on this machine, so nothing here raises them: the handlers
    /// run only when code calls them. StartPreventSleep and StopPreventSleep have no sleep to hold
    /// off on this machine; they log the reason they were called for.
    /// </summary>
    public class PowerMonitor : Disposable {
        private readonly PowerState _states;

        public PowerMonitor(PowerState states) {
            _states = states;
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
