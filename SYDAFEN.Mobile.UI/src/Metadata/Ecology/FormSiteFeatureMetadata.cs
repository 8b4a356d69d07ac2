/*
 * Tags FormSiteFeature with the name "Site Feature Assessment", inheriting everything else from
 * SiteFeatureVmViewMetadata.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Mobile.UI.Forms.Ecology;

namespace SYDAFEN.Mobile.UI.Metadata.Ecology
{
	[ViewMetadata(typeof(FormSiteFeature), "Site Feature Assessment")]
	public class FormSiteFeatureMetadata : SiteFeatureVmViewMetadata
	{
	}
}
