/*
 * Abstract validation view whose overridable View label is simply "Succession"; subclasses supply
 * Type.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Ecology
{
    public abstract class SuccessionInterpretationValidationView : IValidationView
    {
        public virtual string View => "Succession";

        public abstract Type Type { get; }
    }
}
