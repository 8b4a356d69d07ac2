/*
 * Names NonVegetatedCover records for display. The short name appends the category to the base
 * name, and the full name prefixes the full name of the record's calibration call.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;
namespace SYDAFEN.Common.UI.Displays.Domain.GroundCall
{
	public class NonVegetatedCoverDisplay : Display<NonVegetatedCover>
	{
		public NonVegetatedCoverDisplay(IClassMetadataProvider classMetadataProvider)
			: base(classMetadataProvider)
		{
		}

		public override string FullName(ISelfTracking instance)
		{
			var hit = (NonVegetatedCover)instance;

			// The calibration call is looked up by id, and its own registered display produces the
			// leading part of the name.
			var callCalibrationCall = DomainProcessor.CalibrationCall(hit.CalibrationCallId);

			var fullName = string.Format("{0}, {1}",
				DisplayProvider[typeof(CalibrationCall)].FullName(callCalibrationCall),
				Name(instance));

			return fullName;
		}

		public override string Name(ISelfTracking instance)
		{
			var hit = (NonVegetatedCover)instance;

			// For example, if the base name is "Cover" and the category is "Rock", the result is
			// "Cover Rock".
			return string.Format("{0} {1}", base.Name(instance), hit.Category);
		}
	}
}
