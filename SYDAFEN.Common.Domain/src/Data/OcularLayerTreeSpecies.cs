/*
 * Holds one species entry of an ocular layer: the species code, its percent and a sequence number,
 * linked to its layer by OcularLayerId. Mapped values are written through the base Set with their
 * property names. GetProxy, which is public here, returns them by name.
 */
using System;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;
using AbstractIdTracking = SYDAFEN.Common.Utility.Tracking.IdSelfTracking;
using LookupSource = SYDAFEN.Common.Domain.Attributes.LookupSourceAttribute;


namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("OcularLayerTreeSpecies")]
    public class OcularLayerTreeSpecies : AbstractIdTracking
    {
        private Guid _ocularLayerId;
        private int _sequence;
        private string _species;
        private int? _speciesPercent;
        
        /// <summary>
        /// True only when SpeciesPercent has no value and Species passes IsNullOrWhiteSpace. A row
        /// with no percent and a blank Species can be deleted, but any percent, even 0, keeps it.
        /// </summary>
        public bool CanDelete => !SpeciesPercent.HasValue && Species.IsNullOrWhiteSpace();
        /// <summary>
        /// A plain auto-property, so unlike the Guid OcularLayerId it is not written through Set.
        /// </summary>
        public OcularLayer OcularLayer { get; set; }

        [EntityMap]
        public Guid OcularLayerId
        {
            get { return _ocularLayerId; }
            set { Set("OcularLayerId", value, ref _ocularLayerId); }
        }

        [EntityMap]
        public int Sequence
        {
            get { return _sequence; }
            set { Set("Sequence", value, ref _sequence); }
        }

        [EntityMap]
        [LookupSource("TreeSpecies")]
        public string Species
        {
            get { return _species; }
            set { Set("Species", value, ref _species); }
        }

        [EntityMap]
        public int? SpeciesPercent
        {
            get { return _speciesPercent; }
            set { Set("SpeciesPercent", value, ref _speciesPercent); }
        }
#pragma warning disable CS1591
        /// <summary>
        /// A null obj gives null; unknown names go to GetProxyOutOfRange and then yield null.
        /// </summary>
        public static object GetProxy(object obj, String name)
        {
            object retval = null;

            if (obj == null)
                return retval;

            var instance = (OcularLayerTreeSpecies)obj;
            switch (name)
            {
                case "Id": retval = instance.Id; break;
                case "OcularLayer": retval = instance.OcularLayer; break;
                case "OcularLayerId": retval = instance.OcularLayerId; break;
                case "Sequence": retval = instance.Sequence; break;
                case "SpeciesPercent": retval = instance.SpeciesPercent; break;
                case "Species": retval = instance.Species; break;
                default:
                    Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, instance);
                    break;
            }
            return retval;
        }
#pragma warning restore CS1591
    }
}
