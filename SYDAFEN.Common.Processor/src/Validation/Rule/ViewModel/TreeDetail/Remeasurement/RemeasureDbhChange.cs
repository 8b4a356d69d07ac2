/*
 * Compares a tree's diameter with the same tree's previous-visit record, found through the base
 * class. It warns when the diameter shrank on a live tree or grew by more than 10. Trees with
 * measurement anomaly "P" return before any lookup.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Remeasurement
{
    public class RemeasureDbhChange : RemeasureInstanceRule
    {
        public RemeasureDbhChange(IGlobal global, IDataGlobal data) : base(global, data)
        {
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            // This stores the instance in _TreeDetail, which the anomaly check and
            // FindPreviousTree read, so it has to run first.
            base.Validate(validation, instance);
            if (this._TreeDetail.MeasurementAnomaly != null && this._TreeDetail.MeasurementAnomaly == "P")
            {
                return null;
            }

            RuleResult ret = null;
            if (FindPreviousTree())
            {
                if (_TreeDetail.Diameter != null && RemeasureInstanceRule._PreviousTree.Diameter != null)
                {
                    if (_TreeDetail.Diameter < RemeasureInstanceRule._PreviousTree.Diameter)
                    {
                        ret = ((_TreeDetail.IsLive) ? "Current DBH less than previous DBH." : null);
                    }
                    else if (_TreeDetail.Diameter > (RemeasureInstanceRule._PreviousTree.Diameter + 10))
                    {
                        // Example: previous 30 and current 40.5 exceeds 30 + 10 and is flagged,
                        // while current 40 is not. A shrink on a tree that is not live yields
                        // null.
                        ret = "DBH grew more than 10cm since previous visit.";
                    }
                }
            }

            
            return ret;
        }
    }
}
