/*
 * Base for rules that check a single property value. Validate gets the owning instance and the
 * property's value, and returns null when the value passes.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Rule.Core
{
    public abstract class PropertyRule : IRule
    {
        private IDomainProcessor _domainProcessor;

        #region Properties

        /// <summary>
        /// Looked up through the injector once, on first access, and reused after that.
        /// </summary>
        protected IDomainProcessor DomainProcessor => _domainProcessor ?? (_domainProcessor = Injector.Resolve<IDomainProcessor>());

    #endregion

        #region IRule

        public abstract RuleResult Validate(ValidationData data, object instance, object value);

        #endregion
    }
}
