/*
 * Tags FormTreeDetailsList with the name "Tree Details List", inheriting everything else from
 * TreeDetailsListViewMetadata.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.Mobile.UI.Forms.TreeDetail;

namespace SYDAFEN.Mobile.UI.Metadata.TreeDetail
{
	[ViewMetadata(typeof(FormTreeDetailsList), "Tree Details List")]
	public class FormTreeDetailsListMetadata : TreeDetailsListViewMetadata
	{
	}
}
