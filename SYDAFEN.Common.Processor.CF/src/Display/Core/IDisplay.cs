/*
 * Declares display naming for one metadata-described type: full, normal and short names for a
 * self-tracking instance.
 */
using System;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Display.Core
{
  public interface IDisplay
  {
    IClassMetadata Metadata { get; }
    Type Type { get; }
    string FullName(ISelfTracking selfTracking);
    string Name(ISelfTracking selfTracking);
    string ShortName(ISelfTracking selfTracking);
  }
}
