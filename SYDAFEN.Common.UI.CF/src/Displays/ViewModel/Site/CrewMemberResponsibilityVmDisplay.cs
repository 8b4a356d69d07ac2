/*
 * Formats display names for crew member responsibility view models. Name combines the crew
 * member's name with the lookup cache's description of the responsibility code, and FullName puts
 * the site identifier in front.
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
        { }
        public override string FullName(ISelfTracking instance)
        {
            var fullName = string.Format("{0}, {1}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance));
            return fullName;
        }

        public override string Name(ISelfTracking instance)
        {
            var vm = (CrewMemberResponsibilityVm)instance;
            // A linked crew member's stored full name is used when present; otherwise the first
            // and last names are joined with a space.
            var coworkerName = vm.CrewMemberId != null ?
                                            DomainProcessor.CrewMember(vm.CrewMemberId.Value).FullName :
                                            vm.FirstName + " " + vm.LastName;
            var name = string.Format("Crew Member Responsibility, {0}, {1}",
                coworkerName, LookupCache.Description("SiteVisitResponsibility", vm.Responsibility));
            return name;
        }
    }
}
