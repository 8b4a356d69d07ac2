using System.Collections.Generic;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Tool.SampleTreeCalculator;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Tool
{
    /// <summary>
    /// Calculates the candidate trees for a site.
    /// </summary>
    public class SiteTreeCandidateCalculator
    {
        #region Fields

        /// <summary>
        /// The data global
        /// </summary>
        private readonly IDataGlobal _dataGlobal;

        /// <summary>
        /// The leading species calculator
        /// </summary>
        private readonly SampleTreeCalculator.SampleTreeCalculator _leadingSpeciesCalculator;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the calculator for the sample type of the given data global.
        /// </summary>
        public SiteTreeCandidateCalculator(IDataGlobal dataGlobal)
        {
            // The calculator is picked once from the sample type here, so a later change of sample
            // type needs a new instance.
            _dataGlobal = dataGlobal;
            _leadingSpeciesCalculator = SampleTreeCalculator.SampleTreeCalculator.GetCalculatorForSampleType(dataGlobal);
        }

        #endregion

        #region Public Actions

        /// <summary>
        /// Gets the tree details for a given site.
        /// </summary>
        /// <returns>Tree list of the sites tree details.</returns>
        public IIdSelfTrackingCollection<Domain.ViewModel.TreeDetail.TreeDetailVm> GetTreeDetails()
        {
            // The leading species are copied into a plain list because the domain processor takes
            // a list.
            List<LeadingSpeciesVm> ordered = new List<LeadingSpeciesVm>();
            // Leading species are calculated across all site visit sequences.
            IdSelfTrackingCollection<LeadingSpeciesVm> leadingSpecies = _leadingSpeciesCalculator.Calculate(SiteVisitSequence.All, null);
            leadingSpecies.ForEach(
                delegate(LeadingSpeciesVm g)
                    {
                        ordered.Add(g);
                    });

            // The processor is resolved on each call rather than held in a field.
            IDomainProcessor domainProcessor = Injector.Resolve<IDomainProcessor>();
            IIdSelfTrackingCollection<Domain.ViewModel.TreeDetail.TreeDetailVm> treeDetails = domainProcessor.CalculatedSampleTreeDetails(ordered);

            return treeDetails;
        }
        #endregion
    }
}
