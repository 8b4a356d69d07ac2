/*
 * Pairs a view name with its Type.
 */
namespace SYDAFEN.Common.UI.Validation.Core
{
    using System;

    public interface IValidationView
    {
        Type Type { get; }

        string View { get; }
    }
}
