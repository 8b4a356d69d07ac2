using System.Windows.Forms;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.UI.EventAggregator.ShowGpsForm
{
    /// <summary>
    /// Asks for the GPS window; the payload is the control that asks.
    /// </summary>
    public interface IShowGpsForm : IPayloadEvent<ShowGpsFormEvent, Control>
    {
    }
}
