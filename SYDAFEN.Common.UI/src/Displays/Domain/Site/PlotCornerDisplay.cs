/*
 * Labels a plot corner at three widths that build on each other. ShortName gives the corner
 * number, Name adds the azimuth, and FullName puts the site identifier in front.
 */
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Site
{
    public class PlotCornerDisplay : Display<PlotCorner>
    {
        public PlotCornerDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            return $"{DataGlobal.DomainMetadata.SiteIdentifier}, {Name(instance)}";
        }

        public override string Name(ISelfTracking instance)
        {
            var plotCorner = (PlotCorner) instance;
            // Corner number 2 with azimuth 90 gives 'Plot Corner #2 Azimuth:90'.
            return $"{ShortName(instance)} Azimuth:{plotCorner.Azimuth}";
        }

        public override string ShortName(ISelfTracking instance)
        {
            var plotCorner = (PlotCorner) instance;
            return $"Plot Corner #{plotCorner.Number}";
        }

    }
}
