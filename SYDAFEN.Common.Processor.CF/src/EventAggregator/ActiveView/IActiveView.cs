/*
 * Declares a payload event that announces which view is active, with its instance ids and
 * container; Inactive clears it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Processor.EventAggregator.ActiveView
{
  public interface IActiveView : IPayloadEvent<ActiveViewEvent, ActiveViewPayload>, IDisposable
  {
    void Active(string viewName, IEnumerable<Guid> instanceIds, ContainerControl containerControl);
    void Inactive();
  }
}
