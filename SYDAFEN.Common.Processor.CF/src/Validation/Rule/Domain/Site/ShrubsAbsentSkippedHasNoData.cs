/*
 * Applies the base check to shrub measurements, using their ShrubTallies as the collection.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
   public class ShrubsAbsentSkippedHasNoData : AbsentSkippedHasNoData
   {
      public ShrubsAbsentSkippedHasNoData(IGlobal global, ILookupCache lookupCache) : base(global, lookupCache) {}

      public override RuleResult Validate(ValidationData data, object instance, object value)
      {
         var result = new RuleResult(); 
         var measurement = (PlotMeasurement)instance;
         // Because NOC is excluded here, only NIL can reach the base message; other measurement
         // types get a new RuleResult without any check.
         if (measurement.MeasurementType == PlotMeasurementType.SHRUBS && measurement.MeasurementStatus != "NOC")
         {         
            // Set before the base call, which reads Collection.
            Collection = measurement.ShrubTallies.ToList();
            result = base.Validate(data, instance, value);
         }
         return result;
      }
   }
}
