/*
 * Orders CalculatedLayerVm by the first two characters of Code, each of which must exist: a
 * leading digit sorts by its value, codes starting with 'D' come after all others, non-digits
 * before 'D', and for equal leading characters a second character 'c' comes first.
 */
using System.Collections.Generic;

namespace SYDAFEN.Common.ViewModel.Model.GroundCall
{
    public class CalculatedLayerVmComparer : IComparer<CalculatedLayerVm> {
        public int Compare(CalculatedLayerVm x, CalculatedLayerVm y)
        {
            if (x.Code == y.Code) return 0;

            var xSixCode = x.Code[0];
            var ySixCode = y.Code[0];

            var xType = x.Code[1];
            var yType = y.Code[1];
            
            if (xSixCode == 'D')
            {
                if (ySixCode != 'D') return 1;
                if (xType != 'c') return 1;
                return -1;
            }
            
            if (ySixCode == 'D')
            {
                if (xSixCode != 'D') return -1;
                if (yType != 'o') return -1;
                return 1;
            }

            int xVal;
            try { xVal = int.Parse(xSixCode.ToString()); }
            catch { return 1; }

            int yVal;
            try { yVal = int.Parse(ySixCode.ToString()); }
            catch { return -1; }

            // E.g. "3c" against "3o" gives -1 and "4c" against "3o" gives 1.
            if (xVal >= yVal)
            {
                if (xVal > yVal) return 1;
                if (xType != 'c') return 1;
                return -1;
            }
            return -1;
        }
    }
}
