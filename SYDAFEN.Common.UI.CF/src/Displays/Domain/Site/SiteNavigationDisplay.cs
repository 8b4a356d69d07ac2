/*
 * Gives site navigation records the fixed name "Site Navigation", and a full name prefixed with
 * the site identifier, separated by a comma, such as "S1, Site Navigation".
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;
namespace SYDAFEN.Common.UI.Displays.Domain.Site
{
	public class SiteNavigationDisplay : Display<SiteNavigation>
	{
		public SiteNavigationDisplay(IClassMetadataProvider classMetadataProvider)
			: base(classMetadataProvider)
		{
		}

		public override string FullName(ISelfTracking instance)
		{
			var fullName = string.Format("{0}, {1}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance));

			return fullName;
		}

		public override string Name(ISelfTracking instance)
		{
			return "Site Navigation";
		}
	}
}
