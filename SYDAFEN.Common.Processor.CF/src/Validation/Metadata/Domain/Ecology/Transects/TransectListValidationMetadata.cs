/*
 * Declares two list-level validation metadata classes. Each one passes the runtime type of an
 * IdSelfTrackingCollection of its element type to ListValidationMetadata and adds no rules of its
 * own.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.View;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Required;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects
{
	public class TransectListValidationMetadata : ListValidationMetadata
	{
		public TransectListValidationMetadata()
			: base(typeof(IdSelfTrackingCollection<Transect>))
		{
		}
	}
	
	public class RangeMicroPlotListValidationMetadata : ListValidationMetadata 
	{
		public RangeMicroPlotListValidationMetadata() : base(typeof(IdSelfTrackingCollection<RangeMicroPlot>))
		{
		}
	}
}
