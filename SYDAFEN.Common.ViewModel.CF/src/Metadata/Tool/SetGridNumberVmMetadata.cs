/*
 * Holds metadata for a single grid-number box: a Real value of at most 2 characters, keyed by
 * Property "TbGridValue" with a capital T.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.ViewModel.Metadata.Tool
{
    public class SetGridNumberVmMetadata : BaseClassMetadata
    {
        public PropertyMetadata TbGridValue
        {
            get { return new PropertyMetadata { NumericType = Numeric.Real, MaxLen = 2, Name = "Grid#", Property = "TbGridValue" }; }
        }
    }
}
