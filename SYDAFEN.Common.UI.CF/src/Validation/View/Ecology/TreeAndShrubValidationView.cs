/*
 * Abstract base for a validation view whose Type comes from subclasses and whose overridable view
 * name is fixed.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Ecology
{

    public abstract class TreeAndShrubValidationView : IValidationView
    {
        public abstract Type Type { get; }

        public virtual string View
        {
            get { return @"Tree And Shrub"; }
        }
    }
}
