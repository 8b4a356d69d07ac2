/*
 * Registers list-level validation metadata for the tracked collection of succession interpretation
 * tree species; the constructor adds nothing beyond what the base type sets up.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
	public class SuccessionInterpretationTreeSpeciesListValidationMetadata : ListValidationMetadata
	{
		/// <summary>
		/// The collection type passed to the base identifies which list this metadata describes.
		/// </summary>
		public SuccessionInterpretationTreeSpeciesListValidationMetadata() : base(typeof(IdSelfTrackingCollection<SuccessionInterpretationTreeSpecies>))
		{
		}
	}
}
