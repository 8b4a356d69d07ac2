/*
 * Validation rules for tree detail records. Each rule takes a tree, a log assessment or a tree
 * list and returns null when there is nothing to report; otherwise it returns a message or result,
 * with plain strings and result lists used directly as RuleResult values. Two rules compare the
 * flagged leading and second species sample trees against the largest live D/C tree of the
 * calculated species within 5.64m in variable TM plots; they read trees and earlier validation
 * results from the shared global data. The other rules are per-tree field checks, limits read from
 * the lookup cache, and a QA comparison with the tree's previous site visit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Domain.ViewModel.Site;

using Injector = SYDAFEN.Common.Utility.DependencyInjection.Injector;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    /// <summary>
    /// if there are live D/C trees within 5.64m tree sample missing and Cloned LST not sample
    /// </summary>
    public class VriMissingLeadingTreeInIpc : LeadingSpeciesCalculatorInstanceRule
    {
        /// <summary>
        /// Shared global data: supplies the full TreeDetails list and the ValidationResults that
        /// ExistingValidation searches.
        /// </summary>
        private readonly Processor.Data.IGlobal _global;
        public VriMissingLeadingTreeInIpc(Processor.Data.IGlobal global, IDataGlobal dataGlobal, ISiteVisitChanged siteVisitChanged) : base(siteVisitChanged)
        {
            _global = global;
        }

        #region Overrides of ListRule

        /// <summary>
        /// checks if any trees can be LC or LST 
        /// </summary>
        /// <param name="validation"></param>
        /// <param name="treeList"></param>
        /// <returns></returns>
        protected override RuleResult ValidateTreeList(ValidationData validation, ISelfTrackingCollection<TreeDetailVm> treeList)
        {
            // With no trees loaded globally there is nothing to compare against, so the rule
            // reports nothing.
            if (_global.TreeDetails == null || _global.TreeDetails.Count == 0)
            {
                return null;
            }
            // The measurement type is read from the first tree only, so the whole list is checked
            // only when that tree is TM.
            if (treeList.Any() == false || treeList[0].PlotMeasurementType != PlotMeasurementType.TM) return null;
            if (!IsVariablePlot) return null;

            // The calculator must be refreshed before LeadingSpp and SecondSpp are read below, or
            // they could reflect an earlier tree state.
            UpdateValidatorLeadingSpeciesCalculator();
            var results = new List<RuleResult>();
            // The leading and second checks run one after the other, adding to the same results
            // list, so one call can report both ranks.
            ValidateVriTree(treeList.Any(td => td.IsLeadingSpeciesTree.IsTrue()), Calculator.LeadingSpp, treeList, "Leading", results);
            ValidateVriTree(treeList.Any(td => td.IsSecondSpeciesTree.IsTrue()), Calculator.SecondSpp, treeList, "Second", results);
            // An empty list becomes null, meaning no issue; otherwise the list is returned as the
            // single result.
            return results.Any() ? results : null;

        }
        /// <summary>
        /// Adds at most two results for one rank: a new "may be missing" result on the best
        /// candidate tree, and the tree already marked by an earlier BR100.6 result.
        /// </summary>
        private void ValidateVriTree(bool haveSampleTree, LeadingSpeciesVm calculated, ISelfTrackingCollection<TreeDetailVm> trees, string sampleType, List<RuleResult> results)
        {
            // Looked up first so the earlier marked tree keeps its result on every path below.
            var exisitingValidation = ExistingValidation(trees, sampleType);
            // If a tree is already flagged for this rank, or the calculator gives no species for
            // it, no new message is raised.
            if (haveSampleTree || calculated == null)
            {
                if (exisitingValidation != null)
                {
                    results.Add(exisitingValidation);
                }
                return;
            }
            // A candidate must be TM, of the calculated species, live, crown class D or C, with a
            // diameter and a distance no more than 5.64m. For example, trees of that species with
            // diameters 30 and 42 at 4m and 50 at 6m give the 42 tree.
            var largestTree = trees.Where(tvm => tvm.PlotMeasurementType == PlotMeasurementType.TM
                                         && tvm.Species == calculated.Species
                                         && tvm.Diameter != null
                                         && tvm.IsLive
                                         && (tvm.CrownClass == "D" ||
                                             tvm.CrownClass == "C") && tvm.Distance != null && tvm.Distance <= 5.64f)
                           .OrderByDescending(o => o.Diameter.Value)
                           .FirstOrDefault();
            if (largestTree == null)
            {
                if (exisitingValidation != null)
                {
                    results.Add(exisitingValidation);
                }

            } else { 
                results.Add(new RuleResult { Instance = largestTree, Message = $"IPC may be missing {sampleType} sample tree (possibly #{largestTree.Number})." });
                // Re-adding the earlier result is skipped when it points at the same tree as the
                // new one, so the tree is not listed twice.
                if (exisitingValidation != null && ((TreeDetailVm)exisitingValidation.Instance)?.Id != largestTree.Id)
                {
                    results.Add(exisitingValidation);
                }

            }
        }
        /// <summary>
        /// Finds the first global BR100.6 result whose message contains sampleType ("Leading" or
        /// "Second") and maps its InstanceId back to a tree in this list. The result carries only
        /// the instance and no message; it is null when the result or the tree is not found.
        /// </summary>
        private RuleResult ExistingValidation(ISelfTrackingCollection<TreeDetailVm> treeList, string sampleType)
        {
            var existing = _global.ValidationResults.FirstOrDefault(v => v.ValidationId == "BR100.6" && v.Message.Contains(sampleType));

            if (existing != null)
            {
                var tvm = treeList.FirstOrDefault(td => td.Id == existing.InstanceId);
                if (tvm != null)
                {
                    return new RuleResult { Instance = tvm };
                }
            }
            return null;
        }
        #endregion
    }

    /// <summary>
    /// is clone of Leading Species Tree, then make sure there is nothing larger
    /// </summary>
    public class VriCorrectLeadingTreeInIpc : LeadingSpeciesCalculatorInstanceRule
    {
        /// <summary>
        /// Shared global data; its TreeDetails list, not the validated list, is searched for the
        /// largest tree.
        /// </summary>
        private readonly Processor.Data.IGlobal _global;
        public VriCorrectLeadingTreeInIpc(Processor.Data.IGlobal global, ISiteVisitChanged siteVisitChanged) : base(siteVisitChanged)
        {
            _global = global;
        }

        #region Overrides of ListRule

        /// <summary>
        /// The list form reports nothing; this rule works only per tree through Validate.
        /// </summary>
        protected override RuleResult ValidateTreeList(ValidationData validation, ISelfTrackingCollection<TreeDetailVm> treeList)
        {
            return null;
        }
        #endregion

        #region Overrides of InstanceRule

        /// <summary>
        /// checks that our LS tree is the correct one
        /// </summary>
        /// <param name="validation"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            if (!IsVariablePlot) return null;
            if (_global.TreeDetails == null || _global.TreeDetails.Count == 0)
            {
                return null;
            }
            var tree = (TreeDetailVm) instance;
            if (tree.PlotMeasurementType != PlotMeasurementType.TM) return null;
            string msg = null;
            // Only trees with IsALeadingSpeciesTree or IsASecondSpeciesTree are checked. Among
            // them, IsLeadingSpeciesTree being true selects the leading check, and any other tree
            // gets the second check.
            if (tree.IsALeadingSpeciesTree || tree.IsASecondSpeciesTree)
            {
                UpdateValidatorLeadingSpeciesCalculator();

                if (tree.IsLeadingSpeciesTree.IsTrue())
                {
                    msg = ValidateVriTree(tree, Calculator.LeadingSpp, "L", "Leading", "IsLeadingSpeciesTree");
                }
                else
                {
                    msg = ValidateVriTree(tree, Calculator.SecondSpp, "S", "Second", "IsSecondSpeciesTree");
                }
            }
            return msg;
        }
        private string ValidateVriTree(TreeDetailVm td, LeadingSpeciesVm calculated, string sampleCode, string sampleType, string property)
        {
            // A flagged tree of another species than the calculated one is not judged here.
            if (calculated == null || td.Species != calculated.Species)
            {
                return null;
            }
            // Uses the same candidate filter as VriMissingLeadingTreeInIpc. OrderByDescending
            // keeps the original order for ties, so when two trees share the largest diameter, the
            // first in TreeDetails wins. A flagged tree listed after it would get the message.
            var largestTree = _global.TreeDetails.Where(tvm => tvm.PlotMeasurementType == PlotMeasurementType.TM 
                                                && tvm.Species == calculated.Species
                                                && tvm.Diameter != null 
                                                && tvm.IsLive 
                                                && (tvm.CrownClass == "D" || tvm.CrownClass == "C") 
                                                && tvm.Distance != null 
                                                && tvm.Distance <= 5.64f)
                                          .OrderByDescending(o => o.Diameter.Value)
                                          .FirstOrDefault();
            if (largestTree == null)
            {
                return null;
            }
            // The flagged tree is itself the largest candidate, which is the required case.
            if (largestTree.Id == td.Id)
            {
                return null;
            }
            return $"There is a larger Live, D/C {sampleType} tree within 5.64m (possibly #{largestTree.Number}).";
        }
        #endregion
    }

    /// <summary>
    /// Species codes are checked by the base rule against the "TreeSpecies" code list.
    /// </summary>
    public class SpeciesCodeValid : BufferedCodeValid
    {
        public SpeciesCodeValid() : base("TreeSpecies")
        {
        }
    }

    /// <summary>
    /// Check the diameter is not null if Ground Call is Measured
    /// </summary>
    public class TreeDiameterRequiredGc : InstanceRule
    {
        #region Overrides of Rule

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeloc = (TreeDetailVm)instance;
            // Only numbered trees are checked, and only when their plot measurement's ground call
            // is "M".
            return treeloc.Number.HasValue && treeloc.Diameter == null && DomainProcessor.PlotMeasurement(treeloc.PlotMeasurementId).GroundCallMeasure == "M"
                   ? ("Tree Diameter is missing.")
                   : null;
        }
        #endregion
    }

    /// <summary>
    /// Stance must be L S, L F, D S or D F
    /// </summary>
    public class TreeExtantStanceValid : InstanceRule
    {
        #region Overrides of Rule
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var td = instance as TreeDetailVm;
            // The stance is checked only when the anomaly is null, empty or a substring of "PFZ",
            // for example "P", "F", "Z" or "FZ". Any other anomaly skips the check.
            if (td.MeasurementAnomaly == null || td.MeasurementAnomaly == string.Empty ||  "PFZ".Contains(td.MeasurementAnomaly))
            {
                // Validity is an exact match against the comma-separated list of allowed
                // stances.
                return (td.TreeExtantStance == null || td.TreeExtantStance.Trim().IsNullOrEmpty()) ? "Extant Stance is missing." : ("L S,L F,D S,D F".Split(',').Contains(td.TreeExtantStance) ? null : "Extant Stance is invalid.");
            } else {
                return null;
            }
        }
        #endregion
    }

    /// <summary>enhanced tree requires at least 1 damage agent
    /// </summary>
    public class TreeNeedsDamageAgents : InstanceRule
    {
        #region Overrides of Rule
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var tree = (TreeDetailVm) instance;
            // Trees with anomaly "Z" are exempt from the damage agent requirement.
            if (tree.MeasurementAnomaly == "Z")
            {
                return null;
            }
            if (tree.IsEnhancedTree())
            {
                // An empty collection, or one whose first entry is a placeholder, counts as having
                // no damage agents. Properties points the result at the first damage agent field.
                if (!tree.TreeDamages.Any() || ((SelfTracking)tree.TreeDamages[0]).IsPlaceHolder)
                {
                    var rr = new RuleResult();
                    rr.Message = "missing Damage Agents.";
                    rr.Instance = tree;
                    rr.Properties = new string[] { "DamageAgent0" };
                    return rr;
                }
            }
            return null;
        }
        #endregion
    }
    /// <summary>enhanced tree requires at least 1 log assessment
    /// </summary>
    public class TreeNeedsLogAssessment : InstanceRule
    {
        #region Overrides of Rule
        public   override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var tree = (TreeDetailVm)instance;
            // As with damage agents, anomaly "Z" exempts the tree.
            if (tree.MeasurementAnomaly == "Z")
            {
                return null;
            }
            if (tree.IsEnhancedTree())
            {
                // An empty list or a placeholder first entry counts as missing, and the result
                // points at the first grade field.
                if (!tree.LogAssessments.Any() || ((SelfTracking)tree.LogAssessments[0]).IsPlaceHolder)
                {
                    var rr = new RuleResult();
                    rr.Message = "missing Log Assessments.";
                    rr.Instance = tree;
                    rr.Properties = new string[] { "LogAssessmentGrade0" };
                    return rr;
                }
            }
            return null;
        }
        #endregion
    }

    /// <summary>
    /// standing/fallen part of the extant stance must match the tree's earlier visit
    /// </summary>
    public class QaStandFallListRule : ListRule
    {
        /// <summary>
        /// Supplies the current site visit id and the id of the previous visit in sequence.
        /// </summary>
        private readonly Processor.Data.IGlobal _global;
        public QaStandFallListRule(Processor.Data.IGlobal global)
        {
            _global = global;
        }
        public override RuleResult Validate(ValidationData data, IEnumerable<ISelfTracking> enumerable, ISelfTracking instance)
        {
            string msg = null;
            var tree = (TreeDetailVm) instance;
            // Only trees of the current site visit with a non-blank stance are compared.
            if (_global.SiteVisitId == tree.SiteVisitId && !string.IsNullOrEmpty(tree.TreeExtantStance?.Trim())) {
                // compare with last SA Tree
                var precursor = enumerable.Cast<TreeDetailVm>().LastOrDefault(
                    t => t.TreeId == tree.TreeId &&
                         t.SiteVisitId == _global.GetSiteVisitId(SiteVisitSequence.Previous));
                 // When no earlier record of the same TreeId exists in the previous visit, or its
                 // stance is empty, msg stays null.
                 if (null != precursor && !string.IsNullOrEmpty(precursor.TreeExtantStance))
                 {
                    // Substring(2) drops the first two characters, leaving the standing/fallen
                    // letter. For example, "L S" against "D S" compares "S" with "S" and passes,
                    // while "L F" against "L S" fails. Stances shorter than two characters are not
                    // compared.
                    msg = tree.TreeExtantStance.Length < 2 || precursor.TreeExtantStance.Length < 2 || tree.TreeExtantStance.Substring(2).Equals(precursor.TreeExtantStance.Substring(2)) ? null : "0.5 Standing/Fallen incorrectly identified";
                 }
            }
            // A result object is returned even when msg is null; the 0.5 QA score is set only when
            // there is a message.
            return new RuleResult() { Message = msg, QualityAssuranceScore = string.IsNullOrEmpty(msg) ? null : (float?)0.5 };
        }
    }

    public class CrownClassForLiveTree : InstanceRule
    {

        #region Overrides of Rule
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var tree = (TreeDetailVm)instance;
            // Live standing trees need a crown class unless the anomaly is "P".
            return tree.MeasurementAnomaly != "P" && tree.IsLive && tree.IsStanding && string.IsNullOrEmpty(tree.CrownClass) ? "Crown Class required for live tree." : null;
        }
        #endregion
    }
    public class DiameterRequiresSource : InstanceRule
    {

        #region Overrides of Rule
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            TreeDetailVm v = (TreeDetailVm)instance;
            string message = string.Empty;
            // The check runs only when the validation names properties. Otherwise the result is
            // string.Empty, not null.
            if (validation.Properties != null && validation.Properties.Count > 0)
            {
                // The source passes when it is a substring of "ME", such as "M" or "E".
                message = (v.Diameter != null && (v.DiameterSource == null || !"ME".Contains(v.DiameterSource))) ? "DBH requires Source M/E." : null;
            }
            return message;
        }
        #endregion
    }
    public class HeightRequiresSource : InstanceRule
    {
        #region Overrides of Rule
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            TreeDetailVm v = (TreeDetailVm)instance;
            string message = string.Empty;
            if (validation.Properties != null && validation.Properties.Count > 0)
            {
                // Same pattern as DiameterRequiresSource, applied to TotalHeight and HeightSource.
                message = (v.TotalHeight != null && (v.HeightSource == null || !"ME".Contains(v.HeightSource))) ? "Length requires Source M/E." : null;
            }
            return message;
        }
        #endregion
    }
    public class HeightToCrownVsHeight : InstanceRule
    {
        #region Overrides of Rule
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var td = (TreeDetailVm)instance;
            // Only live trees with both heights are checked, and the crown height is compared with
            // TotalHeight after RoundUp.
            return (td.IsLive && td.HeightToLiveCrown != null && td.TotalHeight != null && td.HeightToLiveCrown.Value > td.TotalHeight.RoundUp()) ? "Height to Live Crown exceeds Tree Length." : null;
        }
        #endregion
    }

    /// <summary>
    /// Log grade must be one of the valid list
    /// </summary>
    public class LogGradeValid : PropertyRule
    {
        /// <summary>
        /// Cache of every LogGrade lookup value joined into one string, built on first use and kept
        /// for this rule instance.
        /// </summary>
        private string _grades;
        private string Grades
        {
            get { return _grades ?? (_grades = string.Join("", Injector.Resolve<SYDAFEN.Common.Domain.LookUp.ILookupCache>().Values("LogGrade").ToArray())); }
        }

        #region Overrides of PropertyRule

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            var v = (LogAssessment)instance;
            // A null grade or "N" is accepted without a lookup.
            if (v.Grade == null || v.Grade == "N") return null;
            // Contains is a substring search of the joined values. For example, lookup values "A"
            // and "B" give "AB", in which "B" is found.
            return Grades.Contains(v.Grade) ? null : $"\"{v.Grade}\" is not a valid Log Grade.";
        }
        #endregion
    }

    /// <summary>
    /// The base class returns null for Diameter and Species and empty for Property, so a subclass
    /// supplies these from _instance.
    /// </summary>
    public class MaxDiameter : InstanceRule
    {
        private readonly bool _canBeNull;
        private readonly SYDAFEN.Common.Domain.LookUp.ILookupCache _lookupCache;
        /// <summary>
        /// Set at the start of Validate, before the overridable properties are read, so that they
        /// can read the current instance.
        /// </summary>
        protected object _instance;

        protected virtual float? Diameter
        {
            get { return null; }
        }

        protected virtual string Property
        {
            get { return string.Empty; }
        }

        protected virtual string Species
        {
            get { return null; }
        }

        #region Construction

        public MaxDiameter(SYDAFEN.Common.Domain.LookUp.ILookupCache lookupCache, bool canBeNull)
        {
            _lookupCache = lookupCache;
            _canBeNull = canBeNull;
        }

        #endregion

        #region Overrides of Rule

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            string msg = null;
            _instance = instance;
            // A missing diameter is an error only when the rule was built with canBeNull false. A
            // species limit is checked only when both Diameter and Species are present and the
            // lookup has limits for that species.
            if (Diameter != null)
            {
                if (Species != null)
                {
                    var dims = _lookupCache.DimensionLimitForSpp(Species);
                    if (dims != null)
                    {
                        // For example, with MaxDbh 120 a diameter of 130 gives "DBH > max 120cm
                        // for" followed by the species.
                        if (Diameter > (float?)dims.MaxDbh) msg = $"DBH > max {dims.MaxDbh}cm for {Species}.";
                    }
                }
            }
            else if (!_canBeNull)
            {
                msg ="DBH must be entered.";
            }
            // A non-empty Property is put in front of the message, so a subclass can name the
            // field that failed.
            return msg == null || Property.IsNullOrEmpty() ? msg : (Property + msg);
        }
        #endregion
    }

    public class MaxHeight : InstanceRule
    {
        private readonly SYDAFEN.Common.Domain.LookUp.ILookupCache _lookupCache;
        #region Construction

        public MaxHeight(SYDAFEN.Common.Domain.LookUp.ILookupCache lookupCache)
        {
            _lookupCache = lookupCache;
        }

        #endregion

        #region Overrides of Rule

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            string msg = null;
            var tree = (TreeDetailVm) instance;
            // Height limits are checked only when both height and species are present and the
            // lookup returns limits for that species; otherwise there is no message.
            if ( tree.TotalHeight != null && tree.Species != null)
            {
                var dims = _lookupCache.DimensionLimitForSpp(tree.Species);
                if (dims != null)
                {
                    if (tree.TotalHeight > (float?)dims.MaxHt) msg = $"Height exceeds max {dims.MaxHt}m for {tree.Species}.";
                }
            }
            return msg;
        }
        #endregion
    }

    public class MeasureCodeRequired : InstanceRule
    {

        #region Overrides of Rule
        /// <summary>
        /// requires the age measure code for site trees
        /// </summary>
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var tree = (TreeDetailVm) instance;
            return (tree.IsSiteTree && string.IsNullOrEmpty(tree.AgeMeasure)) ? "Measure Code is missing." : null;
        }
        #endregion
    }
}
