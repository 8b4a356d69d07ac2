/*
 * Names a tree cover origin record by adding its Origin value to the site display's base name, for
 * example "<base name>, Origin:<origin>".
 */
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;
using DomainData = SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.Common.UI.Displays.ViewModel.Ecology
{
  public class TreeCoverOriginsDisplay : Domain.Site.SiteDisplay<DomainData.TreeCoverOrigin>    
  {
    public TreeCoverOriginsDisplay(IClassMetadataProvider classMetadataProvider)
      : base(classMetadataProvider)
    {
    }

    public override string Name(ISelfTracking instance)
    {
      var tco = (DomainData.TreeCoverOrigin)instance;
      return string.Format("{0}, Origin:{1}", base.Name(instance), tco.Origin);
    }
  }
}
