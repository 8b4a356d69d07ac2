/*
 * Builds the display name of a PlotTreeTreatment by appending its TreatmentType to the name that
 * SiteDisplay produces.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.UI.Displays.Domain.Site;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    public class PlotTreeTreatmentDisplay : SiteDisplay<PlotTreeTreatment>
    {
        public PlotTreeTreatmentDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }

        public override string Name(ISelfTracking instance)
        {
            // The cast throws InvalidCastException if any other ISelfTracking type is passed in.
            var ptt = (PlotTreeTreatment)instance;

            // For example, a base name "A" and a treatment type "B" give "A B".
            var name = string.Format("{0} {1}", base.Name(instance), ptt.TreatmentType);
            return name;
        }
    }
}
