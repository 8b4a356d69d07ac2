/*
 * Builds the control mapping from the tree details list grid to the Tree Details view. Which
 * fields are mapped depends on the site. PSP sites add the site sector number. Other sites that
 * are not ground call add log assessment columns and the measurement anomaly. Every site that is
 * not ground call also gets loss indicator and damage columns. Sub-grid targets are given by
 * column index, so the indexes chosen here must match the column order of the Tree Details grids.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.TreeDetail;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.UI.View.Mappings
{
    public class TreeDetailsListToTreeDetailsViewMapping : ViewMapping
    {
        /// <summary>
        /// Gives access to the current site visit, read only to learn whether call grades are
        /// required.
        /// </summary>
        private readonly IGlobal _global;

        public TreeDetailsListToTreeDetailsViewMapping(IGlobal global)
        {
            _global = global;

        }

        public override ViewMappingKey Key => new ViewMappingKey("Tree Details List", "Tree Details");

        /// <summary>
        /// Each entry keys a source ControlInfo on the list grid to a target ControlInfo on the
        /// details view. Sub-grid sources use the specialised ControlInfo subclasses with a
        /// property prefix instead of field metadata.
        /// </summary>
        protected override ControlInfoDictionary LoadControlMapping()
        {
            var controlMapping = new ControlInfoDictionary();
            var listMetadata = new TreeDetailsListViewMetadata();
            var detailsMetadata = new TreeDetailsViewMetadata();
            var logAssessmentsList = detailsMetadata.LogAssessments;
            var treeDetailList = listMetadata.TreeDetailsListGrid;
            var treeLossIndicatorsList = detailsMetadata.TreeLossIndicators;
            var damagesList = detailsMetadata.TreeDamages;
            var damageMetadata = new TreeDamageMetadata();

            // Number and tagging sector are mapped for every kind of site.
            controlMapping.Add(new ControlInfo(treeDetailList, detailsMetadata.Number), new ControlInfo(detailsMetadata.Number));
            controlMapping.Add(new ControlInfo(treeDetailList, detailsMetadata.TaggingSectorNumber), new ControlInfo(detailsMetadata.TaggingSectorNumber));

            // A PSP site takes only the first branch, so it never gets log assessment or
            // measurement anomaly mappings. A ground call site gets neither branch.
            if (IsPsp)
            {
                controlMapping.Add(new ControlInfo(treeDetailList, detailsMetadata.SiteSectorNumber), new ControlInfo(detailsMetadata.SiteSectorNumber));
            }
            else if (!IsGroundCall)
            {

                // Read once so that all three column indexes below agree. With grades required,
                // grade is column 0, length 1 and percent sound 2. Without them grade is not
                // mapped, and length and percent sound move to 0 and 1.
                var required = _global.SiteVisit.CallGradesAreRequired;
                if (required)
                {
                    controlMapping.Add(new LogAssessmentsListControlInfo(treeDetailList, "LogAssessmentGrade"),
                        new ControlInfo(logAssessmentsList, 0));
                }

                controlMapping.Add(new LogAssessmentsListControlInfo(treeDetailList, "LogAssessmentLength"),
                    new ControlInfo(logAssessmentsList, required ? 1 : 0));

                controlMapping.Add(new LogAssessmentsListControlInfo(treeDetailList, "LogAssessmentPercentSound"),
                    new ControlInfo(logAssessmentsList, required ? 2 : 1));
                controlMapping.Add(new ControlInfo(treeDetailList, detailsMetadata.MeasurementAnomaly),
                    new ControlInfo(detailsMetadata.MeasurementAnomaly));
            }

            // Ground call sites skip the loss indicator and damage mappings entirely.
            if (!IsGroundCall)
            {
                controlMapping.Add(new TreeLossIndicatorVmsListControlInfo(treeDetailList, "TreeLossIndicatorCode"), new ControlInfo(treeLossIndicatorsList, 0));
                // i is the next loss indicator column after the code column at 0.
                var i = 1;
                // Here the site purpose comes from the injected data global, not from IsPsp. It
                // decides whether column 1 holds a location or a from value.
                if (Injector.Resolve<IDataGlobal>().SitePurpose.IsPsp())
                {
                    controlMapping.Add(new TreeLossIndicatorVmsListControlInfo(treeDetailList, "TreeLossIndicatorLocation"), new ControlInfo(treeLossIndicatorsList, i++));
                }
                else
                {
                    controlMapping.Add(new TreeLossIndicatorVmsListControlInfo(treeDetailList, "TreeLossIndicatorFrom"), new ControlInfo(treeLossIndicatorsList, i++));
                }

                // To and frequency are mapped only when the grid has more than two columns. With
                // four columns the order is code 0, location or from 1, to 2, frequency 3. With
                // two columns only code and column 1 are mapped.
                if (treeLossIndicatorsList.Columns.Count > 2)
                {
                    controlMapping.Add(new TreeLossIndicatorVmsListControlInfo(treeDetailList, "TreeLossIndicatorTo"), new ControlInfo(treeLossIndicatorsList, i++));
                    controlMapping.Add(new TreeLossIndicatorVmsListControlInfo(treeDetailList, "TreeLossIndicatorFrequency"), new ControlInfo(treeLossIndicatorsList, i));
                }

                // Damage agent and severity rating take damage grid columns 0 and 1, named by the
                // damage metadata properties.
                controlMapping.Add(new TreeDamagesListControlInfo(treeDetailList, damageMetadata.DamageAgent.Property), new ControlInfo(damagesList, 0));
                controlMapping.Add(new TreeDamagesListControlInfo(treeDetailList, damageMetadata.SeverityRatingValue.Property), new ControlInfo(damagesList, 1));
            }

            // These tree fields are mapped for every kind of site, after any conditional entries.
            controlMapping.Add(new ControlInfo(treeDetailList, detailsMetadata.Species), new ControlInfo(detailsMetadata.Species));
            controlMapping.Add(new ControlInfo(treeDetailList, detailsMetadata.TreeExtantStance), new ControlInfo(detailsMetadata.TreeExtantStance));
            controlMapping.Add(new ControlInfo(treeDetailList, detailsMetadata.Diameter), new ControlInfo(detailsMetadata.Diameter));
            controlMapping.Add(new ControlInfo(treeDetailList, detailsMetadata.DiameterSource), new ControlInfo(detailsMetadata.DiameterSource));
            controlMapping.Add(new ControlInfo(treeDetailList, detailsMetadata.TotalHeight), new ControlInfo(detailsMetadata.TotalHeight));
            controlMapping.Add(new ControlInfo(treeDetailList, detailsMetadata.HeightSource), new ControlInfo(detailsMetadata.HeightSource));
            controlMapping.Add(new ControlInfo(treeDetailList, detailsMetadata.CrownClass), new ControlInfo(detailsMetadata.CrownClass));
            controlMapping.Add(new ControlInfo(treeDetailList, detailsMetadata.HeightToLiveCrown), new ControlInfo(detailsMetadata.HeightToLiveCrown));
            controlMapping.Add(new ControlInfo(treeDetailList, detailsMetadata.IsBrokenTop), new ControlInfo(detailsMetadata.IsBrokenTop));
            controlMapping.Add(new ControlInfo(treeDetailList, detailsMetadata.Azimuth), new ControlInfo(detailsMetadata.Azimuth));
            controlMapping.Add(new ControlInfo(treeDetailList, detailsMetadata.Distance), new ControlInfo(detailsMetadata.Distance));
            // Residual and walkthrough codes map control to control, without going through the
            // list grid.
            controlMapping.Add(new ControlInfo(listMetadata.ResidualCode), new ControlInfo(detailsMetadata.ResidualCode));
            controlMapping.Add(new ControlInfo(listMetadata.WalkthroughCode), new ControlInfo(detailsMetadata.WalkthroughCode));

            return controlMapping;
        }
    }
}
