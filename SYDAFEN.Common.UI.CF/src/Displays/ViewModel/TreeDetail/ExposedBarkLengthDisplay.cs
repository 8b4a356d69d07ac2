/*
 * Names an exposed bark length as the base name, a colon and the value through SingleDecimal when
 * a value is present, and as the base name alone when the value is null.
 */
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.ViewModel.TreeDetail
{
	public class ExposedBarkLengthDisplay : Display<ExposedBarkLength>
	{
		public ExposedBarkLengthDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider)
		{
		}
		public override string Name(ISelfTracking instance)
		{
			var el = (ExposedBarkLength)instance;
			return el.Value.HasValue ? string.Format("{0}:{1}", base.Name(instance), el.Value.SingleDecimal()) : base.Name(instance) ;
		}
	}
}
