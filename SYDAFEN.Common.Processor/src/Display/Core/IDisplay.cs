/*
 * Declares rendering of self-tracking instances as text at three lengths, and a provider that
 * finds the display for a Type, with IsRegistered to test a type first.
 */
using System;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Display.Core {
    public interface IDisplay {
        IClassMetadata Metadata { get; }
        Type Type { get; }

        string FullName( ISelfTracking selfTracking );
        string Name( ISelfTracking selfTracking );
        string ShortName( ISelfTracking selfTracking );
    }

    public interface IDisplayProvider {
        IDisplay this[ Type type ] { get; }
        bool IsRegistered( Type type );
    }
}
