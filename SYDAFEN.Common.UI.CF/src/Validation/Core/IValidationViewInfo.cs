/*
 * Validation view data that also carries a settable Type.
 */
namespace SYDAFEN.Common.UI.Validation.Core
{
    using System;

    public interface IValidationViewInfo: IValidationViewData
    {
        Type Type { get; set; }
    }
}
