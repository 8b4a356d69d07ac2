/*
 * A self-tracking item that also carries a settable Guid Id and its instance ids.
 */
using System;

namespace SYDAFEN.Common.Utility.Tracking
{
    public interface IIdSelfTracking : ISelfTracking, IInstanceIds
    {
        Guid Id { get; set; }
    }
}
