/*
 * Fills a TreeDetailVm from a TreeDetailQm row. Mappings holds one entry, keyed by that type pair,
 * pointing at QueryToViewModel, which writes into a caller-supplied target between TrackingOff and
 * TrackingOn. Most fields pass through unchanged. The two source codes default to "M" when a
 * measured value exists but its source is blank, the height to live crown is converted to int, and
 * the plot measurement type is cast to the domain enum. Unlike the other query mappings in this
 * folder set, this class is public.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.TreeDetail;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Data.Mapping.Query.TreeDetail
{
    public class TreeDetailVmQmMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(TreeDetailQm), typeof(TreeDetailVm)), QueryToViewModel }
                };
            }
        }

        /// <summary>
        /// Casts first, so a wrong argument type fails before TrackingOff; the target must already
        /// exist because it is filled in place.
        /// </summary>
        public void QueryToViewModel(object queryModel, object viewModel)
        {
            var queryModelObject = (TreeDetailQm)queryModel;
            var viewModelObject = (TreeDetailVm)viewModel;

            viewModelObject.TrackingOff();
            viewModelObject.IsNew = false;
            viewModelObject.Id = queryModelObject.Id;
            viewModelObject.PlotMeasurementId = queryModelObject.PlotMeasurementId;
            viewModelObject.PlotId = queryModelObject.PlotId;
            viewModelObject.TreeDetailId = queryModelObject.TreeDetailId;
            viewModelObject.TreeMeasurementId = queryModelObject.TreeMeasurementId;
            viewModelObject.BarkRetention = queryModelObject.BarkRetention;
            viewModelObject.CrownCondition = queryModelObject.CrownCondition;
            viewModelObject.WoodCondition = queryModelObject.WoodCondition;
            viewModelObject.Number = queryModelObject.Number;
            viewModelObject.NearTreeNumber = queryModelObject.NearTreeNumber;
            viewModelObject.Species = queryModelObject.Species;
            // SpeciesWasChanged is taken from the query result as it is, not worked out here by
            // comparing species values.
            viewModelObject.SpeciesWasChanged = queryModelObject.SpeciesWasChanged;
            viewModelObject.TreeId = queryModelObject.TreeId;
            viewModelObject.SiteSectorNumber = queryModelObject.SiteSectorNumber;
            viewModelObject.SiteVisitId = queryModelObject.SiteVisitId;
            viewModelObject.TaggingSectorNumber = queryModelObject.TaggingSectorNumber;
            viewModelObject.Diameter = queryModelObject.Diameter;
            // If a diameter exists and IsNullOrWhiteSpace holds for DiameterSource, the source is
            // set to "M"; otherwise the stored source is kept, even when no diameter exists.
            // Example: Diameter 23.4 with a source the check treats as blank yields "M"; a null
            // Diameter keeps whatever source was stored.
            viewModelObject.DiameterSource = queryModelObject.Diameter != null && queryModelObject.DiameterSource.IsNullOrWhiteSpace() ? "M" : queryModelObject.DiameterSource;
            // Same rule for height, keyed on TotalHeight: a present TotalHeight with a blank
            // HeightSource gives "M", and a null TotalHeight keeps the stored source.
            viewModelObject.HeightSource = queryModelObject.TotalHeight != null && queryModelObject.HeightSource.IsNullOrWhiteSpace() ? "M" : queryModelObject.HeightSource;
            // A null stays null. Otherwise Convert.ToInt32 rounds a fractional value to the
            // nearest integer with ties to even, so 7.5 becomes 8 and 6.5 becomes 6; a value
            // beyond Int32 throws OverflowException after TrackingOff, so TrackingOn is not
            // reached.
            viewModelObject.HeightToLiveCrown = queryModelObject.HeightToLiveCrown == null ? null : (int?)System.Convert.ToInt32(queryModelObject.HeightToLiveCrown.Value);
            viewModelObject.IsResidual = queryModelObject.IsResidual;
            viewModelObject.RemainingBarkPercent = queryModelObject.RemainingBarkPercent;
            viewModelObject.TotalHeight = queryModelObject.TotalHeight;
            viewModelObject.MeasurementAnomaly = queryModelObject.MeasurementAnomaly;
            viewModelObject.TreeExtant = queryModelObject.TreeExtant;
            viewModelObject.TreeStance = queryModelObject.TreeStance;
            viewModelObject.CrownClass = queryModelObject.CrownClass;
            viewModelObject.Azimuth = queryModelObject.Azimuth;
            viewModelObject.Distance = queryModelObject.Distance;
            viewModelObject.DistanceTarget = queryModelObject.DistanceTarget;
            viewModelObject.Comments = queryModelObject.Comments;
            viewModelObject.IsBrokenTop = queryModelObject.IsBrokenTop;
            viewModelObject.IsOutOfPlot = queryModelObject.IsOutOfPlot;
            viewModelObject.IsPlanted = queryModelObject.IsPlanted;
            viewModelObject.AgeCorrection = queryModelObject.AgeCorrection;
            viewModelObject.BoringAge = queryModelObject.BoringAge;
            viewModelObject.IsTopHeightTree = queryModelObject.IsTopHeightTree;
            viewModelObject.IsVeteran = queryModelObject.IsVeteran;
            viewModelObject.IsLeadingSpeciesTree = queryModelObject.IsLeadingSpeciesTree;
            viewModelObject.IsSecondSpeciesTree = queryModelObject.IsSecondSpeciesTree;
            viewModelObject.IsOtherTree = queryModelObject.IsOtherTree;
            viewModelObject.IsExtraTree = queryModelObject.IsExtraTree;
            viewModelObject.Layer = queryModelObject.Layer;
            viewModelObject.MicroscopeAge = queryModelObject.MicroscopeAge;
            viewModelObject.ProratedRingCount = queryModelObject.ProratedRingCount;
            viewModelObject.AgeCoreMissedYears = queryModelObject.AgeCoreMissedYears;
            viewModelObject.AgeCoreMissedYearsLab = queryModelObject.AgeCoreMissedYearsLab;
            viewModelObject.DiameterAtBoringHeight = queryModelObject.DiameterAtBoringHeight;
            viewModelObject.ProratedLength = queryModelObject.ProratedLength;
            viewModelObject.AgeMeasure = queryModelObject.AgeMeasure;
            viewModelObject.AgeMeasurementHeight = queryModelObject.AgeMeasurementHeight;
            viewModelObject.IsSuitableForAge = queryModelObject.IsSuitableForAge;
            viewModelObject.IsSuitableForHeight = queryModelObject.IsSuitableForHeight;
            viewModelObject.IsSuitableForSiteIndex = queryModelObject.IsSuitableForSiteIndex;
            // A C# enum cast does not check membership, so a number with no matching
            // PlotMeasurementType member is still stored, without error.
            viewModelObject.PlotMeasurementType = (SYDAFEN.Common.Domain.Enum.PlotMeasurementType)queryModelObject.PlotMeasurementType;
            viewModelObject.TotalAge = queryModelObject.TotalAge;
            viewModelObject.TreeClass = queryModelObject.TreeClass;
            viewModelObject.Slope = queryModelObject.Slope;
            viewModelObject.SlopeDistance = queryModelObject.SlopeDistance;
            // TrackingOn follows the last copy, so new fields should be added above this line.
            viewModelObject.WalkthroughTree = queryModelObject.WalkthroughTree;
            viewModelObject.TrackingOn();
        }
    }
}
