/*
 * Base for rules that judge one tracked instance together with a list of tracked items. Subclasses
 * implement Validate, and the domain processor is resolved from the injector on first use and then
 * cached.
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
        private IDomainProcessor _domainProcessor;

        #region Properties

        protected IDomainProcessor DomainProcessor => _domainProcessor ?? (_domainProcessor = Injector.Resolve<IDomainProcessor>());

    #endregion

        #region IRule

        /// <summary>
        /// Receives both the whole enumerable and the instance being checked, so an override can
        /// compare the instance with the other items.
        /// </summary>
        public abstract RuleResult Validate(ValidationData validation,
            IEnumerable<ISelfTracking> enumerable, ISelfTracking instance);

        #endregion
    }
}
