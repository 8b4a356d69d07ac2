/*
 * Gives list-view mappings a helper that pairs grid columns by index between a source grid and a
 * target grid.
 */
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;

namespace SYDAFEN.Common.UI.View.Mappings {
  public abstract class OtherTreeListViewToOtherTreeListViewMapping : ViewMapping {
    #region Methods (1) 

    // Protected Methods (1) 

    protected ControlInfoDictionary LoadListViewMapping(GridMetadata from, GridMetadata to) {
      ControlInfoDictionary controlInfoDictionary = new ControlInfoDictionary();

      // The bound is inclusive, so columns 0 through 4 give five pairs, each mapping a source
      // column to the same-numbered target column.
      for (int columnNumber = 0; columnNumber <= 4; columnNumber++) {
        controlInfoDictionary.Add(new ControlInfo(from, columnNumber), new ControlInfo(to, columnNumber));
      }

      return controlInfoDictionary;
    }

    #endregion Methods 
  }
}
