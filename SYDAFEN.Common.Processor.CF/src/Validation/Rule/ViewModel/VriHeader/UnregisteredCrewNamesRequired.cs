/*
 * Base rule that requires a first and last name when the crew member holding the responsibility
 * given by a subclass is marked as unregistered. The result is tied to the subclass's properties.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.VriHeader
{
   public abstract class UnregisteredCrewNamesRequired : InstanceRule
   {
      public override RuleResult Validate(
         ValidationData validation, Utility.Tracking.ISelfTracking instance)
      {
         var vriHeader = (VriHeaderVm)instance;
         var crewMemberResponsibilities = vriHeader.CrewMemberResponsibilities;
         var crewMemberResponsibility =
            crewMemberResponsibilities.FirstOrDefault(cmr => cmr.Responsibility == Responsibility);

         // && binds tighter than ||, so the rule passes when there is no entry, when the crew is
         // registered, or when both names are present. Example: an unregistered member with only a
         // first name fails.
         var message = crewMemberResponsibility == null ||
                        crewMemberResponsibility.IsUnregisteredCrew == false ||
                        !crewMemberResponsibility.FirstName.IsNullOrEmpty() &&
                        !crewMemberResponsibility.LastName.IsNullOrEmpty()
                           ? null
                           : string.Format("{0} requires first and last name for non-listed crew.", Responsibility);
         // Passes the header and the subclass's property names along with the message, instead of
         // returning a bare string.
         var result = new RuleResult
            {
               Message = message
               , Instance = vriHeader
               , Properties = Properties
            };

         return result;
      }

      /// <summary>
      /// Names of the properties that the result refers to, supplied by each subclass.
      /// </summary>
      protected abstract ICollection<string> Properties { get; }

      /// <summary>
      /// The responsibility value that entries are matched against. It is also used in the message.
      /// </summary>
      protected abstract string Responsibility { get; }
   }
}
