/*
 * Holds read-only calculated layer figures and two sort orders for layer codes. CalculatedLayerVm
 * exposes nullable stand measures whose setters go through SetNotifiable, and a static GetProxy
 * that reads any of its properties by name. OcularLayerVmComparer orders ocular layers by Code:
 * numeric codes come first in numeric order, then text codes, and "D" comes last.
 * CalculatedLayerVmComparer orders calculated layers by the first two characters of Code and puts
 * codes starting with 'D' last. The comparers keep no state, so one instance can be reused for any
 * number of sorts.
 */
namespace SYDAFEN.Common.ViewModel.Model.GroundCall
{
    using System.Collections.Generic;
    using Domain.Attributes;
    using Domain.Data;
    using SYDAFEN.Common.Utility.BaseClass;
    using SYDAFEN.Common.Utility.Tracking;



    public class CalculatedLayerVm : IdSelfTracking
    {
        private float? _averageHeight1;
        private float? _averageHeight2;
        private int? _averageTotalAge1;
        private int? _averageTotalAge2;
        private int? _basalArea;
        private string _code;
        private int? _density;
        private string _speciesComposition;

        public CalculatedLayerVm()
        {
            // Every instance starts read-only, and nothing in this class clears the flag.
            IsReadOnly = true;
        }

        public float? AverageHeight1
        {
            get { return _averageHeight1; }
            set { SetNotifiable(nameof(AverageHeight1), value, ref _averageHeight1); }
        }

        public float? AverageHeight2
        {
            get { return _averageHeight2; }
            set { SetNotifiable(nameof(AverageHeight2), value, ref _averageHeight2); }
        }

        public int? AverageTotalAge1
        {
            get { return _averageTotalAge1; }
            set { SetNotifiable(nameof(AverageTotalAge1), value, ref _averageTotalAge1); }
        }

        public int? AverageTotalAge2
        {
            get { return _averageTotalAge2; }
            set { SetNotifiable(nameof(AverageTotalAge2), value, ref _averageTotalAge2); }
        }

        public int? BasalArea
        {
            get { return _basalArea; }
            set { SetNotifiable(nameof(BasalArea), value, ref _basalArea); }
        }

        [LookupSource("Layer")]
        public string Code
        {
            get { return _code; }
            set { SetNotifiable(nameof(Code), value, ref _code); }
        }

        public int? Density
        {
            get { return _density; }
            set { SetNotifiable(nameof(Density), value, ref _density); }
        }

        public string SpeciesComposition
        {
            get { return _speciesComposition; }
            set { SetNotifiable(nameof(SpeciesComposition), value, ref _speciesComposition); }
        }

        /// <summary>
        /// OcularSpecies and TreeSpecies are plain auto-properties, so setting them bypasses
        /// SetNotifiable, unlike the properties above.
        /// </summary>
        public string OcularSpecies { get; set; }

        public IIdSelfTrackingCollection<CalculatedLayerTreeSpecies> TreeSpecies { get; set; }

