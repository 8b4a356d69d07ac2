/*
 * Defines the controls for grading a single log, each built from the matching field of
 * ClassMetadata and then given its own short label and tooltip, and for some a length limit. The
 * constructor fills the view title and the save and error messages. LogAssessmentsViewMetadata
 * reuses these controls as grid columns.
 */
using SYDAFEN.Common.Domain.Metadata.TreeDetail;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail
{
    public class LogAssessmentViewMetadata : ClassViewMetadata<LogAssessmentMetadata>
    {
        public LogAssessmentViewMetadata()
        {
            Label = "Log Grade";
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving log grade...";
            ErrorMsg = "Unable to save the log grade.";
        }

        public ControlMetadata Grade => new ControlMetadata(ClassMetadata.Grade)
        {
            HasTool = true,
            Label = "Grd",
            ToolTip = new TextToolTip("Enter the log grade.")
        };

        /// <summary>
        /// The label text contains a CRLF pair, splitting it into "Log" and "Len".
        /// </summary>
        public ControlMetadata Length => new ControlMetadata(ClassMetadata.Length)
        {
            Label = "Log\r\nLen",
            MaxLen = 2,
            ToolTip = new TextToolTip("Enter the length of the log.")
        };

        public ControlMetadata LogNumber => new ControlMetadata(ClassMetadata.LogNumber)
        {
            Label = "L#",
            MaxLen = 2,
            ToolTip = new TextToolTip("Enter the log number.")
        };

        public ControlMetadata PercentSound => new ControlMetadata(ClassMetadata.PercentSound)
        {
            Label = "%S",
            MaxLen = 3,
            ToolTip = new TextToolTip("Enter the percent sound."),
            HasTool = true
        };
    }
}
