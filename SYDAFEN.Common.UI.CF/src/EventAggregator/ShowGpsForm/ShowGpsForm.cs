/*
 * Payload event carrying a Windows Forms Control, tied to the given event aggregator and exposed
 * through IShowGpsForm.
 */
using System.Windows.Forms;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.UI.EventAggregator.ShowGpsForm
{
    public class ShowGpsForm : PayloadEvent<ShowGpsFormEvent, Control>, IShowGpsForm
    {
        public ShowGpsForm(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
        }
    }
}
