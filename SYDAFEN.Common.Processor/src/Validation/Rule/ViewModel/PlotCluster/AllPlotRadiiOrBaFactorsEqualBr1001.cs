/*
 * Makes every plot cluster in a list agree with the plot that sorts first by PlotNumber. Variable
 * radius plots must share its basal area factor, and fixed plots must share its plot radius. The
 * first plot is the reference and is never flagged itself.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class AllPlotRadiiOrBaFactorsEqualBr1001 : ListRule
    {
        public override RuleResult Validate(ValidationData validation, IEnumerable<ISelfTracking> enumerable, ISelfTracking instance)
        {
            string message = null;

            if (enumerable.Count() > 1)
            {
                // Ascending PlotNumber picks the reference plot. The whole list is cast, so it
                // must hold only PlotClusterVm items.
                var firstPc = enumerable.Cast<PlotClusterVm>().OrderBy(pp => pp.PlotNumber).FirstOrDefault();

                var pc = (PlotClusterVm) instance;
                if (firstPc != null && firstPc != pc)
                {
                    var firstPcType = firstPc;
                    
                    // The current plot's own type decides which field is compared, using
                    // FloatingPointEqual rather than ==. For example, a reference radius of 5.64
                    // and a plot radius of 3.99 give "Radius must equal 5.64."
                    if (pc.IsVariableRadius)
                    {
                        
                        if (pc.BasalAreaFactor.FloatingPointEqual(firstPcType.BasalAreaFactor) == false)
                        {
                            message = $"BAF must equal {firstPcType.BasalAreaFactor}.";
                        }
                    }
                    else
                    {       
                        if (pc.PlotRadius.FloatingPointEqual(firstPcType.PlotRadius) == false)
                        {
                            message = $"Radius must equal {firstPcType.PlotRadius}.";
                        }
                    }
                }
            }

            return message;
        }
    }
}
