/*
 * Builds display text for plot corners in three nested levels: ShortName gives the corner number,
 * Name adds the azimuth to it, and FullName puts the site identifier from domain metadata in front
 * of Name.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Site
{
    public class PlotCornerDisplay : Display<PlotCorner>
    {
        #region Constructors
        public PlotCornerDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }
        #endregion

        #region Implementes Display Methods
        public override string FullName(ISelfTracking instance)
        {
            // For example, site identifier S1, corner number 3 and azimuth 45 give "S1, Plot
            // Corner #3 Azimuth:45".
            string fullName = string.Format("{0}, {1}", this.DataGlobal.DomainMetadata.SiteIdentifier,
                                                        this.Name(instance));
            return fullName;
        }
        public override string Name(ISelfTracking instance)
        {
            // A non-PlotCorner instance makes this cast throw InvalidCastException.
            PlotCorner plotCorner = (PlotCorner)instance;
            string name = string.Format("{0} Azimuth:{1}", this.ShortName(instance), plotCorner.Azimuth);
            return name;
        }
        public override string ShortName(ISelfTracking instance)
        {
            PlotCorner plotCorner = (PlotCorner)instance;
            string shortName = string.Format("Plot Corner #{0}", plotCorner.Number);
            return shortName;
        }

        #endregion

    }
}
