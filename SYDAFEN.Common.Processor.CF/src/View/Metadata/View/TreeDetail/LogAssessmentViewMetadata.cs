/*
 * Describes how the log grade entry form is shown. The constructor sets the form-level label,
 * tooltip and save and error messages. Each property builds display metadata for one field of the
 * LogAssessmentMetadata held in ClassMetadata. The getters create a fresh ControlMetadata on every
 * read, so changes made to a returned object are not kept between reads.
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
            // Reads Label after it is assigned above, so the tooltip text is "Log Grade"; changing
            // Label later does not update this tooltip.
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving log grade...";
            ErrorMsg = "Unable to save the log grade.";
        }

        #region Controls

        /// <summary>
        ///     Gets the log grade control.
        /// </summary>
        /// <value>
        ///     The log grade control.
        /// </value>
        public ControlMetadata Grade
        {
            get
            {
                // Grade sets no MaxLen, so its limit is whatever ControlMetadata defaults to; only
                // Grade and PercentSound set HasTool.
                var controlMetadata = new ControlMetadata(ClassMetadata.Grade)
                {
                    HasTool = true,
                    Label = "Grd",
                    ToolTip = new TextToolTip("Enter the log grade.")
                };
                return controlMetadata;
            }
        }
        /// <summary>
        ///     Gets the log length control.
        /// </summary>
        /// <value>
        ///     The log length control.
        /// </value>
        public ControlMetadata Length
        {
            get
            {
                // A MaxLen of 2 allows at most two characters, so a length such as 16 fits but 100
                // does not.
                var controlMetadata = new ControlMetadata(ClassMetadata.Length)
                {
                    Label = "Len",
                    MaxLen = 2,
                    ToolTip = new TextToolTip("Enter the length of the log.")
                };
                return controlMetadata;
            }
        }

        /// <summary>
        ///     Gets the log number control.
        /// </summary>
        /// <value>
        ///     The log number control.
        /// </value>
        public ControlMetadata LogNumber
        {
            get
            {
                // Uses the same two-character cap as Length, so log numbers above 99 cannot be
                // typed.
                var controlMetadata = new ControlMetadata(ClassMetadata.LogNumber)
                {
                    Label = "L#",
                    MaxLen = 2,
                    ToolTip = new TextToolTip("Enter the log number.")
                };
                return controlMetadata;
            }
        }

        /// <summary>
        ///     Gets the percent sound control.
        /// </summary>
        /// <value>
        ///     The percent sound control.
        /// </value>
        public ControlMetadata PercentSound
        {
            get
            {
                // Three characters fit the full percentage 100; a two-character cap would stop at
                // 99.
                var controlMetadata =
                    new ControlMetadata(ClassMetadata.PercentSound)
                    {
                        Label = "%S",
                        MaxLen = 3,
                        ToolTip = new TextToolTip("Enter the percent sound."),
                        HasTool = true
                    };
                return controlMetadata;
            }
        }

           #endregion
    }
}
