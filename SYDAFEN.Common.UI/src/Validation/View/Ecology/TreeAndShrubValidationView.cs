/*
 * Abstract validation view with the overridable label "Tree And Shrub"; subclasses supply Type.
 */
using System;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Ecology
{
  public abstract class TreeAndShrubValidationView : IValidationView
    {
      public virtual string View => "Tree And Shrub";

        public abstract Type Type { get; }
    }
}
