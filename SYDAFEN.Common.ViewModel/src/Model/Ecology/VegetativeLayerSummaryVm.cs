/*
 * Presents estimated and measured cover percentages for each vegetative layer as coded strings,
 * backed by VegetativeLayerSummary rows in Summaries with one row per layer code. Each getter
 * finds its layer's row and formats the stored float with FloatToCodedString. Each setter first
 * writes the parsed value into that row through GetOrCreateSummary, which revives a deleted row or
 * adds a placeholder. It then passes the raw string to SetNotifiable. Clearing one value removes
 * the row once the other value is also empty. GetProxy gives read access to the members by name.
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
    public class VegetativeLayerSummaryVm : IdSelfTracking
    {
        /// <summary>
        /// These fields only receive what SetNotifiable stores. The getters never read them and
        /// always derive their value from Summaries.
        /// </summary>
        private string _herbsEstimatedPercentage;
        private string _herbsMeasuredPercentage;
        private string _lowShrubsEstimatedPercentage;
        private string _lowShrubsMeasuredPercentage;
        private string _rockEstimatedPercentage;
        private string _rockMeasuredPercentage;
        private string _soilEstimatedPercentage;
        private string _soilMeasuredPercentage;
        private string _tallShrubsEstimatedPercentage;
        private string _tallShrubsMeasuredPercentage;
        private string _treeEstimatedPercentage;
        private string _treeMeasuredPercentage;
        private string _woodEstimatedPercentage;
        private string _woodMeasuredPercentage;

        public VegetativeLayerSummaryVm()
        {
            // Summaries starts empty, so every getter formats a null value until a setter or
            // caller adds rows.
            Summaries = new IdSelfTrackingCollection<VegetativeLayerSummary>();
        }

        /// <summary>
        /// Each Estimated/Measured pair maps to one layer code, here "C". The row is updated before
        /// SetNotifiable runs, so a listener that reads the getter on notification already sees the
        /// new value.
        /// </summary>
        public string HerbsEstimatedPercentage
        {
            get => GetEstimatedPercentage("C");
            set
            {
                SetEstimatedPercentage("C", value);
                SetNotifiable(nameof(HerbsEstimatedPercentage), value, ref _herbsEstimatedPercentage);
            }
        }

        public string HerbsMeasuredPercentage
        {
            get => GetMeasuredPercentage("C");
            set
            {
                SetMeasuredPercentage("C", value);
                SetNotifiable(nameof(HerbsMeasuredPercentage), value, ref _herbsMeasuredPercentage);
            }
        }

        /// <summary>
        /// Adds the Id of every current summary row to the base ids. ToList takes a snapshot, so
        /// later changes to Summaries do not change an already returned sequence.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds => base.InstanceIds.Concat(Summaries.Select(vlc => vlc.Id)).ToList();
        public string LowShrubsEstimatedPercentage
        {
            get => GetEstimatedPercentage("B2");
            set
            {
                SetEstimatedPercentage("B2", value);
                SetNotifiable(nameof(LowShrubsEstimatedPercentage), value, ref _lowShrubsEstimatedPercentage);
            }
        }

        public string LowShrubsMeasuredPercentage
        {
            get => GetMeasuredPercentage("B2");
            set
            {
                SetMeasuredPercentage("B2", value);
                SetNotifiable(nameof(LowShrubsMeasuredPercentage), value, ref _lowShrubsMeasuredPercentage);
            }
        }

        /// <summary>
        /// Copied onto a newly created placeholder row in GetOrCreateSummary. Changing it later
        /// does not update rows that already exist.
        /// </summary>
        public Guid PlotMeasurementId { get; set; }

        public string RockEstimatedPercentage
        {
            get => GetEstimatedPercentage("DR");
            set
            {
                SetEstimatedPercentage("DR", value);
                SetNotifiable(nameof(RockEstimatedPercentage), value, ref _rockEstimatedPercentage);
            }
        }

        public string RockMeasuredPercentage
        {
            get => GetMeasuredPercentage("DR");
            set
            {
                SetMeasuredPercentage("DR", value);
                SetNotifiable(nameof(RockMeasuredPercentage), value, ref _rockMeasuredPercentage);
            }
        }

        public string SoilEstimatedPercentage
        {
            get => GetEstimatedPercentage("DH");
            set
            {
                SetEstimatedPercentage("DH", value);
                SetNotifiable(nameof(SoilEstimatedPercentage), value, ref _soilEstimatedPercentage);
            }
        }

        public string SoilMeasuredPercentage
        {
            get => GetMeasuredPercentage("DH");
            set
            {
                SetMeasuredPercentage("DH", value);
                SetNotifiable(nameof(SoilMeasuredPercentage), value, ref _soilMeasuredPercentage);
            }
        }

        /// <summary>
        /// Holds at most one row per layer code. The getters use SingleOrDefault, which throws if
        /// two rows share a code. Replacing the collection changes the source of every percentage
        /// getter.
        /// </summary>
        public IIdSelfTrackingCollection<VegetativeLayerSummary> Summaries { get; set; }

        public string TallShrubsEstimatedPercentage
        {
            get => GetEstimatedPercentage("B1");
            set
            {
                SetEstimatedPercentage("B1", value);
                SetNotifiable(nameof(TallShrubsEstimatedPercentage), value, ref _tallShrubsEstimatedPercentage);
            }
        }

        public string TallShrubsMeasuredPercentage
        {
            get => GetMeasuredPercentage("B1");
            set
            {
                SetMeasuredPercentage("B1", value);
                SetNotifiable(nameof(TallShrubsMeasuredPercentage), value, ref _tallShrubsMeasuredPercentage);
            }
        }

        public string TreeEstimatedPercentage
        {
            get => GetEstimatedPercentage("A");
            set
            {
                SetEstimatedPercentage("A", value);
                SetNotifiable(nameof(TreeEstimatedPercentage), value, ref _treeEstimatedPercentage);
            }
        }

        public string TreeMeasuredPercentage
        {
            get => GetMeasuredPercentage("A");
            set
            {
                SetMeasuredPercentage("A", value);
                SetNotifiable(nameof(TreeMeasuredPercentage), value, ref _treeMeasuredPercentage);
            }
        }

        public string WoodEstimatedPercentage
        {
            get => GetEstimatedPercentage("DW");
            set
            {
                SetEstimatedPercentage("DW", value);
                SetNotifiable(nameof(WoodEstimatedPercentage), value, ref _woodEstimatedPercentage);
            }
        }

        public string WoodMeasuredPercentage
        {
            get => GetMeasuredPercentage("DW");
            set
            {
                SetMeasuredPercentage("DW", value);
                SetNotifiable(nameof(WoodMeasuredPercentage), value, ref _woodMeasuredPercentage);
            }
        }

        /// <summary>
        /// When no row exists for the layer, the null-conditional passes null to FloatToCodedString
        /// rather than 0.
        /// </summary>
        private string GetEstimatedPercentage(string forestCoverLayer)
        {
            var coverage = Summaries.SingleOrDefault(vlc => vlc.ForestCoverLayer == forestCoverLayer);

            return (coverage?.EstimatedTotalPercent).FloatToCodedString();
        }

        private string GetMeasuredPercentage(string forestCoverLayer)
        {
            var coverage = Summaries.SingleOrDefault(vlc => vlc.ForestCoverLayer == forestCoverLayer);

            return (coverage?.MeasuredTotalPercent).FloatToCodedString();
        }

        /// <summary>
        /// If no active row has this layer code, a row with that code in Summaries.Deleted is
        /// reused; otherwise a new placeholder row is built. The row's tracking is reset, and the
        /// collection's tracking is switched off around Add so the insert is not recorded as a
        /// change. Only the collection's tracking is switched back on here.
        /// </summary>
        private VegetativeLayerSummary GetOrCreateSummary(string forestCoverLayer)
        {
            if (Summaries.All(summary => summary.ForestCoverLayer != forestCoverLayer))
            {
                var coverage =
                    Summaries.Deleted.Cast<VegetativeLayerSummary>().SingleOrDefault(deleted =>
                        deleted.ForestCoverLayer == forestCoverLayer) ??
                    new VegetativeLayerSummary
                    {
                        ForestCoverLayer = forestCoverLayer, PlotMeasurementId = PlotMeasurementId, IsPlaceHolder = true
                    };

                coverage.ResetTracking();
                Summaries.TrackingOff();
                coverage.TrackingOff();
                Summaries.Add(coverage);
                Summaries.TrackingOn();
            }

            // Queries the collection again, so the result is the existing row, the revived one or
            // the new one.
            return Summaries.SingleOrDefault(layer => layer.ForestCoverLayer == forestCoverLayer);
        }

        /// <summary>
        /// Returns the value of the named member for the proxy lookup. A null obj returns null. An
        /// unknown name goes to ProxyData.GetProxyOutOfRange, and result stays null if that call
        /// returns.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                var vegetativeSummaryVm = (VegetativeLayerSummaryVm)obj;
                switch (name)
                {
                    case "Id": result = vegetativeSummaryVm.Id; break;
                    // "TreeSpecies" returns the same Summaries collection as the "Summaries" case.
                    case "TreeSpecies": result = vegetativeSummaryVm.Summaries; break;
                    case "PlotMeasurementId": result = vegetativeSummaryVm.PlotMeasurementId; break;
                    case "HerbsEstimatedPercentage": result = vegetativeSummaryVm.HerbsEstimatedPercentage; break;
                    case "LowShrubsEstimatedPercentage":
                        result = vegetativeSummaryVm.LowShrubsEstimatedPercentage;
                        break;
                    case "RockEstimatedPercentage": result = vegetativeSummaryVm.RockEstimatedPercentage; break;
                    case "SoilEstimatedPercentage": result = vegetativeSummaryVm.SoilEstimatedPercentage; break;
                    case "TallShrubsEstimatedPercentage":
                        result = vegetativeSummaryVm.TallShrubsEstimatedPercentage;
                        break;
                    case "TreeEstimatedPercentage": result = vegetativeSummaryVm.TreeEstimatedPercentage; break;
                    case "WoodEstimatedPercentage": result = vegetativeSummaryVm.WoodEstimatedPercentage; break;
                    case "HerbsMeasuredPercentage": result = vegetativeSummaryVm.HerbsMeasuredPercentage; break;
                    case "LowShrubsMeasuredPercentage": result = vegetativeSummaryVm.LowShrubsMeasuredPercentage; break;
                    case "RockMeasuredPercentage": result = vegetativeSummaryVm.RockMeasuredPercentage; break;
                    case "SoilMeasuredPercentage": result = vegetativeSummaryVm.SoilMeasuredPercentage; break;
                    case "Summaries": result = vegetativeSummaryVm.Summaries; break;
                    case "TallShrubsMeasuredPercentage": result = vegetativeSummaryVm.TallShrubsMeasuredPercentage; break;
                    case "TreeMeasuredPercentage": result = vegetativeSummaryVm.TreeMeasuredPercentage; break;
                    case "WoodMeasuredPercentage": result = vegetativeSummaryVm.WoodMeasuredPercentage; break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, vegetativeSummaryVm);
                        break;
                }
            }
            return result;
        }
        /// <summary>
        /// Null clears the estimate; the summary is dropped only when no measured value remains,
        /// otherwise the row is kept with its estimate cleared.
        /// </summary>
        private void SetEstimatedPercentage(string forestCoverLayer, string percentage)
        {
            // A row is fetched or created even when clearing, so clearing a layer with no row
            // first adds a placeholder that may then be removed.
            var coverage = GetOrCreateSummary(forestCoverLayer);
            if (percentage != null)
            {
                // The string is upper-cased before parsing, so lower- and upper-case codes parse
                // the same.
                coverage.EstimatedTotalPercent = percentage.ToUpper().CodedStringToFloat();
            }
            else
            {
                // Clearing stores 0, not null. SetMeasuredPercentage's EqualsZero check therefore
                // treats a cleared estimate as absent.
                coverage.EstimatedTotalPercent = 0;
                // The row stays while a measured value exists. For example, with measured 40 and
                // the estimate cleared, the row is kept with an estimate of 0.
                if (!coverage.MeasuredTotalPercent.HasValue)
                    Summaries.Remove(coverage);
            }
        }

        /// <summary>
        /// Null clears the measured value; the row is removed only when no estimate remains,
        /// mirroring the estimated setter which checks the measured value for null.
        /// </summary>
        private void SetMeasuredPercentage(string forestCoverLayer, string percentage)
        {
            var coverage = GetOrCreateSummary(forestCoverLayer);
            if (percentage != null)
            {
                coverage.MeasuredTotalPercent = percentage.ToUpper().CodedStringToFloat();
            }
            else
            {
                // Set to null because the estimated setter tests for a missing measured value with
                // HasValue.
                coverage.MeasuredTotalPercent = null;
                // An estimate that was entered as 0 also counts as absent. With an estimate of
                // "0", clearing the measured value removes the row.
                if (coverage.EstimatedTotalPercent.EqualsZero())
                    Summaries.Remove(coverage);
            }
        }
    }
}
