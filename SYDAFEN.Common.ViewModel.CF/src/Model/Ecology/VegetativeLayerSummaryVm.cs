/*
 * Presents a plot's per-layer cover percentages as flat string properties. Each property reads or
 * writes one VegetativeLayerSummary row in Summaries, chosen by a layer code; the row holds an
 * estimated and a measured total percent. A setter finds or creates the row through
 * GetOrCreateSummary, then stores the converted value or removes the row once both percents are
 * empty. A getter formats the row's value as a coded string. Rows created this way copy the
 * current PlotMeasurementId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.ViewModel.Model.Ecology
{
    public class VegetativeLayerSummaryVm : IdSelfTracking
    {
        #region Fields

        /// <summary>
        /// These backing fields are passed by ref to SetNotifiable; the getters read from
        /// Summaries, not from these fields.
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

        #endregion

        public VegetativeLayerSummaryVm()
        {
            // The list starts with no summary rows, so every getter formats a null percent until a
            // setter creates a row.
            Summaries = new IdSelfTrackingCollection<VegetativeLayerSummary>();
        }

        /// <summary>
        /// Herbs map to layer code "C". Each property pair below works the same way with its own
        /// code, and a pair's getter and setter must use the same code.
        /// </summary>
        public string HerbsEstimatedPercentage
        {
            get { return GetEstimatedPercentage("C"); }
            set
            {
                // The Summaries row is updated before SetNotifiable is called, so the getter
                // already reflects the new value during that call.
                SetEstimatedPercentage("C", value);
                SetNotifiable("HerbsEstimatedPercentage", value, ref _herbsEstimatedPercentage);
            }
        }

        public string HerbsMeasuredPercentage
        {
            get { return GetMeasuredPercentage("C"); }
            set
            {
                SetMeasuredPercentage("C", value);
                SetNotifiable("HerbsMeasuredPercentage", value, ref _herbsMeasuredPercentage);
            }
        }

        public override IEnumerable<Guid> InstanceIds
        {
            // Adds the Id of every summary row to the base ids. ToList copies the result, so later
            // changes to Summaries don't alter a list already returned.
            get { return base.InstanceIds.Concat(Summaries.Select(vlc => vlc.Id)).ToList(); }
        }

        public string LowShrubsEstimatedPercentage
        {
            get { return GetEstimatedPercentage("B2"); }
            set
            {
                SetEstimatedPercentage("B2", value);
                SetNotifiable("LowShrubsEstimatedPercentage", value, ref _lowShrubsEstimatedPercentage);
            }
        }

        public string LowShrubsMeasuredPercentage
        {
            get { return GetMeasuredPercentage("B2"); }
            set
            {
                SetMeasuredPercentage("B2", value);
                SetNotifiable("LowShrubsMeasuredPercentage", value, ref _lowShrubsMeasuredPercentage);
            }
        }

        /// <summary>
        /// This value is copied into any new placeholder row that GetOrCreateSummary creates, so
        /// set it before the first percentage setter runs.
        /// </summary>
        public Guid PlotMeasurementId { get; set; }

        public string RockEstimatedPercentage
        {
            get { return GetEstimatedPercentage("DR"); }
            set
            {
                SetEstimatedPercentage("DR", value);
                SetNotifiable("RockEstimatedPercentage", value, ref _rockEstimatedPercentage);
            }
        }

        public string RockMeasuredPercentage
        {
            get { return GetMeasuredPercentage("DR"); }
            set
            {
                SetMeasuredPercentage("DR", value);
                SetNotifiable("RockMeasuredPercentage", value, ref _rockMeasuredPercentage);
            }
        }

        public string SoilEstimatedPercentage
        {
            get { return GetEstimatedPercentage("DH"); }
            set
            {
                SetEstimatedPercentage("DH", value);
                SetNotifiable("SoilEstimatedPercentage", value, ref _soilEstimatedPercentage);
            }
        }

        public string SoilMeasuredPercentage
        {
            get { return GetMeasuredPercentage("DH"); }
            set
            {
                SetMeasuredPercentage("DH", value);
                SetNotifiable("SoilMeasuredPercentage", value, ref _soilMeasuredPercentage);
            }
        }

        /// <summary>
        /// Lookups use SingleOrDefault, so two rows with the same layer code make every getter and
        /// setter for that code throw InvalidOperationException.
        /// </summary>
        public IIdSelfTrackingCollection<VegetativeLayerSummary> Summaries { get; set; }

        public string TallShrubsEstimatedPercentage
        {
            get { return GetEstimatedPercentage("B1"); }
            set
            {
                SetEstimatedPercentage("B1", value);
                SetNotifiable("TallShrubsEstimatedPercentage", value, ref _tallShrubsEstimatedPercentage);
            }
        }

        public string TallShrubsMeasuredPercentage
        {
            get { return GetMeasuredPercentage("B1"); }
            set
            {
                SetMeasuredPercentage("B1", value);
                SetNotifiable("TallShrubsMeasuredPercentage", value, ref _tallShrubsMeasuredPercentage);
            }
        }

        public string TreeEstimatedPercentage
        {
            get { return GetEstimatedPercentage("A"); }
            set
            {
                SetEstimatedPercentage("A", value);
                SetNotifiable("TreeEstimatedPercentage", value, ref _treeEstimatedPercentage);
            }
        }

        public string TreeMeasuredPercentage
        {
            get { return GetMeasuredPercentage("A"); }
            set
            {
                SetMeasuredPercentage("A", value);
                SetNotifiable("TreeMeasuredPercentage", value, ref _treeMeasuredPercentage);
            }
        }

        public string WoodEstimatedPercentage
        {
            get { return GetEstimatedPercentage("DW"); }
            set
            {
                SetEstimatedPercentage("DW", value);
                SetNotifiable("WoodEstimatedPercentage", value, ref _woodEstimatedPercentage);
            }
        }

        public string WoodMeasuredPercentage
        {
            get { return GetMeasuredPercentage("DW"); }
            set
            {
                SetMeasuredPercentage("DW", value);
                SetNotifiable("WoodMeasuredPercentage", value, ref _woodMeasuredPercentage);
            }
        }

        #region Private Methods

        private string GetEstimatedPercentage(string forestCoverLayer)
        {
            // When no row exists, a null percent is passed to FloatToCodedString.
            VegetativeLayerSummary label = Summaries.SingleOrDefault(vlc => vlc.ForestCoverLayer == forestCoverLayer);
            float? percent = label != null
                                 ? label.EstimatedTotalPercent
                                 : (float?) null;
            return percent.FloatToCodedString();
        }

        /// <summary>
        /// Mirrors GetEstimatedPercentage, but reads MeasuredTotalPercent instead.
        /// </summary>
        private string GetMeasuredPercentage(string forestCoverLayer)
        {
            VegetativeLayerSummary label = Summaries.SingleOrDefault(vlc => vlc.ForestCoverLayer == forestCoverLayer);
            float? percent = label != null
                                 ? label.MeasuredTotalPercent
                                 : (float?) null;
            return percent.FloatToCodedString();
        }

        /// <summary>
        /// Returns the row for a layer, adding one first if none is in Summaries. A row with that
        /// code in Summaries.Deleted is restored in preference to a new placeholder, so the earlier
        /// row object and its Id come back.
        /// </summary>
        private VegetativeLayerSummary GetOrCreateSummary(string forestCoverLayer)
        {
            // All is true for an empty Summaries, so the first setter call for any layer always
            // restores or creates a row.
            if (Summaries.All(summary => summary.ForestCoverLayer != forestCoverLayer))
            {
                VegetativeLayerSummary forestCoverSummary = Summaries.Deleted.Cast<VegetativeLayerSummary>().SingleOrDefault(coverage => coverage.ForestCoverLayer == forestCoverLayer) ?? 
                    new VegetativeLayerSummary {ForestCoverLayer = forestCoverLayer, PlotMeasurementId = PlotMeasurementId, IsPlaceHolder = true};
                // Tracking is reset and switched off on both sides before the Add, so the
                // insertion happens while neither the collection nor the row is tracking.
                forestCoverSummary.ResetTracking();
                Summaries.TrackingOff();
                forestCoverSummary.TrackingOff();
                Summaries.Add(forestCoverSummary);
                // Tracking is switched back on for both the collection and the added row.
                Summaries.TrackingOn();
                forestCoverSummary.TrackingOn();
            }
            // A fresh lookup covers both paths: it returns the row just added or the one that
            // already existed.
            return Summaries.SingleOrDefault(layer => layer.ForestCoverLayer == forestCoverLayer);
        }
        
        /// <summary>
        /// Maps a property name to its value for callers that read by name. A null object gives
        /// null, and "TreeSpecies" and "Summaries" both return the Summaries collection. An unknown
        /// name is passed to ProxyData.GetProxyOutOfRange, and returnValue stays null.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object returnValue = null;
            if (obj != null)
            {
                var vegetativeLayerSummaryVm = (VegetativeLayerSummaryVm) obj;
                switch (name)
                {
                    case "Id":
                        returnValue = vegetativeLayerSummaryVm.Id;
                        break;
                    case "TreeSpecies":
                        returnValue = vegetativeLayerSummaryVm.Summaries;
                        break;
                    case "PlotMeasurementId":
                        returnValue = vegetativeLayerSummaryVm.PlotMeasurementId;
                        break;
                    case "HerbsEstimatedPercentage":
                        returnValue = vegetativeLayerSummaryVm.HerbsEstimatedPercentage;
                        break;
                    case "LowShrubsEstimatedPercentage":
                        returnValue = vegetativeLayerSummaryVm.LowShrubsEstimatedPercentage;
                        break;
                    case "RockEstimatedPercentage":
                        returnValue = vegetativeLayerSummaryVm.RockEstimatedPercentage;
                        break;
                    case "SoilEstimatedPercentage":
                        returnValue = vegetativeLayerSummaryVm.SoilEstimatedPercentage;
                        break;
                    case "TallShrubsEstimatedPercentage":
                        returnValue = vegetativeLayerSummaryVm.TallShrubsEstimatedPercentage;
                        break;
                    case "TreeEstimatedPercentage":
                        returnValue = vegetativeLayerSummaryVm.TreeEstimatedPercentage;
                        break;
                    case "WoodEstimatedPercentage":
                        returnValue = vegetativeLayerSummaryVm.WoodEstimatedPercentage;
                        break;
                    case "HerbsMeasuredPercentage":
                        returnValue = vegetativeLayerSummaryVm.HerbsMeasuredPercentage;
                        break;
                    case "LowShrubsMeasuredPercentage":
                        returnValue = vegetativeLayerSummaryVm.LowShrubsMeasuredPercentage;
                        break;
                    case "RockMeasuredPercentage":
                        returnValue = vegetativeLayerSummaryVm.RockMeasuredPercentage;
                        break;
                    case "SoilMeasuredPercentage":
                        returnValue = vegetativeLayerSummaryVm.SoilMeasuredPercentage;
                        break;
                    case "Summaries":
                        returnValue = vegetativeLayerSummaryVm.Summaries;
                        break;
                    case "TallShrubsMeasuredPercentage":
                        returnValue = vegetativeLayerSummaryVm.TallShrubsMeasuredPercentage;
                        break;
                    case "TreeMeasuredPercentage":
                        returnValue = vegetativeLayerSummaryVm.TreeMeasuredPercentage;
                        break;
                    case "WoodMeasuredPercentage":
                        returnValue = vegetativeLayerSummaryVm.WoodMeasuredPercentage;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, vegetativeLayerSummaryVm);
                        break;
                }
            }
            return returnValue;
        }

        private void SetEstimatedPercentage(string forestCoverLayer, string percentage)
        {
            // The row is fetched or created even when the value is being cleared. Clearing a layer
            // that has no row therefore adds a placeholder and removes it again at once.
            VegetativeLayerSummary summary = GetOrCreateSummary(forestCoverLayer);
            if (percentage != null)
            {
                // The input is upper-cased first, so the parser sees the same text whether it was
                // typed in lower or upper case.
                summary.EstimatedTotalPercent = percentage.ToUpper().CodedStringToFloat();
            }
            else if (summary.MeasuredTotalPercent == null)
            {
                // Neither percent remains, so the row is dropped from Summaries.
                Summaries.Remove(summary);
            }
            else
            {
                // A measured value remains, so the row is kept and the estimate is stored as zero,
                // which SetMeasuredPercentage treats as no estimate.
                summary.EstimatedTotalPercent = 0;
            }
        }

        /// <summary>
        /// Same shape as SetEstimatedPercentage, with the roles of the two percents swapped; the
        /// estimated percent is never null, so zero stands for no estimate.
        /// </summary>
        private void SetMeasuredPercentage(string forestCoverLayer, string percentage)
        {
            // Worked case for layer "A" with estimate 30 and measured 25: clearing
            // TreeEstimatedPercentage sets the estimate to 0 and keeps the row. Clearing
            // TreeMeasuredPercentage afterwards finds the estimate at zero and removes the row.
            VegetativeLayerSummary summary = GetOrCreateSummary(forestCoverLayer);
            if (percentage != null)
            {
                summary.MeasuredTotalPercent = percentage.ToUpper().CodedStringToFloat();
            }
            else if (summary.EstimatedTotalPercent.EqualsZero())
            {
                // The estimate is zero and the measured value is being cleared, so nothing is left
                // and the row is removed.
                Summaries.Remove(summary);
            }
            else
            {
                // A nonzero estimate remains, so only the measured value is cleared.
                summary.MeasuredTotalPercent = null;
            }
        }

        #endregion
    }
}
