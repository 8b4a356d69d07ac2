/*
 * Base for rules that validate one tracked instance: subclasses implement Validate and can reach
 * the domain processor through a property resolved only when first needed.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.Core
{
  using SYDAFEN.Common.Domain.Validation;
  using Utility.Tracking;

  public abstract class InstanceRule : IRule
  {
    private Processor.Core.IDomainProcessor _domainProcessor;

    public abstract RuleResult Validate(ValidationData validation, ISelfTracking instance);

    protected Processor.Core.IDomainProcessor DomainProcessor
    {
      get
      {
        // The injector is called only on the first read; later reads return the cached field.
        return _domainProcessor
               ?? (_domainProcessor = Utility.DependencyInjection.Injector.Resolve<Processor.Core.IDomainProcessor>());
      }
    }
  }
}
