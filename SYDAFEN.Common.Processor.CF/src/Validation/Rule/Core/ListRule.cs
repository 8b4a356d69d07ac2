/*
 * Base for validation rules that judge one item against the list it belongs to. Derived rules
 * implement Validate, and they can use a domain processor that is resolved from the injector the
 * first time it is needed.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Core
{
   public abstract class ListRule : IRule
   {
      #region Fields

      private IDomainProcessor _domainProcessor;

      #endregion

      #region Methods

      /// <summary>
      /// Gets the whole sequence along with the item under test, so a rule can compare the item
      /// with its neighbours.
      /// </summary>
      public abstract RuleResult Validate(
         ValidationData validation, IEnumerable<ISelfTracking> enumerable, ISelfTracking instance);

      #endregion

      #region Properties

      protected IDomainProcessor DomainProcessor
      {
         get
         {
            // Resolved lazily and then cached. The injector is asked again only while the stored
            // value is still null.
            return _domainProcessor ?? (_domainProcessor = Injector.Resolve<IDomainProcessor>());
         }
      }

      #endregion
   }
}
