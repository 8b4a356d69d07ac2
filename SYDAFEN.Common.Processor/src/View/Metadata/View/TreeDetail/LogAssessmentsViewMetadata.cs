/*
 * Builds the net-factor grid for log assessments on top of the single-log controls it inherits,
 * retitling the view and binding it to the LogAssessments property. Each read of
 * LogAssessmentsGrid creates a new grid whose visibility and Grade column depend on the site state
 * at the time of that read.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.TreeDetail;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail
{
    public class LogAssessmentsViewMetadata : LogAssessmentViewMetadata
    {
        public LogAssessmentsViewMetadata()
        {
            Label = "Net Factor";
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Net Factor...";
            ErrorMsg = "Unable to save net factor.";
            // nameof ties the string to the ITallyTreeMonitor member, so renaming that member
            // updates it too.
            Property = nameof(ITallyTreeMonitor.LogAssessments);
        }

        public GridMetadata LogAssessmentsGrid
        {
            get
            {
                // Column indexes are handed out in order, so they stay contiguous whether or not
                // the Grade column is added.
                var index = 0;
                var gridMetadata = new GridMetadata
                {
                    Label = "Net Factor",
                    MaxRows = 5,
                    Name = "Log Assessments",
                    Property = nameof(ITallyTreeMonitor.LogAssessments),
                    Section = 24,
                    IsVisible = _DataGlobal.SitePurpose.HasTreeDetailGrades()
                };
                // The Grade column is added only when a site visit exists and requires call
                // grades; the null check comes first, so a missing visit just skips it. With it,
                // Grade, Length and PercentSound get indexes 0, 1 and 2; without it, Length and
                // PercentSound get 0 and 1.
                if (_Global.SiteVisit != null && _Global.SiteVisit.CallGradesAreRequired)
                    gridMetadata.Columns.Add(new ColumnMetadata(Grade)
                    {
                        AutoSize = AutoSize.AllCells,
                        ColumnVisibility = ColumnVisibility.Frozen,
                        Index = index++,
                        Section = 5,
                        Width = 40
                    });
                gridMetadata.Columns.Add(new ColumnMetadata(Length)
                {
                    AutoSize = AutoSize.AllCells,
                    ColumnVisibility = ColumnVisibility.Frozen,
                    Index = index++,
                    Section = 5,
                    Width = 45
                });
                // The last column uses index without incrementing, since no column follows.
                gridMetadata.Columns.Add(new ColumnMetadata(PercentSound)
                {
                    AutoSize = AutoSize.AllCells,
                    ColumnVisibility = ColumnVisibility.Frozen,
                    Index = index,
                    Section = 5,
                    Width = 55
                });
                return gridMetadata;
            }
        }
    }
}