        /// <summary>
        /// Returns the named property's value, boxed, or null when obj is null. An unknown name is
        /// passed to ProxyData.GetProxyOutOfRange, and the method then returns null. obj must be a
        /// CalculatedLayerVm, or the cast throws InvalidCastException.
        /// </summary>
        static object GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                switch (name)
                {
                    case "Id":
                        result = ((CalculatedLayerVm)obj).Id;
                        break;
                    case "AverageHeight1":
                        result = ((CalculatedLayerVm)obj).AverageHeight1;
                        break;
                    case "AverageHeight2":
                        result = ((CalculatedLayerVm)obj).AverageHeight2;
                        break;
                    case "AverageTotalAge1":
                        result = ((CalculatedLayerVm)obj).AverageTotalAge1;
                        break;
                    case "AverageTotalAge2":
                        result = ((CalculatedLayerVm)obj).AverageTotalAge2;
                        break;
                    case "BasalArea":
                        result = ((CalculatedLayerVm)obj).BasalArea;
                        break;
                    case "Code":
                        result = ((CalculatedLayerVm)obj).Code;
                        break;
                    case "Density":
                        result = ((CalculatedLayerVm)obj).Density;
                        break;
                    case "SpeciesComposition":
                        result = ((CalculatedLayerVm)obj).SpeciesComposition;
                        break;
                    case "OcularSpecies":
                        result = ((CalculatedLayerVm)obj).OcularSpecies;
                        break;
                    case "TreeSpecies":
                        result = ((CalculatedLayerVm)obj).TreeSpecies;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, ((CalculatedLayerVm)obj));
                        break;
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Example traces: "2" against "10" parses both codes and returns -1 because 2 &lt; 10; "D"
    /// against "3" returns 1 before any parsing.
    /// </summary>
    public class OcularLayerVmComparer : IComparer<OcularLayerVm>
    {
        public int Compare(OcularLayerVm x, OcularLayerVm y)
        {
            // Equal codes return 0 before any parsing, and this includes two null codes.
            if (x.Code == y.Code)
            {
                return 0;
            }
            // "D" sorts after every other code, whether numeric or not.
            if (x.Code == "D")
            {
                return 1;
            }
            if (y.Code == "D")
            {
                return -1;
            }
            var xNumeric = 0;
            try
            {
                // A code that is not an integer sorts after any numeric code; two non-numeric
                // codes are ordered by their text.
                xNumeric = int.Parse(x.Code);
            }
            catch
            {
                return int.TryParse(y.Code, out _) ? 1 : string.CompareOrdinal(x.Code, y.Code);
            }

            var yNumeric = 0;
            try
            {
                yNumeric = int.Parse(y.Code);
            }
            catch
            {
                // x parsed as a number and y did not, so x sorts first.
                return -1;
            }

            if (xNumeric < yNumeric)
            {
                return -1;
            }

            // Equal numbers with different text, such as "01" and "1", are ordered by their text.
            return xNumeric == yNumeric ? string.CompareOrdinal(x.Code, y.Code) : 1;
        }
    }


    /// <summary>
    /// Orders by Code's first character, where digits are compared by value, and then by the second
    /// character. Each Code must have at least two characters, because Code[1] is read as soon as
    /// the codes differ. Example: "1c" against "2o" returns -1 on the first digits, and "2c"
    /// against "2o" returns -1 because x's second character is 'c'.
    /// </summary>
    public class CalculatedLayerVmComparer : IComparer<CalculatedLayerVm>
    {
        public int Compare(CalculatedLayerVm x, CalculatedLayerVm y)
        {
            if (x.Code == y.Code)
            {
                return 0;
            }
            var xNumeric = 0;
            var xFirst = x.Code[0];
            var yNumeric = 0;
            var yFirst = y.Code[0];
            var xSeconde = x.Code[1];
            var ySeconde = y.Code[1];

            // A code starting with 'D' sorts after all others. Between two such codes, x sorts
            // first only when its second character is 'c'.
            if (xFirst == 'D')
            {
                if (yFirst != 'D')
                {
                    return 1;
                }

                if ( xSeconde!='c')
                {
                    return 1;
                }
                return -1;
            }

            // x does not start with 'D' at this point, since that case returned above, so x sorts
            // first.
            if (yFirst == 'D')
            {
                if (xFirst != 'D')
                {
                    return -1;
                }

                if ( ySeconde!='o')
                {
                    return -1;
                }
                return 1;
            }

            // A first character that is not a digit makes int.Parse throw on the one-character
            // string, and the catch places that code after a digit.
            try
            {
                xNumeric = int.Parse(xFirst.ToString());
            }
            catch
            {
                return 1;
            }

            try
            {
                yNumeric = int.Parse(yFirst.ToString());
            }
            catch
            {
                return -1;
            }

            if (xNumeric > yNumeric)
            {
                return 1;
            }

            if (xNumeric < yNumeric)
            {
                return -1;
            }

            // When the first digits match, x sorts first if its second character is 'c' and after
            // y otherwise; this step never returns 0.
            if (xSeconde != 'c')
            {
                return 1;
            }

            return -1;
        }
    }
}
