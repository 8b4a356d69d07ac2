/*
 * Checks that a tree flagged as a leading, second or other sample tree agrees with the leading
 * species calculator supplied by the base rule. On VRI site purposes it asks the calculator
 * whether the tree can be a valid sample and suggests the calculated species. Otherwise it looks
 * the tree up in the LeadingSpecies list by sample code and quadrant and suggests the expected
 * tree numbers. The calculator is refreshed before any of its data is read, and the list-level
 * hook forwards straight to Validate.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Metadata.TreeDetail;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class SampleTreeTypeVsLscCalculator : LeadingSpeciesCalculatorInstanceRule
	{
	    /// <summary>
	    /// Supplies the flag property names attached to each result, so the issue points at the
	    /// specific sample flag.
	    /// </summary>
	    private readonly TreeDetailVmMetadata _metadata;
        private readonly IDataGlobal _dataGlobal;

        public SampleTreeTypeVsLscCalculator(IDataGlobal dg, ISiteVisitChanged visitChanged) : base(visitChanged)
        {
            _dataGlobal = dg;
            _metadata = new TreeDetailVmMetadata();
        }

        protected override RuleResult ValidateTreeList(ValidationData validation, ISelfTrackingCollection<TreeDetailVm> treeList)
	    {
	        return Validate(validation, treeList);
	    }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            // The instance must be a TreeDetailVm; the cast throws for anything else.
            var td = (TreeDetailVm)instance;
            RuleResult result = null;

            // Trees with none of the three sample markers skip every check, and result stays null.
            if (td.IsALeadingSpeciesTree || td.IsASecondSpeciesTree || td.IsAOtherTree)
            {
                // Must run before Calculator or LeadingSpecies is read, so suggestions reflect the
                // current tree data.
                UpdateValidatorLeadingSpeciesCalculator();

                if (_dataGlobal.SitePurpose.IsVri())
                {
                    // Else-if chain, so only the first true flag is checked, in the order leading,
                    // second, other.
                    if (td.IsLeadingSpeciesTree.IsTrue())
                    { 
                        result = ValidateVriTree(td, "L", "Leading", _metadata.IsLeadingSpeciesTree.Property);
                    }
                    else if (td.IsSecondSpeciesTree.IsTrue())
                    {
                        result = ValidateVriTree(td, "S", "Second", _metadata.IsSecondSpeciesTree.Property);
                    }
                    else if (td.IsOtherTree.IsTrue())
                    {                    
                        result = ValidateVriTree(td, "O", "Other", _metadata.IsOtherTree.Property);
                    }
                }
                else 
                {
                    // Independent ifs, so when several flags are true each later check replaces
                    // the earlier result. For example, a tree flagged Leading and Other returns
                    // only the Other outcome, even when that is null.
                    if (td.IsLeadingSpeciesTree.IsTrue())
                    {
                        result = ValidateTree(td, "L", "Leading", _metadata.IsLeadingSpeciesTree.Property);
                    }
                    if (td.IsSecondSpeciesTree.IsTrue())
                    {
                        result = ValidateTree(td, "S", "Second", _metadata.IsSecondSpeciesTree.Property);
                    }
                    if (td.IsOtherTree.IsTrue())
                    {
                        result = ValidateTree(td, "O", "Other", _metadata.IsOtherTree.Property);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Matches LeadingSpecies entries on both the leading code and the tree's quadrant. It
        /// first reports when none exist, then reports when the tree's number is not among them.
        /// </summary>
        private RuleResult ValidateTree (TreeDetailVm td, string sampleCode, string sampleType, string property)
        {
            var matching = LeadingSpecies.Where(ls => ls.LeadingCode == sampleCode && ls.QuadrantLabel == td.Quadrant);
            if (!matching.Any())
            {
                return new RuleResult
                {
                    Instance = td,
                    Message = $"Incorrectly marked {sampleType} sample (no {sampleType} tree in quadrant).",
                    Properties = new[] { property }
                };
            }

            // The comparison is textual: the tree number is turned into a string and compared with
            // TreeNumber.
            if (!matching.Any(x => x.TreeNumber == td.Number.ToString()))
            {
                // Lists every match as number and species. For example, entries 3/X and 7/Y give
                // "#3 X,#7 Y".
                var suggestions = string.Join(",", matching.Select(p => $"#{p.TreeNumber} {p.Species}").ToArray());
                return new RuleResult
                {
                    Instance = td,
                    Message = $"Is not the suggested {sampleType} tree ({suggestions}).",
                    Properties = new[] { property }
                };
            }

            return null;
        }

        /// <summary>
        /// Uses only the calculator's verdict; the suggested species is picked from the tree's own
        /// flags, and "n/a" is used when the calculator has none.
        /// </summary>
        private RuleResult ValidateVriTree(TreeDetailVm td, string sampleCode, string sampleType, string property)
        {
            if (!Calculator.CanBeValidSampleTree(td))
            {
                // Tests the flags in the same order as the caller's else-if chain, so the
                // suggested species matches the sampleType in the message.
                var suggestion = td.IsLeadingSpeciesTree.IsTrue()
                    ? (Calculator.LeadingSpp == null ? "n/a" : Calculator.LeadingSpp.Species)
                    : td.IsSecondSpeciesTree.IsTrue()
                        ? (Calculator.SecondSpp == null ? "n/a" : Calculator.SecondSpp.Species)
                        : (Calculator.ValidOtherSpecies.IsNullOrEmpty() ? "n/a" : Calculator.ValidOtherSpecies);

                return new RuleResult
                {
                    Instance = td,
                    Message = $"Is not the suggested {sampleType} species ({suggestion}).",
                    Properties = new[] { property }
                };
            }

            return null;
        }
	}
}
