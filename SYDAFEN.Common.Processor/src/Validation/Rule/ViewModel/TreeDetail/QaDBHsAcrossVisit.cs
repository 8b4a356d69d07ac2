/*
 * Scores a whole site visit's diameters against the previous visit. The total absolute diameter
 * difference for trees measured in both visits is divided by the sum of their current diameters. A
 * ratio of 2% or more gives a 9.9 quality-assurance score.
 */
using System;
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

// Quality Assurance
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class QaDBHsAcrossVisit : InstanceRule
    {
        private readonly IGlobal _global;

        public QaDBHsAcrossVisit(IGlobal global)
        {
            _global = global;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var dbhErrorSum = 0d;
            var dbhSum = 0d;


            // The instance passed in is the whole tree-detail collection, so both visits are read
            // from the same set.
            var treeDetailCollection = (IIdSelfTrackingCollection<TreeDetailVm>) instance;

            var visitTreeCollection = treeDetailCollection.Where(a =>
                a.SiteVisitId == _global.SiteVisitId && a.Diameter != null);
            // This is a deferred query, so it is evaluated again for every current tree in the
            // loop below.
            var treeDetailCollectionVm = treeDetailCollection.Where(a =>
                a.SiteVisitId == _global.GetSiteVisitId(SiteVisitSequence.Previous));
            foreach (var qaTree in visitTreeCollection)
            {
                // Only trees that appear in the previous visit with a diameter add to either sum.
                var visitTree = treeDetailCollectionVm.FirstOrDefault(p => p.TreeId == qaTree.TreeId);
                if (null != visitTree)
                    if (null != visitTree.Diameter)
                        if (null != qaTree.Diameter)
                        {
                            dbhErrorSum = dbhErrorSum + Math.Abs((float) qaTree.Diameter - (float) visitTree.Diameter);
                            dbhSum = dbhSum + (double) qaTree.Diameter;
                        }
            }

            // Example: current 20 and 30 against previous 20.5 and 29.8 gives 0.7 / 50 = 0.014,
            // which passes. With no matched trees, 0/0 is NaN, which CompareTo ranks below 0.02,
            // so no message is set.
            var message = (dbhErrorSum / dbhSum).CompareTo(0.02) < 0 ? null : "9.9 sum of absolute diameter variation is greater than 2%";
            return new RuleResult
            {
                Message = message,
                QualityAssuranceScore =  message == null ? null : (float?) 9.9
            };
        }
    }
}
