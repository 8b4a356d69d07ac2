/*
 * Describes the validations attached to one class type, exposed by kind and by property name, plus
 * a Validations sequence of BaseValidation.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Processor.Validation.Core;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Core
{
    public interface IValidationMetadata
    {
        Type ClassType { get; }

        IEnumerable<BaseValidation> ImmediateValidations { get; }
        ICollection<InstanceValidation> InstanceValidations { get;}

        /// <summary>
        /// The indexer returns the property validations for one property name.
        /// </summary>
        IEnumerable<PropertyValidation> this[string propertyName] { get; }
        ICollection<ListValidation> ListValidations { get; }

        IDictionary<string, ICollection<PropertyValidation>> PropertyValidations { get;}

        IEnumerable<BaseValidation> Validations { get; }

    }
}
