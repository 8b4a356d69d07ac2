/*
 * Validation metadata for CrewMemberResponsibilityVm. It passes that view-model type to
 * IdSelfTrackedValidationMetadata and adds no property validations of its own.
 */
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.ViewModel.Metadata.Site;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site
{
    public class CrewMemberResponsibilityVmValidationMetadata : IdSelfTrackedValidationMetadata
    {
        #region Constructors

        /// <summary>
        /// Only the view-model type reaches the base class.
        /// </summary>
        public CrewMemberResponsibilityVmValidationMetadata() :
           base(typeof(CrewMemberResponsibilityVm))
        {
        }
        #endregion
    }
}
