/*
 * Publishes which view is active, with its instance ids and hosting control, as an ActiveViewEvent
 * through the event aggregator.
 */
using SYDAFEN.Common.Utility.EventAggregator.Core;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace SYDAFEN.Common.Processor.EventAggregator.ActiveView
{
    public class ActiveView : PayloadEvent<ActiveViewEvent, ActiveViewPayload>, IActiveView
    {
        private ActiveViewPayload _currentPayload;

        public ActiveView(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }

        public void Active(string viewName, IEnumerable<System.Guid> instanceIds, ContainerControl containerControl)
        {
            // A "HOME" view name is sent as null and missing ids as an empty list, so payloads
            // from Active never carry a null id list.
            var payload = new ActiveViewPayload
            {
                ViewName = viewName == "HOME" ? null : viewName,
                InstanceIds = instanceIds != null ? instanceIds.ToList() : new List<System.Guid>(),
                Control = containerControl
            };

            if (!ReferenceEquals(_currentPayload, payload))
            {
                Publish(payload);

                _currentPayload = payload;
            }
        }

        public void Inactive()
        {
            // Publishes a null payload and leaves _currentPayload as it was.
            Publish(null);
        }
    }
}
