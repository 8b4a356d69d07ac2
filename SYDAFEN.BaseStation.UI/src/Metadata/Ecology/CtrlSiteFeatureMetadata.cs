/*
 * Pairs the CtrlSiteFeatures control with a display name, inheriting all members from
 * SiteFeatureVmViewMetadata, imported from the View.Site metadata namespace.
 */
using SYDAFEN.BaseStation.UI.Controls.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;

namespace SYDAFEN.BaseStation.UI.Metadata.Ecology
{
    [ViewMetadata(typeof(CtrlSiteFeatures),"Site Feature Assessment")]
    public class CtrlSiteFeatureMetadata : SiteFeatureVmViewMetadata
    {
    }
}
