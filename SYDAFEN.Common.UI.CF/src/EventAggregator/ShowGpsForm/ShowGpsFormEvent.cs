using SYDAFEN.Common.Utility.EventAggregator.Core;
using System.Windows.Forms;

namespace SYDAFEN.Common.UI.EventAggregator.ShowGpsForm
{
    /// <summary>
    /// Defines the <see cref="ShowGpsFormEvent" /> class.
    /// </summary>
    public class ShowGpsFormEvent : PubSubEvent<Control>
    {
        /// <summary>
        /// The payload is the Control asking for the GPS form, so the listener knows which control
        /// to serve.
        /// </summary>
        public ShowGpsFormEvent() :
            base()
        {
        }
    }
}
