using System;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Utility.IO.Repository
{
    /// <summary>
    /// Publishes and subscribes repository added/removed changes.
    /// </summary>
    public interface IRepositoryChangeEvent : IPayloadEvent<RepositoryChange, RepositoryChangePayload>, IDisposable
    {
    }
}
