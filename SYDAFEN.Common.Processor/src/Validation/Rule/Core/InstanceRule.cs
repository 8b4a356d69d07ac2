using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Core
{
    public abstract class InstanceRule : IRule
    {
        private IDomainProcessor _domainProcessor;

        #region Properties

        /// <summary>
        /// Resolved from the injector on first use and kept afterwards, so rules built without it
        /// still reach the domain processor.
        /// </summary>
        protected IDomainProcessor DomainProcessor => _domainProcessor ?? (_domainProcessor = Injector.Resolve<IDomainProcessor>());

    #endregion

        #region IRule

        /// <summary>
        ///     If the instance violates the rule return a string message --> the result of the rule
        ///     Otherwise return null --> the result of the rule
        /// </summary>
        /// <param name="validation">The validation object for this rule</param>
        /// <param name="instance">The instance of the data.Global object being validated</param>
        /// <returns>Display String if the rule has been violated, otherwise null</returns>
        public abstract RuleResult Validate(ValidationData validation,
            ISelfTracking instance);

        #endregion
    }
}
