/*
 * Base validation view for surface substrate that fixes the view name and leaves the validated
 * Type to each subclass.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.UI.Validation.Core;
using System;
namespace SYDAFEN.Common.UI.Validation.View.Ecology
{
    public abstract class SurfaceSubstrateValidationView : IValidationView
    {
        #region Properties

        public virtual string View => "Surface Substrate";

        public abstract Type Type
        {
            get;
        }
    
        #endregion Properties
    }
}
