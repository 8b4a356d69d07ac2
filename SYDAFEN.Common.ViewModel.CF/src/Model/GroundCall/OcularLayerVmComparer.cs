using System.Collections.Generic;

namespace SYDAFEN.Common.ViewModel.Model.GroundCall
{
    /// <summary>
    /// Orders ocular layers by Code: numeric codes rise in numeric order, non-numeric codes come
    /// after them, and "D" always comes last.
    /// </summary>
    public class OcularLayerVmComparer : IComparer<OcularLayerVm>
    {
        #region IComparer<OcularLayerVm> Members

        public int Compare(OcularLayerVm x, OcularLayerVm y)
        {
            // Equal codes, including two "D" codes, count as the same position.
            if (x.Code == y.Code)
            {
                return 0;
            }
            // "D" is checked before any parsing, so it goes after every other code, even ones that
            // cannot be parsed.
            if (x.Code == "D")
            {
                return 1;
            }
            if (y.Code == "D")
            {
                return -1;
            }
            int xi = 0;
            try
            {
                // A code that does not parse as an int goes after a numeric y. When both are
                // non-numeric, they are ordered by their text.
                xi = int.Parse(x.Code);
            }
            catch
            {
                int yNumber;
                if (int.TryParse(y.Code, out yNumber))
                {
                    return 1;
                }
                return string.CompareOrdinal(x.Code, y.Code);
            }
            int yi = 0;
            try
            {
                // Reached only when x parsed, so a numeric x goes before a non-numeric y.
                yi = int.Parse(y.Code);
            }
            catch
            {
                return -1;
            }
            // Equal numbers with different text, such as "1" and "01", are ordered by their text.
            if (xi == yi)
            {
                return string.CompareOrdinal(x.Code, y.Code);
            }
            if (xi > yi)
            {
                return 1;
            }
            return -1;
        }

        #endregion
    }
}
