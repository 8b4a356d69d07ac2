/*
 * Supplies display names for SiteEcosystemLocation records through SiteDisplay, adding nothing
 * beyond passing the metadata provider to the base.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.UI.Displays.Domain.Site;
namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
	public class SiteEcoSystemLocationDisplay : SiteDisplay<SiteEcosystemLocation>
	{
		public SiteEcoSystemLocationDisplay(IClassMetadataProvider classMetadataProvider)
			: base(classMetadataProvider)
		{
		}
	}
}
