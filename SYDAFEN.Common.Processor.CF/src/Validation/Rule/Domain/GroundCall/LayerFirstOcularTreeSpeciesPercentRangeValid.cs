/*
 * Checks the layer's sequence-1 tree species: it passes when there is none, or when its percent is
 * 17 to 100 inclusive, so 16 or a null percent fails. The result points at that species row. Two
 * rows with sequence 1 make SingleOrDefault throw.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall {
  public class LayerFirstOcularTreeSpeciesPercentRangeValid : InstanceRule {
    public override RuleResult Validate( ValidationData validation, ISelfTracking instance ) {
      var layer = (OcularLayer)instance;
      OcularLayerTreeSpecies lts = layer.TreeSpecies.SingleOrDefault( x => x.Sequence == 1 );
      var result = new RuleResult {
        Instance = lts,
        Message =
            ( ( ( lts == null ) || ( ( lts.SpeciesPercent != null ) && ( lts.SpeciesPercent >= 17 ) && ( lts.SpeciesPercent <= 100 ) ) )
                ? null
                : string.Format( "Leading SPP % must be between 17 and 100.", layer.Code ) )
      };
      return result;
    }
  }
}
