using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    /// <summary>
    /// The display objects for the CoarseWoodyDebrisPiece domain object.
    /// </summary>
    /// <seealso cref="SYDAFEN.Common.Processor.Display.Core.Display{SYDAFEN.Common.Domain.Data.CoarseWoodyDebrisPiece}" />
    public class CoarseWoodyDebrisPieceDisplay : Display<CoarseWoodyDebrisPiece>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Display{TSelfTracking}"/> class.
        /// </summary>
        /// <param name="classMetadataProvider">The class metadata provider.</param>
        public CoarseWoodyDebrisPieceDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        { }

        /// <summary>
        /// Returns the full display name for an object.
        /// Tells you the complete story of the object.
        /// </summary>
        /// <param name="instance">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string FullName(ISelfTracking instance)
        {
            // Builds "<plot full>, <transect name>, <piece name>", so a piece is identified by
            // plot, transect and sequence.
            var cwd = (CoarseWoodyDebrisPiece)instance;
            // Single throws unless exactly one loaded transect has the piece's TransectId.
            var transect = Global.Transects().Single(tran => tran.Id == cwd.TransectId);
            var plotMeasurement = DomainProcessor.PlotMeasurement(cwd.PlotMeasurementId);
            return string.Format("{0}, {1}, {2}", DisplayProvider[typeof(PlotMeasurement)].FullName(plotMeasurement), DisplayProvider[typeof(Transect)].Name(transect), Name(instance));
        }

        /// <summary>
        /// Returns an internal display name for the class
        /// </summary>
        /// <param name="instance">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string Name(ISelfTracking instance)
        {
            // Pieces are told apart by SequenceNumber, for example "<base> #7".
            var cwd = (CoarseWoodyDebrisPiece)instance;
            return string.Format("{0} #{1}", base.Name(instance), cwd.SequenceNumber);
        }
    }
}
