using System;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Core
{
    /// <summary>
    /// Validation class provider
    /// </summary>
    public interface IValidationClassProvider
    {
        /// <summary>
        ///  Retrieve the class type for the specified validationID
        /// </summary>
        Type Get(string validationId);

        /// <summary>
        /// Empties the cached id-to-type lookups so later Get calls look them up again.
        /// </summary>
        void Clear();
    }
}
