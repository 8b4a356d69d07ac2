/*
 * Builds display text for a log assessment. It finds the parent tree detail in Global.TreeDetails
 * by matching TreeMeasurementId, then prefixes the text that the TreeDetailVm display gives for
 * that parent. FullName wraps Name, so the result reads as the parent's full name followed by the
 * parent's name and the log number.
 */
using System.Linq;

using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.TreeDetail
{
    public class LogAssessmentDisplay : Display<LogAssessment>
    {
        public LogAssessmentDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            var logAssessment = (LogAssessment)instance;
            // Single throws when no tree detail, or more than one, has this id.
            var parentTreeDetail = Global.TreeDetails.Single(td => td.Id == logAssessment.TreeMeasurementId);
            // For example, a parent full name "A" and a Name of "B Log #2" give "A, B Log #2".
            var rtn = string.Format("{0}, {1}", DisplayProvider[typeof(TreeDetailVm)].FullName(parentTreeDetail), Name(instance));

            return rtn;
        }

        public override string Name(ISelfTracking instance)
        {
            var logAssessment = (LogAssessment)instance;
            var parentTreeDetail = Global.TreeDetails.Single(td => td.Id == logAssessment.TreeMeasurementId);
            var rtn = string.Format("{0} Log #{1}", DisplayProvider[typeof(TreeDetailVm)].Name(parentTreeDetail), logAssessment.LogNumber);
            
            return rtn;
        }

        public override string ShortName(ISelfTracking instance)
        {
            var logAssessment = (LogAssessment)instance;
            var parentTreeDetail = Global.TreeDetails.Single(td => td.Id == logAssessment.TreeMeasurementId);
            // Unlike Name, this shows LogNumber plus one, so LogNumber 0 reads "Log 1" here but
            // "Log #0" in Name.
            var rtn = string.Format("{0} Log {1}", DisplayProvider[typeof(TreeDetailVm)].ShortName(parentTreeDetail), logAssessment.LogNumber + 1);
            
            return rtn;
        }
    }
}
