/*
 * Checks one ocular layer tree species entry: a non-blank species with no percent is reported as
 * missing the percent. The affected property names always get the entry's Sequence number
 * appended, so the result names the fields of that row.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.GroundCall;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
	public class LayerTreeSpeciesPercentAndSpeciesRequiredI : InstanceRule
	{
		public override RuleResult Validate( ValidationData validation, ISelfTracking instance )
		{
			var speciesLayer = (OcularLayerTreeSpecies)instance;
			var metadata = new LayerTreeSpeciesMetadata();
			var result = new RuleResult();

			// A blank or null species skips the check, so an empty row passes even without a
			// percent.
			if( !speciesLayer.Species.IsNullOrWhiteSpace() )
			{
				if( speciesLayer.SpeciesPercent == null )
				{
					result.Message = "is missing the %.";
				}
			}
			// These are set even when there is no message, e.g. Sequence 2 gives the
			// SpeciesPercent and Species property names each followed by 2.
			result.Properties = new[] { metadata.SpeciesPercent.Property + speciesLayer.Sequence, metadata.Species.Property + speciesLayer.Sequence };
			return result;
		}
	}
}
