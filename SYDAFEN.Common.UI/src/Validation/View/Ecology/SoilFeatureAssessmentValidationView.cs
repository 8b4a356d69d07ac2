/*
 * Abstract validation view whose overridable label is "Soil Feature Assessment"; subclasses supply
 * Type.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Ecology
{
    public abstract class SoilFeatureAssessmentValidationView : IValidationView
    {
        public virtual string View => "Soil Feature Assessment";

        public abstract Type Type { get; }
    }
}
