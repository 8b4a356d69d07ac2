/*
 * Holds per-item validation metadata for a single crew member responsibility view model by passing
 * its type to IdSelfTrackedValidationMetadata; the constructor adds no validations of its own.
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
using System.Diagnostics.CodeAnalysis;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site
{
    public class CrewMemberResponsibilityVmValidationMetadata : IdSelfTrackedValidationMetadata
    {
        #region Constructors
        
        /// <summary>
        /// Unlike the list metadata for the same view model, this passes the bare
        /// CrewMemberResponsibilityVm type, so the item and its collection are described by two
        /// separate classes.
        /// </summary>
        public CrewMemberResponsibilityVmValidationMetadata() : base(typeof(CrewMemberResponsibilityVm))
        {
        }
        #endregion Constructors
    }
}
