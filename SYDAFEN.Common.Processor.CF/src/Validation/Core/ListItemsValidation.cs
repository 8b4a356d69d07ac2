/*
 * Builds a fixed list validation with the AllIncludeQa filter, a NoOpListRule and no id property,
 * properties, view or controls.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Core
{
    public class ListItemsValidation : ListValidation
    {
        /// <summary>
        /// The cast picks the properties-list constructor, since a bare null would be ambiguous
        /// with the single-property overload.
        /// </summary>
        public ListItemsValidation() :
            base("Validate List", null, default(ErrorType), (IEnumerable<string>) null, SiteVisitFilter.AllIncludeQa, new NoOpListRule())
        {
        }
   }
}
