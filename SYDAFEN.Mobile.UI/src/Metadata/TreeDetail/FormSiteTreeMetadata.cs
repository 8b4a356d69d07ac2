/*
 * Registers view metadata for the sample tree form under "Sample Tree", inheriting all settings
 * unchanged.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.Mobile.UI.Forms.TreeDetail;

namespace SYDAFEN.Mobile.UI.Metadata.TreeDetail
{
	[ViewMetadata(typeof(FormSiteTree), "Sample Tree")]
    public class FormSiteTreeMetadata : SiteTreeViewMetadata
	{
		#region Constructors

		public FormSiteTreeMetadata()
		{
		}

		#endregion
	}
}
