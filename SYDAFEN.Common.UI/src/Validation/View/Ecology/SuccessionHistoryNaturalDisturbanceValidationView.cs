/*
 * Abstract validation view whose overridable label is "Succession Additional Natural Disturbance";
 * subclasses must supply the Type.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Ecology
{
    public abstract class SuccessionHistoryNaturalDisturbanceValidationView : IValidationView
    {
        public virtual string View => "Succession Additional Natural Disturbance";

        public abstract Type Type { get; }
    }
}
