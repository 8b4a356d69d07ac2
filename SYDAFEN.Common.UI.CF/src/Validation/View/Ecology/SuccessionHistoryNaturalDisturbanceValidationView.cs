/*
 * Abstract validation view whose View name is fixed as "Succession Additional Natural
 * Disturbance"; subclasses supply only the Type.
 */
using System;

namespace SYDAFEN.Common.UI.Validation.View.Ecology
{
  public abstract class SuccessionHistoryNaturalDisturbanceValidationView : Core.IValidationView
  {
    #region Methods

    public abstract Type Type { get; }


    public virtual string View
    {
      get
      {
        return "Succession Additional Natural Disturbance";
      }
    }

    #endregion Methods
  }
}
