using System.Collections.Generic;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Validation.Core;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Core
{
    /// <summary>
    /// Class Responsible for determining which specific validations are required
    /// </summary>
    internal interface IValidationProvider
    {
        /// <summary>
        /// The filter argument narrows the validations returned for this instance type.
        /// </summary>
        IEnumerable<BaseValidation> Validations(System.Type instanceType, SiteVisitFilterArgument filterArgument);

        /// <summary>
        /// Call this before Validations when the visit filter may have changed, so results from the
        /// old filter are not reused.
        /// </summary>
        void ResetIfFilterChanged(SiteVisitFilterArgument visitFilter);
    }

}
