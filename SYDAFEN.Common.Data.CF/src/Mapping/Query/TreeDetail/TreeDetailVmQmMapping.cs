/*
 * Builds the tree detail view model from its query model, in one direction only, and marks the
 * view as not new. Most fields are copied straight across with tracking off. Three are derived
 * instead of copied: the diameter and height source codes fall back to "M" when a measurement
 * exists without a recorded source, and height to live crown becomes a nullable integer. The plot
 * measurement type number is cast to the domain enum.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.TreeDetail;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;

using System;
using System.Collections.Generic;

using Strings = SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Data.Mapping.Query.TreeDetail {
  public class TreeDetailVmQmMapping : ObjectMapping {

    public override IDictionary<MapKey, Converter> Mappings {
      get {
        var mappings = new Dictionary<MapKey, Converter>( new MapKeyComparer() );

        mappings.Add( new MapKey( typeof( TreeDetailQm ), typeof( TreeDetailVm ) ), QueryToViewModel );

        return mappings;
      }
    }


    public void QueryToViewModel( object queryModel, object viewModel ) {
      TreeDetailQm query = (TreeDetailQm)queryModel;
      TreeDetailVm view = (TreeDetailVm)viewModel;

      view.TrackingOff();

      view.IsNew = false;
      view.Id = query.Id;
      view.PlotMeasurementId = query.PlotMeasurementId;
      view.PlotId = query.PlotId;
      view.TreeDetailId = query.TreeDetailId;
      view.TreeMeasurementId = query.TreeMeasurementId;
      view.BarkRetention = query.BarkRetention;
      view.CrownCondition = query.CrownCondition;
      view.WoodCondition = query.WoodCondition;
      view.Number = query.Number;
      view.NearTreeNumber = query.NearTreeNumber;
      view.Species = query.Species;
      view.SpeciesWasChanged = query.SpeciesWasChanged;
      view.TreeId = query.TreeId;
      view.SiteSectorNumber = query.SiteSectorNumber;
      view.SiteVisitId = query.SiteVisitId;
      view.TaggingSectorNumber = query.TaggingSectorNumber;
      view.Diameter = query.Diameter;
      // The source becomes "M" only when a diameter is present and the helper reports the stored
      // source as null or whitespace. For example, a diameter with a null source gives "M", a
      // diameter with source "E" keeps "E", and no diameter with a blank source keeps the blank
      // value.
      view.DiameterSource = ( ( query.Diameter != null ) && ( Strings.StringExtension.IsNullOrWhiteSpace( query.DiameterSource ) ) ) ? "M" : query.DiameterSource;
      // The same rule applies here, but it is keyed on TotalHeight: a total height with a
      // whitespace-only source becomes "M", and without a total height the source passes through
      // even if blank.
      view.HeightSource = ( ( query.TotalHeight != null ) && ( Strings.StringExtension.IsNullOrWhiteSpace( query.HeightSource ) ) ) ? "M" : query.HeightSource;
      // Null stays null. A fractional value is rounded by Convert.ToInt32 to the nearest integer
      // with halves to even, so 7.5 gives 8 and 6.5 gives 6, and a value beyond the Int32 range
      // throws OverflowException.
      view.HeightToLiveCrown = ( query.HeightToLiveCrown == null ? (int?)null : Convert.ToInt32( query.HeightToLiveCrown.Value ) );
      view.IsResidual = query.IsResidual;
      view.RemainingBarkPercent = query.RemainingBarkPercent;
      view.TotalHeight = query.TotalHeight;
      view.MeasurementAnomaly = query.MeasurementAnomaly;
      view.TreeExtant = query.TreeExtant;
      view.TreeStance = query.TreeStance;
      view.CrownClass = query.CrownClass;
      view.Azimuth = query.Azimuth;
      view.Distance = query.Distance;
      view.DistanceTarget = query.DistanceTarget;
      view.Comments = query.Comments;
      view.IsBrokenTop = query.IsBrokenTop;
      view.IsOutOfPlot = query.IsOutOfPlot;
      view.IsPlanted = query.IsPlanted;
      view.AgeCorrection = query.AgeCorrection;
      view.BoringAge = query.BoringAge;
      view.IsTopHeightTree = query.IsTopHeightTree;
      view.IsVeteran = query.IsVeteran;
      view.IsLeadingSpeciesTree = query.IsLeadingSpeciesTree;
      view.IsSecondSpeciesTree = query.IsSecondSpeciesTree;
      view.IsOtherTree = query.IsOtherTree;
      view.IsExtraTree = query.IsExtraTree;
      view.Layer = query.Layer;
      view.MicroscopeAge = query.MicroscopeAge;
      view.ProratedRingCount = query.ProratedRingCount;
      view.AgeCoreMissedYears = query.AgeCoreMissedYears;
      view.AgeCoreMissedYearsLab = query.AgeCoreMissedYearsLab;
      view.DiameterAtBoringHeight = query.DiameterAtBoringHeight;
      view.ProratedLength = query.ProratedLength;
      view.AgeMeasure = query.AgeMeasure;
      view.AgeMeasurementHeight = query.AgeMeasurementHeight;
      view.IsSuitableForAge = query.IsSuitableForAge;
      view.IsSuitableForHeight = query.IsSuitableForHeight;
      view.IsSuitableForSiteIndex = query.IsSuitableForSiteIndex;
      // An explicit enum cast does not check the number against the defined members, so an unknown
      // code reaches the view as an undefined enum value instead of failing.
      view.PlotMeasurementType = (SYDAFEN.Common.Domain.Enum.PlotMeasurementType)query.PlotMeasurementType;
      view.TotalAge = query.TotalAge;
      view.TreeClass = query.TreeClass;
      view.Slope = query.Slope;
      view.SlopeDistance = query.SlopeDistance;
      view.WalkthroughTree = query.WalkthroughTree;

      view.TrackingOn();
    }
  }
}
