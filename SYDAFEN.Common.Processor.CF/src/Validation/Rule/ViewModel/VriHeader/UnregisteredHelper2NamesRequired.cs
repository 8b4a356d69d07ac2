/*
 * Specializes the inherited unregistered crew name check for the second helper, visible only
 * inside this assembly. It supplies the responsibility HELPER2 and a one-item property list
 * holding the second crew member helper responsibility property. That property comes from VRI
 * header view metadata, which is resolved on each read.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.VriHeader
{
    internal class UnregisteredHelper2NamesRequired : UnregisteredCrewNamesRequired
    {
        protected override ICollection<string> Properties
        {
            get
            {
                var domainProcessor = Injector.Resolve<VriHeaderVmViewMetadata>();
                return new string[] { domainProcessor.SecondCrewMemberHelperResponsibility.Property };
            }
        }
        protected override string Responsibility
        {
            get
            {
                return "HELPER2";
            }
        }
    }
}
