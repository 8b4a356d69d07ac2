/*
 * Compares a tree's diameter with the matching tree from the previous visit, and flags a live tree
 * whose diameter dropped or any tree that grew by more than 10. base.Validate runs first and its
 * result is discarded. _TreeDetail and _PreviousTree are read only after that call, and
 * _PreviousTree is read only when FindPreviousTree returns true.
 */
#region
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

#endregion

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Remeasurement
{
    //BR123.
    public class RemeasureDbhChange : RemeasureInstanceRule
    {
        public RemeasureDbhChange(IGlobal @global, IDataGlobal data)
            : base(@global, data)
        {
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            base.Validate(validation, instance);
            string message = null;
            // A measurement anomaly of "P" skips the comparison entirely.
            if (_TreeDetail.MeasurementAnomaly != null
                && _TreeDetail.MeasurementAnomaly == "P")
            {
                return null;//BR123.2
            }

            if(FindPreviousTree())
            {
                if(_TreeDetail.Diameter is not null && _PreviousTree.Diameter is not null) 
                {
                    // Example: with previous 25 and current 24, a live tree is flagged, while a
                    // dead one gets null and never reaches the growth test. A current 35 is
                    // exactly 10 more and passes, but 35.5 is flagged.
                    if(_TreeDetail.Diameter < _PreviousTree.Diameter
                        && _TreeDetail.Diameter < _PreviousTree.Diameter)
                    {
                        message = _TreeDetail.IsLive ? "Current DBH less than previous DBH." : null;
                    }
                    else if(_TreeDetail.Diameter > (_PreviousTree.Diameter + 10f)
                            && _TreeDetail.Diameter > (_PreviousTree.Diameter + 10f))
                    {
                        message = "DBH grew more than 10cm since previous visit.";
                    }
                }
            }
            return message;
        }
    }
}
