/*
 * Disposable wait-cursor event carrying a bool, with Wait and Default calls.
 */
namespace SYDAFEN.Common.UI.EventAggregator.WaitCursor
{
    using System;
    using SYDAFEN.Common.Utility.EventAggregator.Core;

    public interface IWaitCursor : IPayloadEvent<WaitCursorChangedEvent, bool>, IDisposable
    {
        void Default();

        void Wait();
    }
}
