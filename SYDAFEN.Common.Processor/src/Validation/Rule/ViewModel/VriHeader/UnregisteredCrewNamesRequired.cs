/*
 * Requires a first and last name for an unregistered crew member holding a given responsibility on
 * a VriHeaderVm. Subclasses supply the responsibility code and the view-metadata field the result
 * is attached to, and the shared Validate finds the member and builds the message.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Utility.DependencyInjection;
using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.VriHeader
{
    public abstract class UnregisteredCrewNamesRequired : InstanceRule
    {
        protected abstract ICollection<string> Properties { get; }

        protected abstract string Responsibility { get; }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var vriHeader = (VriHeaderVm)instance;

            // Only the first member with that responsibility is checked, and when none is found
            // there is no message.
            var crewMember = vriHeader.CrewMemberResponsibilities.FirstOrDefault(cmr => cmr.Responsibility == Responsibility);

            // An unregistered HELPER2 with an empty last name gives "HELPER2 requires first and
            // last name for non-listed crew."
            var message = (crewMember != null && crewMember.IsUnregisteredCrew && (crewMember.FirstName.IsNullOrEmpty() || crewMember.LastName.IsNullOrEmpty()))
                                ? $"{Responsibility} requires first and last name for non-listed crew."
                                : null;

            return new RuleResult{ Message = message, Instance = vriHeader, Properties = Properties };
        }
    }
    internal class UnregisteredHelper2NamesRequired : UnregisteredCrewNamesRequired
    {
        /// <summary>
        /// The field is resolved from the injector on every access.
        /// </summary>
        protected override ICollection<string> Properties 
            => new[] { Injector.Resolve<VriHeaderVmViewMetadata>().SecondCrewMemberHelperResponsibility.Property };

        protected override string Responsibility => "HELPER2";
    }

    public class UnregisteredHelper1NamesRequired : UnregisteredCrewNamesRequired
    {
        /// <summary>
        /// Same lookup as for HELPER2, but for the first helper's responsibility field.
        /// </summary>
        protected override ICollection<string> Properties
            => new[] { Injector.Resolve<VriHeaderVmViewMetadata>().FirstCrewMemberHelperResponsibility.Property };

        protected override string Responsibility => "HELPER1";
    }
}
