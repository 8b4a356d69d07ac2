/*
 * Control mapping for log assessment list controls. Its property suffix is the position of the
 * selected log assessment in the current tree detail's list, so a binding points at the entry in
 * use. The constructors only pass their arguments on to ControlInfo.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.View.Mappings
{
    public class LogAssessmentsListControlInfo : ControlInfo
    {
        public LogAssessmentsListControlInfo(string name, string property)
            : base(name, property)
        {
        }

        public LogAssessmentsListControlInfo(ControlMetadata metadata)
            : base(metadata)
        {
        }

        public LogAssessmentsListControlInfo(GridMetadata metadata, string propertyPrefix)
            : base(metadata, propertyPrefix)
        {
        }

        public LogAssessmentsListControlInfo(GridMetadata metadata, int columnIndex)
            : base(metadata, columnIndex)
        {
        }

        public override string PropertySuffix
        {
            get
            {
                // Defaults to 0 when no log assessment is selected.
                var index = 0;

                if (Global.LogAssessment != null)
                {
                    var log = Global.TreeDetail.LogAssessments;
                    index = log.IndexOf(td => td == Global.LogAssessment);

                    // A selected assessment not found in the tree's list also falls back to 0; a
                    // match at the third entry, for example, gives "2".
                    if (index < 0)
                    {
                        index = 0;
                    }
                }

                return index.ToString();
            }
        }
    }
}
