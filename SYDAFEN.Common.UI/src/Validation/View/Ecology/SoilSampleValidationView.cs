/*
 * Abstract validation view with the overridable label "Soil Sample"; subclasses must supply Type.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Ecology
{
    public abstract class SoilSampleValidationView : IValidationView
    {
        public virtual string View => "Soil Sample";

        public abstract Type Type { get; }
    }
}
