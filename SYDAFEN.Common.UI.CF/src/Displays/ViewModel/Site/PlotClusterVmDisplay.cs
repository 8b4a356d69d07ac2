/*
 * Builds display names for plot clusters. FullName combines the site identifier, the base name,
 * the category's description from the PlotCategory lookup and the cluster number. ShortName
 * appends a suffix chosen by site purpose. For VRI sites the suffix is the first letter of the
 * category's map label, and for ground-call sites it is the plot number. Otherwise no suffix is
 * added.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.ViewModel.Site
{
	public class PlotClusterVmDisplay : Display<PlotClusterVm>
	{
		public PlotClusterVmDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider)
		{
		}

		public override string FullName(ISelfTracking instance)
		{
			var plotCluster = (PlotClusterVm)instance;
			return string.Format("{0}, {1} Category '{2}' Grid #{3}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance), LookupCache.Description("PlotCategory", plotCluster.Category.ToCode()), plotCluster.Number);
		}
		public override string ShortName(ISelfTracking instance)
		{
			var plotCluster = (PlotClusterVm)instance;
			var prefix = DataGlobal.SitePurpose.IsVri() ? PlotClusterVmViewMetadata.MapTypeToLabel(plotCluster.Category).Substring(0, 1) :
				DataGlobal.SitePurpose.IsGroundCall() ? plotCluster.PlotNumber.ToString() : string.Empty;
			if (!prefix.IsNullOrWhiteSpace())
			{
				return base.ShortName(instance) + " " + prefix;
			}
			return base.ShortName(instance);
		}
	}
}
