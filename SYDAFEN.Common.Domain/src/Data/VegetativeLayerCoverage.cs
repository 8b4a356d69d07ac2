/*
 * Stores one forest cover layer's percentage and average height for a vegetative plot item as a
 * change-tracked, mapped entity. Each property declared here writes through the base class Set or
 * SetObject under its own name. GetProxy reads any of them, plus Id, by name.
 */
using System;

using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("VegetativeLayerCoverage")]
    public class VegetativeLayerCoverage : IdSelfTracking
    {
        private float? _averageHeight;
        private string _forestCoverLayer;
        private float _percentage;
        private VegetativePlotItem _vegetativePlotItem;
        private Guid _vegetativePlotItemId;

        [EntityMap]
        public float? AverageHeight
        {
            get => _averageHeight;
            set => Set(nameof(AverageHeight), value, ref _averageHeight);
        }

        /// <summary>
        /// Tied to the ForestCoverLayer lookup by the LookupSource attribute.
        /// </summary>
        [LookupSource("ForestCoverLayer")]
        [EntityMap]
        public string ForestCoverLayer
        {
            get => _forestCoverLayer;
            set => Set(nameof(ForestCoverLayer), value, ref _forestCoverLayer);
        }

        /// <summary>
        /// Unlike AverageHeight, Percentage is not nullable, so an unset value reads as 0.
        /// </summary>
        [EntityMap]
        public float Percentage
        {
            get => _percentage;
            set => Set(nameof(Percentage), value, ref _percentage);
        }

        /// <summary>
        /// The related item is assigned through SetObject rather than Set and carries no EntityMap.
        /// VegetativePlotItemId is the mapped link to it.
        /// </summary>
        public VegetativePlotItem VegetativePlotItem
        {
            get => _vegetativePlotItem;
            set => SetObject(nameof(VegetativePlotItem), value, ref _vegetativePlotItem);
        }

        [EntityMap]
        public Guid VegetativePlotItemId
        {
            get => _vegetativePlotItemId;
            set => Set(nameof(VegetativePlotItemId), value, ref _vegetativePlotItemId);
        }

        /// <summary>
        /// Returns the named property's value, or null for a null obj. Any name outside the switch
        /// goes to GetProxyOutOfRange, and pr stays null when that call returns.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object pr = null;
            if (obj is not null)
            {
                VegetativeLayerCoverage gbl = (VegetativeLayerCoverage)obj;
                switch (name)
                {
                    case "Id":
                        pr = gbl.Id;
                        break;
                    case "AverageHeight":
                        pr = gbl.AverageHeight;
                        break;
                    case "ForestCoverLayer":
                        pr = gbl.ForestCoverLayer;
                        break;
                    case "Percentage":
                        pr = gbl.Percentage;
                        break;
                    case "VegetativePlotItem":
                        pr = gbl.VegetativePlotItem;
                        break;
                    case "VegetativePlotItemId":
                        pr = gbl.VegetativePlotItemId;
                        break;
                    default:
                        SYDAFEN.Common.Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, gbl);
                        break;
                }
            }
            return pr;
        }
    }
}
