/*
 * Pairs the CtrlSiteClassification control with its attribute display name, adding nothing to what
 * SiteClassificationViewMetadata already defines.
 */
using SYDAFEN.BaseStation.UI.Controls.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;

namespace SYDAFEN.BaseStation.UI.Metadata.Ecology
{
    [ViewMetadataAttribute(typeof(CtrlSiteClassification), "Site Classification")]
    public class CtrlSiteClassificationMetadata : SiteClassificationViewMetadata
    {
    }
}
