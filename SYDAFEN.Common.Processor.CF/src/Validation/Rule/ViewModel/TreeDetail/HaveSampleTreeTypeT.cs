/*
 * For TM plot trees on a variable plot, proposes a Top Height sample tree when none is marked, and
 * carries forward the tree tied to an existing BR100.3 validation result. ValidateTreeList returns
 * null for an empty list, for a first tree of another measurement type, or for a plot that is not
 * variable. Otherwise it builds a list of results, possibly empty, and returns it through an
 * implicit conversion to RuleResult. ExistingValidation matches the stored result's InstanceId to
 * a tree in the list by Id.
 */
#region
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using SYDAFEN.Common.Utility.Tracking;

#endregion

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    //BR110.
    public class HaveSampleTreeTypeT : LeadingSpeciesCalculatorInstanceRule
    {
        private IGlobal _global;

        public HaveSampleTreeTypeT(IGlobal g, ISiteVisitChanged visitChanged) : base(visitChanged)
        {
            _global = g;
        }

        #region Overrides of ValidationRule

        protected override RuleResult ValidateTreeList(ValidationData validation, ISelfTrackingCollection<TreeDetailVm> treeList)
        {
            if(!treeList.Any()) return null;
            if (treeList[0].PlotMeasurementType != PlotMeasurementType.TM) return null;

            if(!IsVariablePlot)
            {
                return null;
            }

            var result = new List<RuleResult>();
            var existing = ExistingValidation(treeList);

            if (!treeList.Any(td => td.IsTopHeightTree.IsTrue()))
            {
                // The candidate is the live tree with crown class "D" or "C", a Distance of at
                // most 5.64 and the largest Diameter. For example, between trees at 3.0 and 5.0
                // with diameters 30 and 35, the second is chosen, and a tree at 6.0 is ignored.
                var topHeight = treeList.Where(
                    td => td.IsLive && td.CrownClass != null
                        && (td.CrownClass == "D" || td.CrownClass == "C") && td.Distance != null
                        && td.Distance <= 5.64f
                    ).OrderByDescending(o => o.Diameter).FirstOrDefault();
                if (topHeight != null)
                {
                    // The existing result is kept only when it points at a different tree, so one
                    // tree never gets two entries.
                    if (existing is not null && ((IdSelfTracking)(existing.Instance as TreeDetailVm)).Id != ((IdSelfTracking)topHeight).Id)
                    {
                        result.Add(existing);
                    }
                    result.Add(new RuleResult
                    {
                        Instance = topHeight
                        ,
                        Message = $"Plot should have a Top Height sample tree (probably #{topHeight.Number})."
                    });
                }
                else
                {
                    if(existing is not null)
                    {
                        result.Add(existing);
                    }
                }
            }
            else
            {
                if(existing is not null)
                {
                    result.Add(existing);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a result that holds only the matching tree as Instance, with no message. It
        /// returns null when no BR100.3 result exists or when its tree is not in this list.
        /// </summary>
        private RuleResult ExistingValidation(ISelfTrackingCollection<TreeDetailVm> treeList)
        {
            var existing = _global.ValidationResults.FirstOrDefault(v => v.ValidationId == "BR100.3");
            if (existing != null)
            {
                var tree = treeList.FirstOrDefault(td => ((IdSelfTracking)td).Id == existing.InstanceId);
                if(tree != null)
                {
                    return new RuleResult { Instance = tree };
                }
            }
            return null;
        }

        #endregion
    }
}
