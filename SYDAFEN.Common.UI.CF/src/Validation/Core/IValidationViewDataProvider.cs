/*
 * An indexer that returns the ValidationViewData held for a type.
 */
namespace SYDAFEN.Common.UI.Validation.Core
{
    using System;

    public interface IValidationViewDataProvider
    {
        ValidationViewData this[Type type] { get; }
    }
}
