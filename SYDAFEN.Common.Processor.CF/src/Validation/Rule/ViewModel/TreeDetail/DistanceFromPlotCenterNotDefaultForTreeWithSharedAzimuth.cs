/*
 * Flags a stem-map duplicate: a tree whose azimuth and distance pair is also held by another
 * editable tree in the list. Only trees that belong to the current site visit and have both values
 * set are checked.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Domain.Validation;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class DistanceFromPlotCenterNotDefaultForTreeWithSharedAzimuth : ListRule
    {
        private readonly IDataGlobal _dataGlobal;

        public DistanceFromPlotCenterNotDefaultForTreeWithSharedAzimuth(IDataGlobal global)
        {
            _dataGlobal = global;
        }

        public override RuleResult Validate(ValidationData validation, IEnumerable<ISelfTracking> enumerable, ISelfTracking instance)
        {
            string message = null;
            var td = ((TreeDetailVm)instance);

            // Trees from another site visit, or trees missing either value, pass without
            // comparison.
            if (td.SiteVisitId == _dataGlobal.SiteVisitId && td.Azimuth.HasValue && td.Distance.HasValue)
            {
                var tdds = enumerable.ConvertToList<TreeDetailVm>();
                // The count includes the instance itself when it is editable, which is why the
                // threshold is more than one. For example, two editable trees at 45 and 10 m give
                // a count of 2, which is a duplicate. A read-only instance is not counted, so it
                // is flagged only when two editable trees share its position.
                if (tdds.Count(tdd => !tdd.IsReadOnly && tdd.Azimuth.HasValue && tdd.Distance.HasValue && tdd.Azimuth == td.Azimuth && tdd.Distance == td.Distance) > 1)
                {
                    // The "o" after the azimuth serves as a degree marker.
                    message = string.Format("Stem map is duplicate ({0}o {1}m)", td.Azimuth, td.Distance);
                }
            }
            return message;
        }
    }
}
