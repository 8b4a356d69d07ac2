/*
 * Labels a non-vegetated cover record. Its full name places it under the calibration call that
 * DomainProcessor finds by CalibrationCallId. Its name adds the record's Category to the base
 * name.
 */
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.GroundCall
{
    public class NonVegetatedCoverDisplay : Display<NonVegetatedCover>
    {
        public NonVegetatedCoverDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            var nonVegetatedCover = (NonVegetatedCover)instance;

            var calibrationCall = DomainProcessor.CalibrationCall(nonVegetatedCover.CalibrationCallId);

            // The prefix comes from the display registered for CalibrationCall in DisplayProvider,
            // followed by a comma and this record's Name.
            return $"{DisplayProvider[typeof (CalibrationCall)].FullName(calibrationCall)}, {Name(instance)}";
        }

        public override string Name(ISelfTracking instance)
        {
            var nonVegetatedCover = (NonVegetatedCover) instance;
            // Category is added after a space to whatever name the base Display supplies.
            return $"{base.Name(instance)} {nonVegetatedCover.Category}";
        }
    }
}
