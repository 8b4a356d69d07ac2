/*
 * Declares a disposable event source that is told when a named view becomes active, with its
 * instance ids and WinForms container, and when it goes inactive.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Processor.EventAggregator.ActiveView {
    public interface IActiveView : IPayloadEvent< ActiveViewEvent, ActiveViewPayload >, IDisposable {
        void Active( string viewName, IEnumerable< Guid > instanceIds, ContainerControl containerControl );
        void Inactive();
    }
}
