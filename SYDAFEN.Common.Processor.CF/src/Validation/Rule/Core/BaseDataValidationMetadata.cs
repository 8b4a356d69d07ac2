using System;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Domain.Enum;

namespace SYDAFEN.Common.Processor.Validation.Rule.Core
{
    /// <summary>
    /// Base for entity validation rules
    /// </summary>
    public class BaseDataValidationMetadata : ValidationMetadata
    {
        #region Constructor

        /// <summary>
        /// The data validation metadata is class specific 
        /// </summary>
        protected BaseDataValidationMetadata(Type classType) : base(classType) { }

        #endregion
    }
}
