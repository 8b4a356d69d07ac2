/*
 * Declares a pub/sub event whose payload is a WinForms Control, plus a publisher class that raises
 * it through the injected event aggregator.
 */
using System.Windows.Forms;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.UI.EventAggregator.ShowGpsForm
{
    public class ShowGpsFormEvent : PubSubEvent<Control>
    {
    }

    public class ShowGpsForm : PayloadEvent<ShowGpsFormEvent, Control>, IShowGpsForm
    {
        public ShowGpsForm(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }
    }
}
