/*
 * Builds the display text for small woody debris tally records. Name adds a size range, chosen
 * from the tally's class code, to the base name. FullName looks up the tally's transect in
 * Global.Transects and follows the tally to its measurement and then to its plot measurement
 * through DomainProcessor. It then joins the plot measurement's full name, the transect's name and
 * this Name with commas.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;
using System.Linq;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    public class SmallWoodyDebrisTallyDisplay : Display<SmallWoodyDebrisTally>
    {
        public SmallWoodyDebrisTallyDisplay(IClassMetadataProvider classMetadataProvider): base(classMetadataProvider)
        {

        }


        public override string FullName(ISelfTracking instance)
        {
            var smallWoodyDebrisTally = (SmallWoodyDebrisTally)instance;
            // Single throws unless exactly one transect has the tally's TransectId.
            var transect = Global.Transects().Single(tran => tran.Id == smallWoodyDebrisTally.TransectId);
            var smallWoodyDebrisMeasurement = DomainProcessor.SmallWoodyDebrisMeasurement(smallWoodyDebrisTally.SmallWoodyDebrisMeasurementId);
            var plotMeasurement = DomainProcessor.PlotMeasurement(smallWoodyDebrisMeasurement.PlotMeasurementId);
            var fullName = string.Format("{0}, {1}, {2}", DisplayProvider[typeof(PlotMeasurement)].FullName(plotMeasurement),
                DisplayProvider[typeof(Transect)].Name(transect), Name(instance));
            return fullName;
        }

        public override string Name(ISelfTracking instance)
        {
            var smallWoodyDebrisTally = (SmallWoodyDebrisTally) instance;
            // Class "1" gives "1.1 to 3.0" and "2" gives "3.1 to 5.0". Any other value, null
            // included, falls through to "5.1 to 7.5".
            var name = string.Format("{0} ({1})", base.Name(instance), smallWoodyDebrisTally.Class == "1" ? "1.1 to 3.0" : smallWoodyDebrisTally.Class == "2" ? "3.1 to 5.0" : "5.1 to 7.5");
            return name;
        }
    }



}
