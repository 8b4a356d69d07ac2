/*
 * Requires a plot segment code only for plot measurements that have a status other than "NOC".
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
   public class PlotSegmentRequired : CodeValid
   {
      /// <summary>
      /// Passes the property name and the display label on to the code check in the base class.
      /// </summary>
      public PlotSegmentRequired() : base("PlotSegment", "Plot Size") { }
      public override RuleResult Validate(ValidationData data, object instance, object property)
      {
         var plot = instance as PlotMeasurement;
         // An empty or "NOC" status skips the base code check entirely.
         if (plot.MeasurementStatus.IsNullOrEmpty() || plot.MeasurementStatus == "NOC")
         {
            return null;
         }

         return base.Validate(data, instance, property);
      }
   }
}
