/*
 * Extends the site display name for TreeCoverOrigin records with their origin.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.UI.Displays.Domain.Site;
using SYDAFEN.Common.Utility.Tracking;
namespace SYDAFEN.Common.UI.Displays.ViewModel.Ecology
{
	public class TreeCoverOriginsDisplay : SiteDisplay<TreeCoverOrigin>
	{
		public TreeCoverOriginsDisplay(IClassMetadataProvider classMetadataProvider)
			: base(classMetadataProvider)
		{
		}

		public override string Name(ISelfTracking instance)
		{
            TreeCoverOrigin obj = (TreeCoverOrigin)instance;

			// For example, base name "Site 5" and origin "Fire" give "Site 5, Origin:Fire".
			var name = string.Format("{0}, Origin:{1}", base.Name(instance), obj.Origin);

			return name;
		}
	}
}
