/*
 * Base for rules that validate a single property value. Subclasses implement Validate, and
 * DomainProcessor resolves an IDomainProcessor from the Injector on first read and caches it in
 * the field for later reads.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Rule.Core
{
    public abstract class PropertyRule : IRule
    {
        IDomainProcessor _domainProcessor;

        public abstract RuleResult Validate(ValidationData data, object instance, object value);

        protected IDomainProcessor DomainProcessor
        {
            get { return _domainProcessor ?? (_domainProcessor = Injector.Resolve<IDomainProcessor>()); }
        }
    }
}
