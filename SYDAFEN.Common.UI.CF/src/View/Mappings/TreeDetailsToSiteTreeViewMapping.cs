/*
 * Pairs five tree-details controls with the matching sample tree controls, under a key made of the
 * two view names. LoadControlMapping builds new metadata for both views and takes the controls
 * from them.
 */
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;

namespace SYDAFEN.Common.UI.View.Mappings {
  public class TreeDetailsToSiteTreeViewMapping : ViewMapping {
    #region Properties (1) 

    public override ViewMappingKey Key {
      // A new key object is built on every read.
      get { return new ViewMappingKey("Tree Details", "Sample Tree"); }
    }

    #endregion Properties 

    #region Methods (1) 

    // Protected Methods (1) 

    /// <summary>
    /// Loads the control mapping between TreeDetailsViewMetadata and SiteTreeViewMetadata.
    /// All control properties are copied from TreeDetailsViewMetadata to SiteTreeViewMetadata.
    /// </summary>
    protected override ControlInfoDictionary LoadControlMapping() {
      ControlInfoDictionary controlInfoDictionary = new ControlInfoDictionary();

      // New metadata instances supply the control definitions for both sides, and each pair maps a
      // tree-details control to the sample tree control with the same name.
      TreeDetailsViewMetadata treeMetadata = new TreeDetailsViewMetadata();
      SiteTreeViewMetadata siteTreeMetadata = new SiteTreeViewMetadata();

      // Only number, tagging sector number, total height, azimuth and distance are mapped; the
      // other controls of either view have no entry.
      controlInfoDictionary.Add(new ControlInfo(treeMetadata.Number), new ControlInfo(siteTreeMetadata.Number));
      controlInfoDictionary.Add(new ControlInfo(treeMetadata.TaggingSectorNumber), new ControlInfo(siteTreeMetadata.TaggingSectorNumber));
      controlInfoDictionary.Add(new ControlInfo(treeMetadata.TotalHeight), new ControlInfo(siteTreeMetadata.TotalHeight));
      controlInfoDictionary.Add(new ControlInfo(treeMetadata.Azimuth), new ControlInfo(siteTreeMetadata.Azimuth));
      controlInfoDictionary.Add(new ControlInfo(treeMetadata.Distance), new ControlInfo(siteTreeMetadata.Distance));
      return controlInfoDictionary;
    }

    #endregion Methods 
  }
}
