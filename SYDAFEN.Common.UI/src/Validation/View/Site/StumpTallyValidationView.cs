/*
 * Abstract validation view named "Stump Tally"; each subclass supplies the Type that implements
 * it.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Site
{
    public abstract class StumpTallyValidationView : IValidationView
    {
        public abstract Type Type { get; }

        public virtual string View => "Stump Tally";
    }
}
