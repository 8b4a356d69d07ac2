/*
 * Holds one layer entry of a micro-plot: a layer code, an optional weight, and the parent
 * micro-plot as both a reference and a Guid key. Unlike the other entities here, its EntityMap
 * attribute carries no explicit name. GetProxy reads its members back by name.
 */
#region

using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

#endregion

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap]
    public class RangeMicroPlotLayer : IdSelfTracking
    {
        #region Fields

        private string _code;
        private Guid _rangeMicroPlotId;
        /// <summary>
        /// Nullable, so a layer can exist with a code but no recorded weight.
        /// </summary>
        private float? _weight;

        #endregion

        #region Properties

        [EntityMap]
        [LookupSource("MicroPlotLayer")]
        public string Code
        {
            get => _code;
            set => Set(nameof(Code), value, ref _code);
        }

        /// <summary>
        /// An auto-property, so assignments skip Set and SetObject, unlike Code, Weight and
        /// RangeMicroPlotId.
        /// </summary>
        public RangeMicroPlot RangeMicroPlot { get; set; }

        [EntityMap]
        public Guid RangeMicroPlotId
        {
            get => _rangeMicroPlotId;
            set => Set(nameof(RangeMicroPlotId), value, ref _rangeMicroPlotId);
        }

        [EntityMap]
        public float? Weight
        {
            get => _weight;
            set => Set(nameof(Weight), value, ref _weight);
        }

        #endregion

        private static object GetProxy(object obj, string name)
        {
            object ret = null;
            if (obj != null)
            {
                var val = (RangeMicroPlotLayer) obj;
                switch (name)
                {
                    case "Id":
                        ret = val.Id;
                        break;
                    case "Code":
                        ret = val.Code;
                        break;
                    case "Weight":
                        ret = val.Weight;
                        break;
                    case "RangeMicroPlot":
                        ret = val.RangeMicroPlot;
                        break;
                    case "RangeMicroPlotId":
                        ret = val.RangeMicroPlotId;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, val);
                        break;
                }
            }

            // Returns null for a null obj, for an unknown name if GetProxyOutOfRange returns, and
            // for an unset Weight or Code.
            return ret;
        }
    }
}
