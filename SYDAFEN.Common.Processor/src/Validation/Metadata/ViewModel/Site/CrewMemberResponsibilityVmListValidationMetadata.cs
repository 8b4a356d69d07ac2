/*
 * Holds list-level validation metadata for a tracked collection of crew member responsibility view
 * models. It hands only the collection type to ListValidationMetadata and registers no
 * validations, so a list check for this type would be added with Add in this constructor, as
 * PlotClusterVmListValidationMetadata does.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata;
using SYDAFEN.Common.Domain.ViewModel;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Site;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.Validation.Rule.Required;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Metadata.Site;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site
{
    public class CrewMemberResponsibilityVmListValidationMetadata : ListValidationMetadata
    {
        #region Constructors
        
        /// <summary>
        /// The type passed is the IdSelfTrackingCollection of the view model, not the view model
        /// itself, which matches the other list metadata classes.
        /// </summary>
        public CrewMemberResponsibilityVmListValidationMetadata() : base(typeof(IdSelfTrackingCollection<CrewMemberResponsibilityVm>))
        {
        }
        #endregion Constructors
    }
}
