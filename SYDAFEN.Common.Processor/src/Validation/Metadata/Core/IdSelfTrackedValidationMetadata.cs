/*
 * Adds no validations of its own; subclasses register theirs through the inherited Add overloads.
 */
using System;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Core
{
    public class IdSelfTrackedValidationMetadata : ValidationMetadata
    {
        protected IdSelfTrackedValidationMetadata(Type classType) : base(classType)
        {
        }
    }
}
