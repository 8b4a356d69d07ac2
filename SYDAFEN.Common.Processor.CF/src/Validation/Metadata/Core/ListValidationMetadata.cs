/*
 * Base for metadata on collection types; its constructor passes a new ListItemsValidation to the
 * filtered Add of the base class.
 */
using System;
using SYDAFEN.Common.Processor.Validation.Core;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Core
{
    public class ListValidationMetadata : ValidationMetadata
    {
        protected ListValidationMetadata(Type classType)
            : base(classType)
        {
            Add(new ListItemsValidation());
        }
    }
}
