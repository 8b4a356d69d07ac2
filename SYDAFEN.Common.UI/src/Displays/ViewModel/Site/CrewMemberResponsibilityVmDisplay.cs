/*
 * Names a crew member responsibility by the crew member's name and the description of the
 * responsibility code, with the site identifier in front for the full name.
 */
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.UI.Displays.ViewModel.Site
{
  public class CrewMemberResponsibilityVmDisplay : Display<CrewMemberResponsibilityVm>
  {
    public CrewMemberResponsibilityVmDisplay(IClassMetadataProvider classMetadataProvider)
      : base(classMetadataProvider)
    {
    }

    public override string FullName(ISelfTracking instance)
    {
      return string.Format("{0}, {1}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance));
    }

    public override string Name(ISelfTracking instance)
    {
      var crewMemberResponsibility = (CrewMemberResponsibilityVm)instance;
      // With no CrewMemberId, the name is built from the typed first and last names, joined by one
      // space. With an id, the stored crew member's FullName is used instead.
      var crewMemberName = crewMemberResponsibility.CrewMemberId == null ?
        crewMemberResponsibility.FirstName + " " + crewMemberResponsibility.LastName :
        DomainProcessor.CrewMember(crewMemberResponsibility.CrewMemberId.Value).FullName;
      return string.Format("Crew Member Responsibility, {0}, {1}",
        crewMemberName,
        LookupCache.Description("SiteVisitResponsibility", crewMemberResponsibility.Responsibility)
      );
    }
  }
}
