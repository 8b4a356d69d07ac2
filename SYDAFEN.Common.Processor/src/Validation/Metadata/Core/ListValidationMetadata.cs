/*
 * Base for list metadata, where every subclass starts with a ListItemsValidation already added.
 */
using System;
using SYDAFEN.Common.Processor.Validation.Core;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Core
{
    public class ListValidationMetadata : ValidationMetadata
    {
        protected ListValidationMetadata(Type classType) : base(classType)
        {
            Add(new ListItemsValidation());
        }
    }
}
