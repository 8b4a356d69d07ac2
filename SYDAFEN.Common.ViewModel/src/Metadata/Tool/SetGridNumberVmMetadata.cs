/*
 * Describes the single input of the set-grid-number form, a whole-number box whose two-character
 * limit allows at most 99. A new descriptor is built on each read.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.ViewModel.Metadata.Tool
{
    public class SetGridNumberVmMetadata : BaseClassMetadata
    {
        #region Properties

        public PropertyMetadata TbGridValue
        {
            get
            {
                return new PropertyMetadata
                {
                    NumericType = Numeric.Integral,
                    MaxLen = 2,
                    Name = "Grid#",
                    Property = "TbGridValue"
                };
            }
        }

        #endregion Properties
    }
}
