/*
 * Spots a VRI variable-plot tree list with no tree flagged as the leading or second sample, and
 * names the largest qualifying tree as the likely missing sample. It also carries forward an
 * existing BR100.6 issue from the global results. That issue is kept unless it sits on the same
 * tree as the new suggestion. ValidateTreeList applies the guards and refreshes the calculator,
 * then collects both sample types into one result list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Domain.Validation;


namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class VriMissingLeadingTreeInIpc : LeadingSpeciesCalculatorInstanceRule
    {
        /// <summary>
        /// Supplies the tree details and the already-computed validation results searched by
        /// ExistingValidation.
        /// </summary>
        private readonly IGlobal _global;
	   
        public VriMissingLeadingTreeInIpc(IGlobal global, IDataGlobal dataGlobal, ISiteVisitChanged siteVisitChanged)
            : base (siteVisitChanged)
        {
            _global = global;
        }

        protected override RuleResult ValidateTreeList(ValidationData validation, ISelfTrackingCollection<TreeDetailVm> treeList)
        {
            if (_global.TreeDetails == null || _global.TreeDetails.Count == 0)
            {
                return null;
            }

            // Only the first tree's measurement type is inspected to decide whether the list is a
            // VRI sample tree plot.
            if (!treeList.Any() || treeList[0].PlotMeasurementType != PlotMeasurementType.VRISampleTreePlot)
            {
                return null;
            }

            // IsVariablePlot comes from the base rule; fixed plots are not checked.
            if (!IsVariablePlot)
            {
                return null;
            }

            // Must run before Calculator.LeadingSpp and SecondSpp are read below.
            UpdateValidatorLeadingSpeciesCalculator();

            var results = new List<RuleResult>();
	        ValidateVriTree(treeList.Any(td => td.IsLeadingSpeciesTree.IsTrue()), Calculator.LeadingSpp, treeList, "Leading", results);
	        ValidateVriTree(treeList.Any(td => td.IsSecondSpeciesTree.IsTrue()), Calculator.SecondSpp, treeList, "Second", results);

	        // Null when neither sample type produced anything; otherwise all collected results are
	        // returned together.
	        return results.Any() ? results : null;
        }

		/// <summary>
		/// Find the calculated tree and compare with the Current Validation issue to see if a different tree is missing a sample
		/// Current validation issue on same tree as calculated that will be added, is not returned
		/// </summary>
		private void ValidateVriTree(bool haveSampleTree, LeadingSpeciesVm calculated, ISelfTrackingCollection<TreeDetailVm> trees, string sampleType, List<RuleResult> results)
		{
            // Fetched first so the prior issue can be kept on every path below.
            var existing = ExistingValidation(trees, sampleType);

            // already verified or no suggestion
            if (haveSampleTree || calculated == null)
            {
                if (existing != null)
                {
                    results.Add(existing);
                }
                return;
            }            

            // A candidate must be on the VRI sample plot and match the calculated species. It must
            // also be live, have crown class D or C, a diameter, and a distance no greater than
            // 5.64. Candidates are ordered largest diameter first: with qualifying diameters 30
            // and 42, the 42 tree is suggested. Ties keep list order, and the result is null when
            // nothing qualifies.
            var suggested = trees
                .Where(tvm => tvm.PlotMeasurementType == PlotMeasurementType.VRISampleTreePlot &&
                                tvm.Species == calculated.Species && tvm.Diameter != null && tvm.IsLive &&
                                (tvm.CrownClass == "D" || tvm.CrownClass == "C") &&
                                    tvm.Distance != null && tvm.Distance <= 5.64)
                .OrderByDescending(o => o.Diameter.Value)
                .FirstOrDefault();

            if (suggested == null)
            {
                if (existing != null)
                {
                    results.Add(existing);
                }
            }
            else 
            {
                // Attached to the suggested tree, with no property names.
                results.Add(new RuleResult
                {
                    Instance = suggested,
                    Message = $"IPC may be missing {sampleType} sample tree (possibly #{suggested.Number}).",
                });

                if (existing != null && ((TreeDetailVm)existing.Instance).Id != suggested.Id)
                {
                    results.Add(existing);
                }
            }
		}

        /// <summary>
        /// Takes the first global result with id BR100.6 whose message contains the sample type
        /// text, such as "Leading", and maps its InstanceId back to a tree in this list. It returns
        /// a bare result holding only that tree, or null when there is no match.
        /// </summary>
        private RuleResult ExistingValidation(ISelfTrackingCollection<TreeDetailVm> treeList, string sampleType)
        {
            var validation = _global.ValidationResults.FirstOrDefault(v => v.ValidationId == "BR100.6" && v.Message.Contains(sampleType));
            if (validation != null)
            {
                var tree = treeList.FirstOrDefault(td => td.Id == validation.InstanceId);
                if (tree != null)
                {
                    return new RuleResult {Instance = tree};
                }
            }

            return null;
        }
    }
}
