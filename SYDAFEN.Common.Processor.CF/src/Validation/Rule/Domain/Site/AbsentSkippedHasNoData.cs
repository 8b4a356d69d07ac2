/*
 * Abstract rule that flags a measurement marked NOC or NIL whose Collection still holds real
 * entries. A subclass assigns Collection and then calls Validate. Validate reads MeasurementStatus
 * through an injected getter proxy and builds the message from the lookup description of the
 * status.
 */
using System.Linq;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
   public abstract class AbsentSkippedHasNoData: PropertyRule
   {
      private readonly ILookupCache _lookupCache;

      public AbsentSkippedHasNoData( IGlobal global, ILookupCache lookupCache )
      {
         _lookupCache = lookupCache;
         Global = global;
      }

      protected System.Collections.IList Collection { get; set; }
      public IGlobal Global { get; private set; }

      public override RuleResult Validate(ValidationData data, object instance, object value)
      {
         string message = null;

         // The proxy is chosen by the instance's runtime type and reads the property by name; a
         // null status becomes the text "null", which matches neither code.
         object go = Injector.Resolve<IGetProxyProvider>()[instance.GetType()]( instance, "MeasurementStatus" );
         string mStatus = go == null ? "null" : go.ToString();
         //if MeasurementStatus is absent or skipped
         if (mStatus == "NOC" || mStatus == "NIL")    //inconsistent measured data exists for code
         {
            // Placeholder items don't count, so an empty or all-placeholder collection passes;
            // Collection must already be set when this runs.
            if( Collection.Cast<SelfTracking>().Any( item => !item.IsPlaceHolder ) )
               message = "Marked " + _lookupCache.Description( "MeasurementStatus", mStatus ) + " but data was collected.";
         }

         return message;
      }
   }
}
