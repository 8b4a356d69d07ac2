using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

// ReSharper disable once CheckNamespace
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Remeasurement
{
    public class RemeasureLengthChange : RemeasureInstanceRule
    {
        #region Constructors

        public RemeasureLengthChange(IGlobal global, IDataGlobal data)
            : base(global, data)
        {
        }
        #endregion Constructors

        /// <summary>
        /// Height change since the last visit is checked only when both visits have a total height.
        /// </summary>
        public override RuleResult Validate(ValidationData validation, Utility.Tracking.ISelfTracking instance)
        {
            base.Validate(validation, instance);

            string msg = null;

            // If we find a match to a tree in the previous visit record - we can do validation.
            if (FindPreviousTree())
            {
                if (_TreeDetail.TotalHeight.HasValue && _PreviousTree.TotalHeight.HasValue)
                {
                    // Positive means growth. For example, 12.4 now against 12.0 before gives 0.4,
                    // which fails the dead and broken-top checks but passes the live check.
                    var delta = _TreeDetail.TotalHeight.Value - _PreviousTree.TotalHeight.Value;

                    if (_PreviousTree.IsDead && _TreeDetail.IsDead)
                    {
                        // Dead Trees are set to a .3m growth per visit as an upper bound.
                        msg = delta > 0.3 ? "Dead Tree grew more than 0.3m." : null;
                    }
                    else if (_PreviousTree.IsBrokenTop == "Y")
                    {
                        // We have set an upper boundary of 0.3m. 
                        if (delta > 0.3)
                        {
                            msg = "Broken Top Tree grew more than 0.3m.";
                        }
                    }
                    else if (_PreviousTree.IsLive) // Live Trees.
                    {
                        // Check growth on live trees, rule value - growth in one visit.
                        if (delta > 5)
                        {
                            msg = "Tree grew more than 5m.";
                        }
                        else if (_TreeDetail.IsBrokenTop == "N" && delta < 0)
                        {
                            msg = "Current Length less than previous visit.";
                        }
                    }
                }
            }

            return msg;
        }
    }
}
