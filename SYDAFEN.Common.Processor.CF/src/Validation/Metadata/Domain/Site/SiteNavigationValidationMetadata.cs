/*
 * Declares validation metadata for SiteNavigation that registers no rules and only passes the type
 * to its base.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Site
{
  public class SiteNavigationValidationMetadata : ValidationMetadata
  {
    public SiteNavigationValidationMetadata() : base(typeof (SiteNavigation))
    { }
  }
}
