/*
 * Declares jumps within a paged tree list: each GotoPage method finds a tree by a key and returns
 * a nullable Guid. The IsLoaded checks test the same keys.
 */
using System;

namespace SYDAFEN.Common.Processor.Data.TreeListPager
{
  public interface ITreeListJumpProcessor
  {
    Guid? GotoPageForTreeNumber(int? treeNumber);
    Guid? GotoPageForTreeSector(int sector);
    Guid? GotoPageForTreeMeasurementInstanceId(Guid id);
    Guid? GotoPageForTreeValidationId(Guid tvId);
    bool TreeNumberIsLoaded(int? treeNumber);
    bool TreeSectorIsLoaded(int sector);

    /// <summary>
    /// The parameter is named tmId, although the method checks a tree validation id.
    /// </summary>
    bool TreeValidationIdIsLoaded(Guid tmId);
  }
}
