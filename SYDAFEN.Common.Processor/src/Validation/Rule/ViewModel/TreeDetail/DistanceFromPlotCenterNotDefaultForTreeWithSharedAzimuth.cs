/*
 * Flags a tree detail whose azimuth and distance pair, its stem-map position, is shared by another
 * editable tree in the supplied list. Only trees belonging to the current site visit held in the
 * data global are checked, and a tree with no azimuth or no distance yields no message.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Utility.Tracking;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class DistanceFromPlotCenterNotDefaultForTreeWithSharedAzimuth : ListRule
    {
        private readonly IDataGlobal _dataGlobal;

        public DistanceFromPlotCenterNotDefaultForTreeWithSharedAzimuth(IDataGlobal global)
        {
            _dataGlobal = global;
        }

        public override RuleResult Validate(Domain.Validation.ValidationData validation, IEnumerable<ISelfTracking> enumerable, ISelfTracking instance)
        {
            string message = null;
            var thisTreeDetail = (TreeDetailVm) instance;
            if (thisTreeDetail.SiteVisitId == _dataGlobal.SiteVisitId)
            {
                if (thisTreeDetail.Azimuth != null)
                {
                    // The count includes the tree under test when it is in the list and not
                    // read-only, so a count above one means a second match; read-only trees never
                    // count as matches.
                    if (thisTreeDetail.Distance != null && ListUtil.ConvertToList<TreeDetailVm>(enumerable).Count(td => !td.IsReadOnly && td.Azimuth != null && td.Distance != null && td.Azimuth == thisTreeDetail.Azimuth && td.Distance == thisTreeDetail.Distance) > 1)
                    {
                        message = string.Format("Stem map is duplicate ({0}o {1}m)", thisTreeDetail.Azimuth, thisTreeDetail.Distance);
                    }
                } 
            }

            return message;
        }
    }
}
