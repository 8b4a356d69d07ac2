/*
 * Builds the detail records for sample trees. The constructor picks a SampleTreeCalculator suited
 * to dataGlobal, and GetTreeDetails runs it and hands its leading-species results to the domain
 * processor.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Tool.SampleTreeCalculator;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Tool
{
    public class SiteTreeCandidateCalculator
    {
        private readonly IDataGlobal _dataGlobal;
        private readonly SampleTreeCalculator.SampleTreeCalculator _leadingSpeciesCalculator;

        public SiteTreeCandidateCalculator(IDataGlobal dataGlobal)
        {
            _dataGlobal = dataGlobal;
            // Chosen once here, so a later change in dataGlobal does not switch calculators for
            // this instance.
            _leadingSpeciesCalculator = SampleTreeCalculator.SampleTreeCalculator.GetCalculatorForSampleType(dataGlobal);
        }

        public IIdSelfTrackingCollection<TreeDetailVm> GetTreeDetails()
        {
            var ordered = new List<LeadingSpeciesVm>();
            // Copies the results into a List before they are passed on. The domain processor is
            // resolved from the injector on each call rather than held.
            _leadingSpeciesCalculator.Calculate().ForEach(g => ordered.Add(g));
            var calculatedSampleTreeDetails =
                Injector.Resolve<IDomainProcessor>()
                        .CalculatedSampleTreeDetails(ordered);
            return calculatedSampleTreeDetails;
        }
    }
}
