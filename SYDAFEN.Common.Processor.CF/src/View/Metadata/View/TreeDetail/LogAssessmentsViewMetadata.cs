/*
 * Describes the net factor view for log assessments. The constructor sets its label, tooltip, save
 * and error messages and bound property. LogAssessmentsGrid builds grid metadata of at most five
 * rows with frozen columns for grade, length and percent sound.
 */
using System;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Data;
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
         Property = "LogAssessments";
      }

      /// <summary>
      /// A new GridMetadata is built on every read, so it reflects the current site visit and site
      /// purpose.
      /// </summary>
      public GridMetadata LogAssessmentsGrid
      {
         get
         {
            // col numbers the columns from left to right and only advances when a column is added.
            // Length therefore gets index 0 without a grade column and index 1 with one.
            var col = 0;
            // The grid is visible only for site purposes that HasTreeDetailGrades accepts.
            var g = new GridMetadata
               {
                  Label = "Net Factor",
                  MaxRows = 5,
                  Name = "Log Assessments",
                  Property = "LogAssessments",
                  Section = 24,
                  IsVisible =
                     EnumExtension.HasTreeDetailGrades(
                        ControlMetadata._DataGlobal.SitePurpose)
               };
            // The grade column is added only when a site visit is loaded and that visit requires
            // call grades. A null site visit simply leaves the column out.
            if (ControlMetadata._Global.SiteVisit != null)
            {
               if (ControlMetadata._Global.SiteVisit.CallGradesAreRequired)
               {
                  g.Columns.Add(new ColumnMetadata(Grade)
                     {
                        AutoSize = AutoSize.AllCells,
                        ColumnVisibility = ColumnVisibility.Frozen,
                        Index = col++,
                        Section = 5,
                        Width = 40
                     });
               }
            }
            g.Columns.Add(new ColumnMetadata(Length)
               {
                  AutoSize = AutoSize.AllCells,
                  ColumnVisibility = ColumnVisibility.Frozen,
                  Index = col++,
                  Section = 5,
                  Width = 45
               });
            // PercentSound takes col without incrementing it because it is the last column.
            g.Columns.Add(new ColumnMetadata(PercentSound)
               {
                  AutoSize = AutoSize.AllCells,
                  ColumnVisibility = ColumnVisibility.Frozen,
                  Index = col,
                  Section = 5,
                  Width = 55
               });
            return g;
         }
      }


   }
}
