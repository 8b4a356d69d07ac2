using System;
using System.Linq;
using SYDAFEN.Common.UI.Validation.Core;

namespace SYDAFEN.Common.UI.Validation.View.Ecology
{
    /// <summary>
    /// Base class for any ValidationView traversed from the SoilSample ValidationEntity class converage.
    /// </summary>
    public abstract class SoilSampleValidationView : IValidationView
    {
        #region Properties (2) 

        /// <summary>
        /// The entity type this validation view covers; every Soil Sample view shares the display
        /// name below.
        /// </summary>
        public abstract Type Type { get; }

        public virtual string View {
            get { return "Soil Sample"; }
        }

        #endregion Properties 
    }
}
