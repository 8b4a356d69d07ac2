/*
 * Abstract validation view named "Small Tree Dot Tally"; subclasses supply only the Type.
 */
using System;

namespace SYDAFEN.Common.UI.Validation.View.Site
{
  public abstract class SmallTreeTallyValidationView : Core.IValidationView
  {
    #region Methods

    public abstract Type Type { get; }


    public virtual string View
    {
      get
      {
        return "Small Tree Dot Tally";
      }
    }

    #endregion Methods
  }
}
