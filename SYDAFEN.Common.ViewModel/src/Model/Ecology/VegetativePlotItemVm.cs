/*
 * Wraps a VegetativePlotItem domain object. Percentages (coded strings) and average heights for
 * each layer are read from and written into its VegetativeLayerCoverages rows. Species,
 * SequenceNumber and PlotMeasurementId pass straight through to the item. Setters write to the
 * domain object first and then call Set to store the value and raise notification. Coverage rows
 * are found or created by GetOrCreateCoverage and removed once both percentage and height are
 * empty. Coverages is the only member that checks VegetativePlotItem for null; the others
 * dereference it directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;

// ReSharper disable once CheckNamespace

namespace SYDAFEN.Common.ViewModel.Model.Ecology
{
    public class VegetativePlotItemVm : IdSelfTracking
    {
        /// <summary>
        /// These fields only receive what Set stores. All getters read the domain item or its
        /// coverages instead.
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
        /// When VegetativePlotItem is null, each read returns a new empty collection, so anything
        /// added to it is not kept.
        /// </summary>
        public IIdSelfTrackingCollection<VegetativeLayerCoverage> Coverages
        {
            get
            {
                if (VegetativePlotItem == null)
                    return new IdSelfTrackingCollection<VegetativeLayerCoverage>();
                return VegetativePlotItem.VegetativeLayerCoverages;
            }
        }

        public string HerbsPercentage
        {
            get => GetPercentage("C");
            set
            {
                SetPercentage("C", value);
                Set(nameof(HerbsPercentage), value, ref _herbsPercentage);
            }
        }

        /// <summary>
        /// Combines the base ids, the wrapped item's Id and each coverage Id. It dereferences
        /// VegetativePlotItem directly, so it throws if the item is null.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds =>
            base.InstanceIds
                .Concat(new[]
                {
                    VegetativePlotItem.Id
                })
                .Concat(VegetativePlotItem.VegetativeLayerCoverages.Select(vlc => vlc.Id)).ToList();

        public float? LowShrubsHeight
        {
            get => GetHeight("B2");
            set
            {
                SetHeight("B2", value);
                Set(nameof(LowShrubsHeight), value, ref _lowShrubsHeight);
            }
        }

        public string LowShrubsPercentage
        {
            get => GetPercentage("B2");
            set
            {
                SetPercentage("B2", value);
                Set(nameof(LowShrubsPercentage), value, ref _lowShrubsPercentage);
            }
        }

        /// <summary>
        /// Passes straight through to the domain item with no change notification, unlike
        /// SequenceNumber and Species.
        /// </summary>
        public Guid PlotMeasurementId
        {
            get => VegetativePlotItem.PlotMeasurementId;
            set => VegetativePlotItem.PlotMeasurementId = value;
        }

        public string RockPercentage
        {
            get => GetPercentage("DR");
            set
            {
                SetPercentage("DR", value);
                Set(nameof(RockPercentage), value, ref _rockPercentage);
            }
        }

        /// <summary>
        /// The value is written to the domain item before Set, so a listener reading the getter
        /// sees the new number.
        /// </summary>
        public int SequenceNumber
        {
            get => VegetativePlotItem.SequenceNumber;
            set
            {
                VegetativePlotItem.SequenceNumber = value;
                Set(nameof(SequenceNumber), value, ref _sequenceNumber);
            }
        }

        public string SoilPercentage
        {
            get => GetPercentage("DH");
            set
            {
                SetPercentage("DH", value);
                Set(nameof(SoilPercentage), value, ref _soilPercentage);
            }
        }

        public string Species
        {
            get => VegetativePlotItem.Species;
            set
            {
                VegetativePlotItem.Species = value;
                Set(nameof(Species), value, ref _species);
            }
        }

        public float? TallShrubsHeight
        {
            get => GetHeight("B1");
            set
            {
                SetHeight("B1", value);
                Set(nameof(TallShrubsHeight), value, ref _tallShrubsHeight);
            }
        }

        public string TallShrubsPercentage
        {
            get => GetPercentage("B1");
            set
            {
                SetPercentage("B1", value);
                Set(nameof(TallShrubsPercentage), value, ref _tallShrubsPercentage);
            }
        }

        public string TreePercentage
        {
            get => GetPercentage("A");
            set
            {
                SetPercentage("A", value);
                Set(nameof(TreePercentage), value, ref _treePercentage);
            }
        }

        public VegetativePlotItem VegetativePlotItem { get; set; }

        public string WoodPercentage
        {
            get => GetPercentage("DW");
            set
            {
                SetPercentage("DW", value);
                Set(nameof(WoodPercentage), value, ref _woodPercentage);
            }
        }

        /// <summary>
        /// Returns null both when no row exists for the layer and when the row has no height.
        /// </summary>
        private float? GetHeight(string forestCoverLayer)
        {
            var coverage = Coverages.SingleOrDefault(vlc => vlc.ForestCoverLayer == forestCoverLayer);

            if (coverage == null)
                return null;

            return coverage.AverageHeight;
        }

        /// <summary>
        /// Same lookup as the summary view model: an active row, else a deleted row with the same
        /// code, else a new placeholder linked to the item's Id. Here the row is added with
        /// tracking left on and without ResetTracking.
        /// </summary>
        private VegetativeLayerCoverage GetOrCreateCoverage(string forestCoverLayer)
        {
            if (Coverages.All(coverage => coverage.ForestCoverLayer != forestCoverLayer))
            {
                var coverage = Coverages
                                   .Deleted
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

            return Coverages.SingleOrDefault(layer => layer.ForestCoverLayer == forestCoverLayer);
        }

        private string GetPercentage(string forestCoverLayer)
        {
            var coverage = Coverages.SingleOrDefault(vlc => vlc.ForestCoverLayer == forestCoverLayer);

            // A missing row formats 0f. For example, with no "DR" row, RockPercentage returns
            // FloatToCodedString(0f) rather than a formatted null.
            return ((coverage != null) ? coverage.Percentage : 0f).FloatToCodedString();
        }
        /// <summary>
        /// Returns the named member's value for the proxy lookup. A null obj returns null. An
        /// unknown name is passed to ProxyData.GetProxyOutOfRange, and result stays null if that
        /// call returns.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                var shrubPlotItemVm = (VegetativePlotItemVm) obj;
                switch (name)
                {
                    case "Id": result = shrubPlotItemVm.Id; break;
                    case "Coverages": result = shrubPlotItemVm.Coverages; break;
                    case "HerbsPercentage": result = shrubPlotItemVm.HerbsPercentage; break;
                    case "LowShrubsHeight": result = shrubPlotItemVm.LowShrubsHeight; break;
                    case "LowShrubsPercentage": result = shrubPlotItemVm.LowShrubsPercentage; break;
                    case "PlotMeasurementId": result = shrubPlotItemVm.PlotMeasurementId; break;
                    case "RockPercentage": result = shrubPlotItemVm.RockPercentage; break;
                    case "SequenceNumber": result = shrubPlotItemVm.SequenceNumber; break;
                    case "SoilPercentage": result = shrubPlotItemVm.SoilPercentage; break;
                    case "Species": result = shrubPlotItemVm.Species; break;
                    case "TallShrubsHeight": result = shrubPlotItemVm.TallShrubsHeight; break;
                    case "TallShrubsPercentage": result = shrubPlotItemVm.TallShrubsPercentage; break;
                    case "TreePercentage": result = shrubPlotItemVm.TreePercentage; break;
                    case "VegetativePlotItem": result = shrubPlotItemVm.VegetativePlotItem; break;
                    case "WoodPercentage": result = shrubPlotItemVm.WoodPercentage; break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, shrubPlotItemVm);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Clearing a height removes the coverage only if its percentage is zero; otherwise the row
        /// stays with no height.
        /// </summary>
        private void SetHeight(string forestCoverLayer, float? height)
        {
            // A row is fetched or created even for a null height, so clearing a layer with no row
            // adds a placeholder and, with its zero percentage, removes it again.
            var coverage = GetOrCreateCoverage(forestCoverLayer);
            if (height != null)
                coverage.AverageHeight = height;
            else
            {
                coverage.AverageHeight = null;
                if (coverage.Percentage.EqualsZero())
                    Coverages.Remove(coverage);
            }
        }

        /// <summary>
        /// A null percentage leaves the stored Percentage as it is. The row is removed only when it
        /// also has no AverageHeight; otherwise it stays unchanged.
        /// </summary>
        private void SetPercentage(string forestCoverLayer, string percentage)
        {
            var coverage = GetOrCreateCoverage(forestCoverLayer);
            if (percentage != null)
                coverage.Percentage = percentage.ToUpper().CodedStringToFloat();
            else
            {
                if (coverage.AverageHeight == null)
                    Coverages.Remove(coverage);
            }
        }
        
    }
}
