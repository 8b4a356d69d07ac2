/*
 * For site trees, checks the boring age against the age measure code. With a boring age, codes PRE
 * and NOC are flagged; without one, codes from a fixed list are flagged as needing it.
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    public class TotalAgeVsMeasureCode : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            TreeDetailVm tree =(TreeDetailVm) instance;
            RuleResult ret = null;
            if (tree.IsSiteTree)
            {
                if (tree.BoringAge.HasValue)
                {
                    ret = tree.AgeMeasure == "PRE" || tree.AgeMeasure == "NOC" ?
                        "Field Age must be empty for PRE & NOC Measure Code." :
                        null;
                }
                else if (!tree.AgeMeasure.IsNullOrEmpty())
                {
                    // Contains is a substring test on the comma-separated list, so "ROT" matches,
                    // and so would a fragment such as "OT".
                    ret = "PTH,NOP,ROT,CRC,OUT,WHO".Contains(tree.AgeMeasure)?
                        "Field Age is missing for Measure Code.":null;

                }
            }
            return ret;

        }

       
    }


    
}
