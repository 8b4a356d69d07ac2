/*
 * Publishes which view is active, with its instance ids and container control, through the event
 * aggregator, and publishes a null payload when no view is active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Processor.EventAggregator.ActiveView
{
    public class ActiveView : PayloadEvent<ActiveViewEvent, ActiveViewPayload>, IActiveView
    {
        private ActiveViewPayload _currentPayload;

        public ActiveView(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
        }

        public void Active(string viewName, IEnumerable<Guid> instanceIds, System.Windows.Forms.ContainerControl containerControl)
        {
            // A view named HOME is published with a null ViewName. A null instanceIds becomes an
            // empty list; otherwise ToList copies it, so later changes to the caller's sequence do
            // not reach the payload.
            var newPayload = new ActiveViewPayload
            {
                ViewName = viewName=="HOME"?null:viewName,
                InstanceIds = instanceIds != null ? instanceIds.ToList() : new List<Guid>(),
                Control = containerControl
            };

            // Compared with ActiveViewPayload's != operator, and _currentPayload is updated only
            // after a publish.
            if (_currentPayload != newPayload)
            {
                Publish(newPayload);
                _currentPayload = newPayload;
            }
        }

        public void Inactive()
        {
            // _currentPayload is left as it was.
            Publish(null);
        }
    }
}
