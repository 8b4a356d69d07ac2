/*
 * Base class for rules that compare a tree with its previous-visit record. Validate stores the
 * instance in _TreeDetail. FindPreviousTree then searches the global tree details for the same
 * TreeId on the previous site visit's id.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Remeasurement
{
    public class RemeasureInstanceRule : InstanceRule
    {
        protected readonly IDataGlobal _DataGlobal;
        protected readonly IGlobal _Global;

        /// <summary>
        /// This field is static, so a found record is shared by every rule instance and subclass;
        /// Reset clears it.
        /// </summary>
        protected static TreeDetailVm _PreviousTree = null;
        protected TreeDetailVm _TreeDetail;
        public static void Reset()
        {
            _PreviousTree = null;
        }
         
        public RemeasureInstanceRule(IGlobal global, IDataGlobal data)
        {
            _Global = global;
            _DataGlobal = data;
        }
        protected bool FindPreviousTree()
        {
            // Only TreeId is compared, so a cached record serves each later call for that tree,
            // with no new lookup, until Reset runs or another tree replaces it.
            if (RemeasureInstanceRule._PreviousTree != null && RemeasureInstanceRule._PreviousTree.TreeId == _TreeDetail.TreeId)
            {
                return true;
            }
            RemeasureInstanceRule._PreviousTree = _Global.TreeDetails.Where(t => (t.TreeId == _TreeDetail.TreeId) &&
                t.SiteVisitId == _Global.GetSiteVisitId(SiteVisitSequence.Previous)).FirstOrDefault() as TreeDetailVm;

            return RemeasureInstanceRule._PreviousTree != null;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            _TreeDetail = (TreeDetailVm)instance;
            return null;
        }
    }
}
