/*
 * Wraps a VegetativePlotItem for editing. Its species, sequence number and plot measurement id are
 * exposed directly, and its VegetativeLayerCoverage records are flattened into one height or
 * percentage property per layer code. Each layer property works on the coverage whose
 * ForestCoverLayer equals that code. A write creates that coverage or restores a deleted one, and
 * the coverage is removed once both its height and its percentage are cleared. Percentages travel
 * as coded strings that are converted to and from the stored float on every access, and GetProxy
 * returns the same properties by name.
 */
namespace SYDAFEN.Common.ViewModel.Model.Ecology
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Domain.Data;
    using Utility.BaseClass;
    using Utility.Numerics;
    using Utility.Tracking;

    public class VegetativePlotItemVm : IdSelfTracking
    {
        /// <summary>
        /// These backing fields are passed to Set but never read by the getters, which always go to
        /// VegetativePlotItem or its coverages.
        /// </summary>
        private string _herbsPercentage;
        private float? _lowShrubsHeight;
        private string _lowShrubsPercentage;
        private string _rockPercentage;
        private int _sequenceNumber;
        private string _soilPercentage;
        private string _species;
        private float? _tallShrubsHeight;
        private string _tallShrubsPercentage;
        private string _treePercentage;
        private string _woodPercentage;

        /// <summary>
        /// With no VegetativePlotItem attached, each read returns a new empty collection. In that
        /// case the percentage getters give coded zero and the height getters give null.
        /// </summary>
        public IIdSelfTrackingCollection<VegetativeLayerCoverage> Coverages
        {
            get
            {
                return VegetativePlotItem != null
                    ? VegetativePlotItem.VegetativeLayerCoverages
                    : new IdSelfTrackingCollection<VegetativeLayerCoverage>();
            }
        }

        public string HerbsPercentage
        {
            get { return GetPercentage("C"); }
            set
            {
                // The coverage is updated before Set runs, so anything that reads HerbsPercentage
                // during Set already sees the new value.
                SetPercentage("C", value);
                Set(() => HerbsPercentage, ref _herbsPercentage, value);
            }
        }

        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                // Joins the base ids, the wrapped item's id and the id of every live coverage, and
                // ToList fixes the list at call time. VegetativePlotItem must be set, because it
                // is dereferenced directly.
                return base.InstanceIds.Concat(new[] { VegetativePlotItem.Id })
                    .Concat(VegetativePlotItem.VegetativeLayerCoverages.Select(vlc => vlc.Id))
                    .ToList();
            }
        }

        public float? LowShrubsHeight
        {
            get { return GetHeight("B2"); }
            set
            {
                SetHeight("B2", value);
                Set(() => LowShrubsHeight, ref _lowShrubsHeight, value);
            }
        }

        public string LowShrubsPercentage
        {
            get { return GetPercentage("B2"); }
            set
            {
                SetPercentage("B2", value);
                Set(() => LowShrubsPercentage, ref _lowShrubsPercentage, value);
            }
        }

        public Guid PlotMeasurementId
        {
            get { return VegetativePlotItem.PlotMeasurementId; }
            set { VegetativePlotItem.PlotMeasurementId = value; }
        }

        public string RockPercentage
        {
            get { return GetPercentage("DR"); }
            set
            {
                SetPercentage("DR", value);
                Set(() => RockPercentage, ref _rockPercentage, value);
            }
        }

        public int SequenceNumber
        {
            get { return VegetativePlotItem.SequenceNumber; }
            set
            {
                VegetativePlotItem.SequenceNumber = value;
                Set(() => SequenceNumber, ref _sequenceNumber, value);
            }
        }

        public string SoilPercentage
        {
            get { return GetPercentage("DH"); }
            set
            {
                SetPercentage("DH", value);
                Set(() => SoilPercentage, ref _soilPercentage, value);
            }
        }

        public string Species
        {
            get { return VegetativePlotItem.Species; }
            set
            {
                VegetativePlotItem.Species = value;
                Set(() => Species, ref _species, value);
            }
        }

        public float? TallShrubsHeight
        {
            get { return GetHeight("B1"); }
            set
            {
                SetHeight("B1", value);
                Set(() => TallShrubsHeight, ref _tallShrubsHeight, value);
            }
        }

        public string TallShrubsPercentage
        {
            get { return GetPercentage("B1"); }
            set
            {
                SetPercentage("B1", value);
                Set(() => TallShrubsPercentage, ref _tallShrubsPercentage, value);
            }
        }

        public string TreePercentage
        {
            get { return GetPercentage("A"); }
            set
            {
                SetPercentage("A", value);
                Set(() => TreePercentage, ref _treePercentage, value);
            }
        }

        /// <summary>
        /// PlotMeasurementId, SequenceNumber, Species and InstanceIds dereference this without a
        /// null check. The layer getters go through Coverages instead, which handles a null item.
        /// </summary>
        public VegetativePlotItem VegetativePlotItem { get; set; }

        public string WoodPercentage
        {
            get { return GetPercentage("DW"); }
            set
            {
                SetPercentage("DW", value);
                Set(() => WoodPercentage, ref _woodPercentage, value);
            }
        }

        private float? GetHeight(string forestCoverLayer)
        {
            // SingleOrDefault throws if two coverages share a layer code. GetOrCreateCoverage only
            // adds a coverage when none exists for that code, which keeps each code to at most
            // one.
            VegetativeLayerCoverage coverage = Coverages.SingleOrDefault(vlc => vlc.ForestCoverLayer == forestCoverLayer);
            return coverage != null ? coverage.AverageHeight : null;
        }

        private VegetativeLayerCoverage GetOrCreateCoverage(string forestCoverLayer)
        {
            // A coverage is added only when no live coverage has this layer code; otherwise the
            // existing one is returned untouched.
            if (Coverages.All(coverage => coverage.ForestCoverLayer != forestCoverLayer))
            {
                // A coverage removed earlier for the same layer is taken back from the
                // collection's Deleted list, so clearing a layer and entering it again reuses that
                // entity and its Id. A new placeholder linked to the plot item's Id is built only
                // when no such coverage is found.
                VegetativeLayerCoverage coverage = ((ISelfTracking)Coverages).Deleted
                    .Cast<VegetativeLayerCoverage>()
                    .SingleOrDefault(deleted => deleted.ForestCoverLayer == forestCoverLayer) ??
                    new VegetativeLayerCoverage
                    {
                        ForestCoverLayer = forestCoverLayer,
                        VegetativePlotItemId = VegetativePlotItem.Id,
                        IsPlaceHolder = true
                    };

                Coverages.Add(coverage);
            }

            // The collection is queried again because the coverage variable is scoped to the if
            // block. This single query covers both the existing case and the newly added case.
            return Coverages.SingleOrDefault(layer => layer.ForestCoverLayer == forestCoverLayer);
        }

        private string GetPercentage(string forestCoverLayer)
        {
            VegetativeLayerCoverage coverage = Coverages.SingleOrDefault(vlc => vlc.ForestCoverLayer == forestCoverLayer);
            // For example, if there is no A coverage, 0 goes to FloatToCodedString, so an absent
            // layer reads the same as a zero percentage.
            return (coverage != null ? coverage.Percentage : 0).FloatToCodedString();
        }

        /// <summary>
        /// Returns the value of a property by its name. A null object gives null, and an unknown
        /// name is passed to ProxyData.GetProxyOutOfRange with result left null. A new property
        /// needs its own case here, or it falls to the default branch.
        /// </summary>
        [Proxy]
        private static object GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                var item = (VegetativePlotItemVm)obj;

                switch (name)
                {
                    case "Id":
                        result = item.Id;
                        break;
                    case "Coverages":
                        result = item.Coverages;
                        break;
                    case "HerbsPercentage":
                        result = item.HerbsPercentage;
                        break;
                    case "LowShrubsHeight":
                        result = item.LowShrubsHeight;
                        break;
                    case "LowShrubsPercentage":
                        result = item.LowShrubsPercentage;
                        break;
                    case "PlotMeasurementId":
                        result = item.PlotMeasurementId;
                        break;
                    case "RockPercentage":
                        result = item.RockPercentage;
                        break;
                    case "SequenceNumber":
                        result = item.SequenceNumber;
                        break;
                    case "SoilPercentage":
                        result = item.SoilPercentage;
                        break;
                    case "Species":
                        result = item.Species;
                        break;
                    case "TallShrubsHeight":
                        result = item.TallShrubsHeight;
                        break;
                    case "TallShrubsPercentage":
                        result = item.TallShrubsPercentage;
                        break;
                    case "TreePercentage":
                        result = item.TreePercentage;
                        break;
                    case "VegetativePlotItem":
                        result = item.VegetativePlotItem;
                        break;
                    case "WoodPercentage":
                        result = item.WoodPercentage;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, item);
                        break;
                }
            }

            return result;
        }

        private void SetHeight(string forestCoverLayer, float? height)
        {
            // A coverage is fetched or created even when clearing, so clearing a layer that had no
            // coverage first adds a placeholder and may then remove it.
            VegetativeLayerCoverage coverage = GetOrCreateCoverage(forestCoverLayer);
            if (height != null)
            {
                coverage.AverageHeight = height;
            }
            else
            {
                coverage.AverageHeight = null;
                // Clearing the height drops the layer only when its percentage is also zero. For
                // example, B1 at 30 keeps its record with a null height, while B1 at 0 is removed.
                if (coverage.Percentage.EqualsZero())
                    Coverages.Remove(coverage);
            }
        }

        private void SetPercentage(string forestCoverLayer, string percentage)
        {
            VegetativeLayerCoverage coverage = GetOrCreateCoverage(forestCoverLayer);
            if (percentage != null)
            {
                // Upper-casing first means lower-case letters in coded input are converted as
                // their upper-case form.
                coverage.Percentage = percentage.ToUpper().CodedStringToFloat();
            }
            else
            {
                // A null percentage removes the layer only when no height remains; if a height is
                // set, the coverage stays.
                if (coverage.AverageHeight == null)
                    Coverages.Remove(coverage);
            }
        }
    }
}
