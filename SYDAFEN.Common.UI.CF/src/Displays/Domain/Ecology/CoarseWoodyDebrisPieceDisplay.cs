/*
 * Builds display names for coarse woody debris pieces. Name appends the piece's sequence number to
 * the base name. FullName puts the plot measurement's full name and the transect's name in front,
 * both looked up through the shared display provider.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    public class CoarseWoodyDebrisPieceDisplay : Display<CoarseWoodyDebrisPiece>
    {
        public CoarseWoodyDebrisPieceDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            var cwd = (CoarseWoodyDebrisPiece)instance;
            // Single throws unless exactly one transect in Global.Transects has the piece's
            // TransectId.
            var transect = Global.Transects()
                .Single(tran => tran.Id == cwd.TransectId);
            var plotMeasurement = DomainProcessor.PlotMeasurement(cwd.PlotMeasurementId);
            var name = string.Format("{0}, {1}, {2}", DisplayProvider[typeof(PlotMeasurement)].FullName(plotMeasurement),
                                                            DisplayProvider[typeof(Transect)].Name(transect),
                                                            Name(instance));

            return name;
        }

        public override string Name(ISelfTracking instance)
        {
            var cwd = (CoarseWoodyDebrisPiece)instance;
            var name = string.Format("{0} #{1}", base.Name(instance), cwd.SequenceNumber);
            return name;
        }
    }

}
