/*
 * Builds the display text for surface substrate records. Name adds the station number to the base
 * name. FullName joins the plot measurement's full name, the transect's name and that Name with
 * commas. Unlike the debris tally, the plot measurement id is read straight from the record.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;
using System.Linq;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    public class SurfaceSubstrateDisplay : Display<SurfaceSubstrate>
    {
        public SurfaceSubstrateDisplay(IClassMetadataProvider classMetadataProvider): base(classMetadataProvider)
        {

        }


        public override string FullName(ISelfTracking instance)
        {
            var surfaceSubstrate = (SurfaceSubstrate)instance;
            // Single throws unless exactly one transect matches the record's TransectId.
            var transect = Global.Transects().Single(tran => tran.Id == surfaceSubstrate.TransectId);
            var plotMeasurement = DomainProcessor.PlotMeasurement(surfaceSubstrate.PlotMeasurementId);
            var fullName = string.Format("{0}, {1}, {2}", DisplayProvider[typeof(PlotMeasurement)].FullName(plotMeasurement),
                DisplayProvider[typeof(Transect)].Name(transect), Name(instance));
            return fullName;
        }

        public override string Name(ISelfTracking instance)
        {
            var smallWoodyDebrisTally = (SurfaceSubstrate) instance;
            // Station number 4 gives "<base name> station:4", with no space after the colon.
            var name = string.Format("{0} station:{1}", base.Name(instance), smallWoodyDebrisTally.StationNumber);
            return name;
        }
         
       
    }
}
