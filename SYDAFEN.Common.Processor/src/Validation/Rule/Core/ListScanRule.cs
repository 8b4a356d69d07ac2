/*
 * Base for rules that scan a whole list of tracked items in one call, with no single instance
 * passed. Subclasses implement Validate over the enumerable.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Core
{
    public abstract class ListScanRule : IRule
    {
        private IDomainProcessor _domainProcessor;

        #region Properties

        /// <summary>
        /// Resolved from the injector only on first access, then kept in the field for every later
        /// call.
        /// </summary>
        protected IDomainProcessor DomainProcessor => _domainProcessor ?? (_domainProcessor = Injector.Resolve<IDomainProcessor>());

    #endregion

        #region IRule

        public abstract RuleResult Validate(ValidationData validation, IEnumerable<ISelfTracking> enumerable);

        #endregion
    }
}
