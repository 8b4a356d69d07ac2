/*
 * For site trees that have an age measure code, checks the boring diameter against that code. The
 * codes listed as cored need a diameter, and the codes listed as non-cored must leave it blank.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    public class BoringDiameterVsMeasureCode : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            TreeDetailVm treeDetail = (TreeDetailVm)instance;
            string result = null;
            if (treeDetail.IsSiteTree && treeDetail.AgeMeasure != null)
            {
                // Uses substring matching on the comma lists, so a code that is part of neither
                // list returns null.
                if (treeDetail.DiameterAtBoringHeight.HasValue == false)
                    result = "PTH,NOP,ROT,CRC,OUT".Contains(treeDetail.AgeMeasure) ? "Bored Diameter cannot be null for cored tree." : null;
                else
                    result = "WHO,PRE,NOC".Contains(treeDetail.AgeMeasure) ? "Bored Diameter must be blank for non-cored tree." : null;
            }
            return result;
        }
    }
}
