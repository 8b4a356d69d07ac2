/*
 * A control info whose property suffix is the position of the current log assessment within the
 * current tree detail's log assessments, written as a string. Bindings built from it therefore
 * address the entry that is currently selected.
 */
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;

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

        /// <summary>
        /// For example, with no current assessment the suffix is "0", and with the assessment third
        /// in the list it is "2". A negative IndexOf result also gives "0". Global.TreeDetail must
        /// be set whenever Global.LogAssessment is.
        /// </summary>
        public override string PropertySuffix
        {
            get
            {
                var index = 0;

                if (Global.LogAssessment != null)
                {
                    index = Global.TreeDetail.LogAssessments.IndexOf(td => td == Global.LogAssessment);
                    if (index < 0) index = 0;
                }

                return index.ToString();
            }
        }
    }
}
