/*
 * A metadata type that adds no members; its protected constructor just passes the class type to
 * ValidationMetadata.
 */
using System;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Core
{
    public class BaseDataValidationMetadata : ValidationMetadata
    {
        #region Properties

        protected BaseDataValidationMetadata(Type classType) : base(classType)
        {
        }

        #endregion
    }
}
