/*
 * Abstract validation view whose overridable View label is "Succession History"; subclasses supply
 * Type.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Ecology
{
    public abstract class SuccessionHistoryValidationView : IValidationView
    {
        public virtual string View => "Succession History";

        public abstract Type Type { get; }
    }
}
