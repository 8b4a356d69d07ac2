/*
 * Base rule that reports an object marked collected whose data collection holds only placeholders.
 * It reads MeasurementStatus by name through a getter proxy. A derived class must fill Collection
 * before it calls this Validate.
 */
using System.Collections;
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
   public abstract class CollectedHasData : PropertyRule
   {
      public CollectedHasData(IGlobal global)
      {
         Global = global;
      }

      #region Methods

      public override RuleResult Validate(ValidationData data, object instance, object value)
      {
         string message = null;
         // The proxy getter is chosen by the instance's runtime type and reads the property by
         // name, so this works on any type the provider supports.
         var proxy = Injector.Resolve<IGetProxyProvider>()[instance.GetType()];
         var statusObj = proxy(instance, "MeasurementStatus");
         // A null status becomes the text "null", so it never matches "COL".
         var status = statusObj != null ? statusObj.ToString() : "null";
         if (status == "COL")
         {
            // All returns true on an empty list, so a collected object with no items is flagged as
            // well. Each item must be a SelfTracking, or the cast throws.
            if (((IEnumerable)Collection).Cast<SelfTracking>().All(item => item.IsPlaceHolder))
            {
               message = "Marked collected but has no data.";
            }
         }

         return message;
      }

      /// <summary>
      /// Set by derived rules just before they call the base Validate.
      /// </summary>
      protected IList Collection { get; set; }

      #endregion

      #region Properties

      public IGlobal Global { get; private set; }

      #endregion
   }
}
