/*
 * Specializes the inherited unregistered crew name check for the first helper. It supplies the
 * responsibility HELPER1 and a one-item property list holding the first crew member helper
 * responsibility property. That property comes from VRI header view metadata, which is resolved
 * from the injector on each read.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.VriHeader
{
    public class UnregisteredHelper1NamesRequired : UnregisteredCrewNamesRequired
    {
        protected override ICollection<string> Properties
        {
            get
            {
                var domainProcessor = Injector.Resolve<VriHeaderVmViewMetadata>();
                return new string[] { domainProcessor.FirstCrewMemberHelperResponsibility.Property };
            }
        }
        protected override string Responsibility
        {
            get
            {
                return "HELPER1";
            }
        }
    }
}
