/*
 * Labels a log assessment relative to its tree. Each method finds the owning TreeDetailVm in
 * Global.TreeDetails by TreeMeasurementId. It then asks the TreeDetailVm display for a label of
 * the same width and adds the log number.
 */
using System.Linq;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.TreeDetail
{
    public class LogAssessmentDisplay : Display<LogAssessment>
    {
        public LogAssessmentDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            var logAssessment = (LogAssessment) instance;

            // Single throws if no tree detail has that Id, or if more than one does. The same
            // lookup is repeated in each method.
            var td = Global.TreeDetails.Single(td => td.Id == logAssessment.TreeMeasurementId);

            return $"{DisplayProvider[typeof (TreeDetailVm)].FullName(td)}, {Name(instance)}";
        }

        public override string Name(ISelfTracking instance)
        {
            var logAssessment = (LogAssessment) instance;

            var td = Global.TreeDetails.Single(td => td.Id == logAssessment.TreeMeasurementId);

            return $"{DisplayProvider[typeof (TreeDetailVm)].Name(td)} Log #{logAssessment.LogNumber}";
        }

        public override string ShortName(ISelfTracking instance)
        {
            var logAssessment = (LogAssessment)instance;

            var td = Global.TreeDetails.Single(td => td.Id == logAssessment.TreeMeasurementId);

            // ShortName shows the log number one higher than Name does: LogNumber 0 appears as
            // 'Log #0' in Name but as 'Log 1' here.
            return $"{DisplayProvider[typeof (TreeDetailVm)].ShortName(td)} Log {logAssessment.LogNumber + 1}";
        }
    }
}
