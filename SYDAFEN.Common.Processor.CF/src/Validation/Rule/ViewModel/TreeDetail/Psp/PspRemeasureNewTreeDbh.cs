/*
 * Remeasurement rule that flags a tree with a diameter over 15.0 when it has no match in the
 * previous site visit and isn't marked with anomaly M.
 */
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Remeasurement;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Psp
{
   public class PspRemeasureNewTreeDbh: RemeasureInstanceRule
   {
      public PspRemeasureNewTreeDbh( IGlobal global, IDataGlobal data ): base( global, data ) {}

      public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
      {
         // Must run first: it stores the instance in _TreeDetail, which FindPreviousTree and the
         // checks below read; its return value is ignored.
         base.Validate(validation, instance);
         // The comparison is strict, so diameter 15.0 passes and 15.1 is flagged. FindPreviousTree
         // runs only on remeasurement visits and may replace the shared cached previous tree.
         return ( _DataGlobal.SiteVisitPurpose == SiteVisitPurpose.Remeasurement && 
                  !FindPreviousTree() && _TreeDetail.MeasurementAnomaly != "M" && 
                  _TreeDetail.Diameter.HasValue && _TreeDetail.Diameter > 15.0f ) 
                     ? "Large ingrowth DBH tree - possibly missed previously." 
                     : null;
      }
   }
}
