/*
 * Extends OcularLayerTreeSpecies with two nullable calculated values, an average height and an
 * average total age, each written through SetNotifiable with its property name. It also adds a
 * static name-to-value lookup that reads these values along with inherited members.
 */
using System;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    public class CalculatedLayerTreeSpecies : OcularLayerTreeSpecies
    {
        #region Properties

        /// <summary>
        /// Null means no average height has been set. The setter hands SetNotifiable the name
        /// "AverageHeight" and this field by reference.
        /// </summary>
        private Nullable<float> _averageHeight;
        public Nullable<float> AverageHeight
        {
            get { return _averageHeight; }
            set { SetNotifiable("AverageHeight", value, ref _averageHeight); }
        }

        private Nullable<Int32> _averageTotalAge;
        public Nullable<Int32> AverageTotalAge
        {
            get { return _averageTotalAge; }
            set { SetNotifiable("AverageTotalAge", value, ref _averageTotalAge); }
        }
        
        #endregion

        #region Related fixup

    #endregion

    #region BaseClass Proxy

        static private object GetProxy(Object obj, string name)
        {
            object retVal = null;
            if (obj != null)
            {
                CalculatedLayerTreeSpecies _t = (CalculatedLayerTreeSpecies)obj;
                switch (name)
                {
                    case "Id": retVal = _t.Id; break;
                    case "AverageHeight": retVal = _t.AverageHeight; break;
                    case "AverageTotalAge": retVal = _t.AverageTotalAge; break;
                    // The key "Layer" returns the inherited OcularLayer, and "LayerId" returns
                    // OcularLayerId, so these lookup keys differ from the property names they
                    // read.
                    case "Layer": retVal = _t.OcularLayer; break;
                    case "LayerId": retVal = _t.OcularLayerId; break;
                    case "Sequence": retVal = _t.Sequence; break;
                    case "SpeciesPercent": retVal = _t.SpeciesPercent; break;
                    case "Species": retVal = _t.Species; break;

                    default: OcularLayerTreeSpecies.GetProxy(obj, name); break;
                }
            }
            return retVal;
        }

        #endregion
    }
}
