/*
 * Abstract validation view whose overridable View label is "Coarse Woody Debris"; subclasses
 * supply Type.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Ecology
{
     public abstract class CoarseWoodyDebrisValidationView : IValidationView
    {
         public virtual string View => "Coarse Woody Debris";

        public abstract Type Type { get; }
    }
}
