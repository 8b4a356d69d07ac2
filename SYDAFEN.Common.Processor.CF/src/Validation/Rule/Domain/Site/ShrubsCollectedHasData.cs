/*
 * Applies the collected-but-empty check only to shrub plot measurements, using their shrub tallies
 * as the collection.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
   public class ShrubsCollectedHasData : CollectedHasData
   {
      #region Constructors

      public ShrubsCollectedHasData(IGlobal global)
         : base(global)
      {
      }

      #endregion

      #region Methods

      public override RuleResult Validate(ValidationData data, object instance, object value)
      {
         var result = new RuleResult();
         var pm = (PlotMeasurement)instance;
         // Other measurement types get back an empty RuleResult that carries no message.
         if (pm.MeasurementType == PlotMeasurementType.Shrub)
         {
            // The tallies are copied into a list first, because the base check reads Collection.
            Collection = pm.ShrubTallies.ToList();
            result = base.Validate(data, instance, value);
         }

         return result;
      }

      #endregion
   }
}
