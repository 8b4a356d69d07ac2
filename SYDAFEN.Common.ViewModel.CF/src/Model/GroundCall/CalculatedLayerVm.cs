/*
 * Holds a read-only set of figures for one layer: two average heights, two average total ages,
 * basal area, density, a layer code, a species composition string, a free-text OcularSpecies
 * string and a tracked collection of tree species entries. Most values sit in backing fields and
 * are written through SetNotifiable. OcularSpecies and TreeSpecies are plain auto-properties
 * instead. A private static GetProxy maps a property name string to the current value of that
 * property on a given instance.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.ViewModel.Model.GroundCall
{
    public class CalculatedLayerVm : IdSelfTracking
    {
        /// <summary>
        /// Every new instance starts with the inherited IsReadOnly flag set to true, and nothing in
        /// this class clears it again.
        /// </summary>
        public CalculatedLayerVm()
        {
            IsReadOnly = true;
        }

        private float? _averageHeight1;

        /// <summary>
        /// Each notifiable property here follows one pattern: the getter returns the backing field,
        /// and the setter passes the property expression, the new value and the field by reference
        /// to SetNotifiable. The field is never assigned directly in this class.
        /// </summary>
        public float? AverageHeight1
        {
            get
            {
                return _averageHeight1;
            }
            set
            {
                SetNotifiable(() => AverageHeight1, value, ref _averageHeight1);
            }
        }

        private float? _averageHeight2;

        public float? AverageHeight2
        {
            get
            {
                return _averageHeight2;
            }
            set
            {
                SetNotifiable(() => AverageHeight2, value, ref _averageHeight2);
            }
        }

        private int? _averageTotalAge1;

        public int? AverageTotalAge1
        {
            get
            {
                return _averageTotalAge1;
            }
            set
            {
                SetNotifiable(() => AverageTotalAge1, value, ref _averageTotalAge1);
            }
        }

        private int? _averageTotalAge2;

        public int? AverageTotalAge2
        {
            get
            {
                return _averageTotalAge2;
            }
            set
            {
                SetNotifiable(() => AverageTotalAge2, value, ref _averageTotalAge2);
            }
        }

        private int? _basalArea;

        public int? BasalArea
        {
            get
            {
                return _basalArea;
            }
            set
            {
                SetNotifiable(() => BasalArea, value, ref _basalArea);
            }
        }

        private string _code;

        [LookupSource("Layer")]
        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                SetNotifiable(() => Code, value, ref _code);
            }
        }

        private int? _density;

        public int? Density
        {
            get
            {
                return _density;
            }
            set
            {
                SetNotifiable(() => Density, value, ref _density);
            }
        }

        private string _speciesComposition;

        public string SpeciesComposition
        {
            get
            {
                return _speciesComposition;
            }
            set
            {
                SetNotifiable(() => SpeciesComposition, value, ref _speciesComposition);
            }
        }

        /// <summary>
        /// Unlike the properties above, OcularSpecies and TreeSpecies are auto-properties, so
        /// assigning them bypasses SetNotifiable.
        /// </summary>
        public string OcularSpecies { get; set; }

        public IIdSelfTrackingCollection<CalculatedLayerTreeSpecies> TreeSpecies { get; set; }

        /// <summary>
        /// Returns null when obj is null. Otherwise it casts obj to CalculatedLayerVm, which throws
        /// for any other type, and returns the property whose name matches exactly and
        /// case-sensitively. An unmatched name is handed to ProxyData.GetProxyOutOfRange, and the
        /// method still returns null because that call's result is not stored. Nullable values come
        /// back boxed, so an unset AverageHeight1 yields null, not zero.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object ret = null;

            if (obj != null)
            {
                var ocularLayerVm = (CalculatedLayerVm)obj;
                switch (name)
                {
                    case "Id": ret = ocularLayerVm.Id; break;
                    case "AverageHeight1": ret = ocularLayerVm.AverageHeight1; break;
                    case "AverageHeight2": ret = ocularLayerVm.AverageHeight2; break;
                    case "AverageTotalAge1": ret = ocularLayerVm.AverageTotalAge1; break;
                    case "AverageTotalAge2": ret = ocularLayerVm.AverageTotalAge2; break;
                    case "BasalArea": ret = ocularLayerVm.BasalArea; break;
                    case "Code": ret = ocularLayerVm.Code; break;
                    case "Density": ret = ocularLayerVm.Density; break;
                    case "SpeciesComposition": ret = ocularLayerVm.SpeciesComposition; break;
                    case "OcularSpecies": ret = ocularLayerVm.OcularSpecies; break;
                    case "TreeSpecies": ret = ocularLayerVm.TreeSpecies; break;
                    default: ProxyData.GetProxyOutOfRange(name, ocularLayerVm); break;
                }
            }

            return ret;
        }
    }
}
