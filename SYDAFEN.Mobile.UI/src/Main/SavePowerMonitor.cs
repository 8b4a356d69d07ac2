/*
 * Reacts to device power-state changes. On critical, reset and unattended transitions it saves
 * pending data through the global store while holding off sleep. On power-on with an active form,
 * it queues a repaint of that form on its UI thread and then focuses the form's first control.
 * Power-on events that do not reach a form are counted, and the count is logged and reset at the
 * next power-on that does.
 */
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Mobile.Utility.PowerManagement;
using PowerState = SYDAFEN.Mobile.Utility.PowerManagement.PowerState;

namespace SYDAFEN.Mobile.UI.Main
{
    public class SavePowerMonitor : PowerMonitor
    {
        #region Private readonly fields.

        private readonly IGlobal _global;
        private readonly View.ViewManager _viewManager;

        #endregion

        #region Fields (1) 

        /// <summary>
        /// Counts power-on events that did not lead to a form refresh.
        /// </summary>
        private int _onCounter;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// Passes a combined flag set of nine power states to the base monitor.
        /// </summary>
        public SavePowerMonitor(IGlobal global, IViewManager viewManager) :
            base(PowerState.On | PowerState.Off | PowerState.Critical | PowerState.Boot | PowerState.Idle |
                 PowerState.Suspend | PowerState.Unattended | PowerState.Reset | PowerState.UserIdle)
        {
            _global = global;
            // Stored as the concrete ViewManager to reach ActiveForm; any other IViewManager
            // implementation makes this cast throw.
            _viewManager = (View.ViewManager)viewManager;
        }

        #endregion Constructors 

        #region Methods (6) 

        // Protected Methods (5) 

        protected override void OnCritical()
        {
            base.OnCritical();
            SaveData("OnCritical");
        }

        protected override bool OnOn()
        {
            bool powerOn = base.OnOn();

            // A refresh happens only when base handling reports power on and a form is active;
            // otherwise the counter is incremented below.
            if (powerOn && _viewManager.ActiveForm != null)
            {
                if (_onCounter > 0)
                {
                    Log.Debug(string.Format(
                        "SavePowerMonitor - power ON event without prior Suspension event called {0} times.",
                        _onCounter));
                    _onCounter = 0;
                }

                // BeginInvoke queues the refresh on the form's UI thread without waiting, so the
                // log line below can run before the refresh does.
                _viewManager.ActiveForm.BeginInvoke(
    					      new MethodInvoker(() => {
    					          // The active form is read again inside the callback, because it
    					          // may have changed or become null by the time the queued work
    					          // runs.
    					          BaseForm activeForm = _viewManager.ActiveForm;

    					          if (activeForm != null) {
    					              List<Control> allControls = activeForm.GetAllControls().ToList();

    					              allControls.ForEach(ctrl => ctrl.Refresh());

    					              activeForm.Refresh();
    					              // The first control in GetAllControls order gets focus after
    					              // every control and the form have been refreshed.
    					              Control firstControl = allControls.FirstOrDefault();

    					              if (firstControl != null) 
    					                  firstControl.Focus();
    					          }
    					      }));

                Log.Debug("SavePowerMonitor - power ON event after Suspension event.");
                return powerOn;
            }

            _onCounter++;
            return powerOn;
        }

        protected override void OnReset()
        {
            base.OnReset();
            SaveData("OnReset");
        }

        protected override void OnUnattended()
        {
            base.OnUnattended();
            SaveData("OnUnattended");
        }

        // Private Methods (1) 

        private void SaveData(string logMessage)
        {
            // Nothing is saved when no global store is set or it reports no pending changes.
            if (_global != null && _global.MustSave())
            {
                // Sleep is held off for the duration of Save, using the same tag to start and
                // stop.
                StartPreventSleep("PowerMonitor.SaveData from PowerMonitor." + logMessage);
                Log.Debug("Power Monitor starting to save data.");
                _global.Save();
                Log.Debug("Power Monitor data saved.");
                StopPreventSleep("PowerMonitor.SaveData from PowerMonitor." + logMessage);
            }
        }

        #endregion Methods 
    }
}
