/*
 * Records one numbered shrub tally row for a plot measurement: species, basal diameter class and
 * extance codes, plus an optional frequency count. Most properties assign through Set, but the
 * parent PlotMeasurement and PlotMeasurementId are plain auto-properties. GetProxy reads every
 * listed property back by name.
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
    [EntityMap("ShrubTally")]
    public class ShrubTally : IdSelfTracking
    {
        #region Fields

        private string _basalDiameterClass;
        private string _extance;
        /// <summary>
        /// A nullable count, so a missing frequency is null, not 0.
        /// </summary>
        private int? _frequency;
        /// <summary>
        /// A plain int with no uniqueness or range check in this class; it defaults to 0.
        /// </summary>
        private int _number;
        private string _species;

        #endregion

        #region Properties

        [EntityMap]
        [LookupSource("BasalDiameterClass")]
        public string BasalDiameterClass
        {
            get => _basalDiameterClass;
            set => Set(nameof(BasalDiameterClass), value, ref _basalDiameterClass);
        }

        [EntityMap]
        [LookupSource("ShrubExtance")]
        public string Extance
        {
            get => _extance;
            set => Set(nameof(Extance), value, ref _extance);
        }

        [EntityMap]
        public int? Frequency
        {
            get => _frequency;
            set => Set(nameof(Frequency), value, ref _frequency);
        }

        [EntityMap]
        public int Number
        {
            get => _number;
            set => Set(nameof(Number), value, ref _number);
        }

        /// <summary>
        /// An auto-property, so assigning it makes no Set or SetObject call, unlike Species or
        /// Number.
        /// </summary>
        public PlotMeasurement PlotMeasurement { get; set; }

        /// <summary>
        /// Marked EntityMap, yet it has no backing field and no Set call. It is Guid.Empty until
        /// assigned, and it does not update with the reference above.
        /// </summary>
        [EntityMap]
        public Guid PlotMeasurementId { get; set; }

        [EntityMap]
        [LookupSource("ShrubSpecies")]
        public string Species
        {
            get => _species;
            set => Set(nameof(Species), value, ref _species);
        }

        #endregion

        private static object GetProxy(object obj, string name)
        {
            object ret = null;
            if (obj != null)
            {
                var val = (ShrubTally) obj;
                switch (name)
                {
                    case "Id":
                        ret = val.Id;
                        break;
                    case "BasalDiameterClass":
                        ret = val.BasalDiameterClass;
                        break;
                    case "Extance":
                        ret = val.Extance;
                        break;
                    case "Frequency":
                        ret = val.Frequency;
                        break;
                    case "Number":
                        ret = val.Number;
                        break;
                    case "PlotMeasurement":
                        ret = val.PlotMeasurement;
                        break;
                    case "PlotMeasurementId":
                        // An unset key comes back as a boxed Guid.Empty, not null.
                        ret = val.PlotMeasurementId;
                        break;
                    case "Species":
                        ret = val.Species;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, val);
                        break;
                }
            }

            // A null result can mean a null obj, an unknown name, or an unset string, frequency or
            // parent reference.
            return ret;
        }
    }
}
