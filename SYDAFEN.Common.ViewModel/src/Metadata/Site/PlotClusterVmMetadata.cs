/*
 * Describes how each property of PlotClusterVm should be shown and checked: its display name,
 * maximum length, numeric kind (integral or decimal), character type, nullability and, for coded
 * values, the name of the lookup list that supplies the choices. The base class is given "Plot",
 * and every property here returns a PropertyMetadata whose Property field names the view-model
 * member it applies to, mostly through nameof so the compiler ties it to PlotClusterVm; Band and
 * BtnPlotType use plain strings instead. Most getters build a new PropertyMetadata on each read,
 * so a caller that changes the returned object affects only its own copy. GroundCallMeasure and
 * MeasurementStatus are not built here but are passed through from a PlotMeasurementMetadata
 * instance created once in the constructor. Not every entry sets every field: Elevation has no
 * Name, and IsVariableRadius reuses the member name as its display name.
 */
using System;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.ViewModel.Metadata.Site
{
    /// <summary>
    /// Metadata for PlotClusterVm
    /// Defines property display names, validation constraints, and lookup sources
    /// </summary>
    public class PlotClusterVmMetadata : CommentedClassMetadata<PlotClusterVm>
    {
        // Sub-metadata for nested objects
        private readonly PlotMeasurementMetadata _plotMeasurementMetadata;

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public PlotClusterVmMetadata()
            : base("Plot")
        {
            // The field is readonly and is assigned only here, after the base constructor has run
            // with "Plot". GroundCallMeasure and MeasurementStatus therefore always read from this
            // one PlotMeasurementMetadata for the whole life of the object, and they never see a
            // null field. If this assignment were moved out of the constructor or removed, both
            // pass-through getters would throw on first access.
            _plotMeasurementMetadata = new PlotMeasurementMetadata();
        }

        #endregion

        #region Property Metadata - Core Plot Properties

        /// <summary>
        /// Grid
        /// </summary>
        public PropertyMetadata Number => new PropertyMetadata
        {
            MaxLen = 2,
            NumericType = Numeric.Integral,
            Name = "Grid",
            Property = nameof(PlotClusterVm.Number)
        };

        /// <summary>
        /// Aux plot spacing (m)
        /// </summary>
        public PropertyMetadata AuxPlotSpacing => new PropertyMetadata
        {
            MaxLen = 2,
            NumericType = Numeric.Integral,
            Name = "Aux plot spacing (m)",
            Property = nameof(PlotClusterVm.AuxPlotSpacing)
        };

        /// <summary>
        /// Bdr/Split Azimuth
        /// </summary>
        public PropertyMetadata AzimuthBoundarySplit => new PropertyMetadata
        {
            MaxLen = 3,
            NumericType = Numeric.Integral,
            Name = "Bdr/Split Azimuth",
            Property = nameof(PlotClusterVm.AzimuthBoundarySplit)
        };

        /// <summary>
        /// Relascope Band
        /// </summary>
        public PropertyMetadata Band => new PropertyMetadata
        {
            CharType = CharType.AlphaNumeric,
            MaxLen = 6,
            Property = "Band",
            Name = "Relascope Band",
        };

        /// <summary>
        /// Prism Size
        /// </summary>
        public PropertyMetadata BasalAreaFactor => new PropertyMetadata
        {
            CharType = CharType.AlphaNumeric,
            NumericType = Numeric.Decimal,
            MaxLen = 10,
            Property = nameof(PlotClusterVm.BasalAreaFactor),
            Name = "Prism Size",
        };

        /// <summary>
        /// Fixed or Variable Radius
        /// </summary>
        public PropertyMetadata BtnPlotType => new PropertyMetadata
        {
            LookupSource = "PlotMeasurementType",
            MaxLen = 10,
            Name = "Fixed or Variable Radius",
            Property = "BtnPlotType",
        };

        /// <summary>
        /// Use Dead/Fallen Trees
        /// </summary>
        public PropertyMetadata CanUseAuxiliaryPlotDeadOrFallen => new PropertyMetadata
        {
            MaxLen = 1,
            Name = "Use Dead/Fallen Trees",
            Property = nameof(PlotClusterVm.CanUseAuxiliaryPlotDeadOrFallen),
        };

        /// <summary>
        /// Elevation
        /// </summary>
        public PropertyMetadata Elevation => new PropertyMetadata
        {
            NumericType = Numeric.Integral,
            MaxLen = 4,
            Property = nameof(PlotClusterVm.Elevation),
        };

        /// <summary>
        /// Walkthrough Plot?
        /// </summary>
        public PropertyMetadata IsCmiIpcWalkthrough => new PropertyMetadata
        {
            Name = "Walkthrough Plot?",
            Property = nameof(PlotClusterVm.IsCmiIpcWalkthrough),
        };

        /// <summary>
        /// Is Variable Radius
        /// </summary>
        public PropertyMetadata IsVariableRadius => new PropertyMetadata
        {
            Property = nameof(PlotClusterVm.IsVariableRadius),
            Name = nameof(PlotClusterVm.IsVariableRadius),
        };

        /// <summary>
        /// Sample Date
        /// </summary>
        public PropertyMetadata MeasurementDate => new PropertyMetadata
        {
            Name = "Sample Date",
            Property = nameof(PlotClusterVm.MeasurementDate),
        };

        /// <summary>
        /// Plot Area
        /// </summary>
        public PropertyMetadata PlotArea => new PropertyMetadata
        {
            NumericType = Numeric.Decimal,
            MaxLen = 7,
            Property = nameof(PlotClusterVm.PlotArea),
            Name = "Plot Area",
        };

        /// <summary>
        /// Plot Aspect
        /// </summary>
        public PropertyMetadata PlotAspect => new PropertyMetadata
        {
            IsNullable = true,
            MaxLen = 3,
            Name = "Plot Aspect",
            Property = nameof(PlotClusterVm.PlotAspect),
            NumericType = Numeric.Integral,
        };

        /// <summary>
        /// Plot Length
        /// </summary>
        public PropertyMetadata PlotLength => new PropertyMetadata
        {
            MaxLen = 4,
            Name = "Plot Length",
            Property = nameof(PlotClusterVm.PlotLength),
            NumericType = Numeric.Decimal,
        };

        /// <summary>
        /// Plot Number
        /// </summary>
        public PropertyMetadata PlotNumber => new PropertyMetadata
        {
            NumericType = Numeric.Integral,
            MaxLen = 2,
            Property = nameof(PlotClusterVm.PlotNumber),
            Name = "Plot Number",
        };

        /// <summary>
        /// Plot Type
        /// </summary>
        public PropertyMetadata PartialPlotReason => new PropertyMetadata
        {
            IsNullable = false,
            MaxLen = 10,
            Name = "Plot Type",
            Property = nameof(PlotClusterVm.PartialPlotReason),
            LookupSource = "PartialPlotReason"
        };

        /// <summary>
        /// Plot Width
        /// </summary>
        public PropertyMetadata PlotWidth => new PropertyMetadata
        {
            MaxLen = 4,
            Name = "Plot Width",
            NumericType = Numeric.Decimal,
            Property = nameof(PlotClusterVm.PlotWidth),
        };

        /// <summary>
        /// Plot Shape
        /// </summary>
        public PropertyMetadata PlotShape => new PropertyMetadata
        {
            IsNullable = true,
            MaxLen = 2,
            Name = "Plot Shape",
            Property = nameof(PlotClusterVm.PlotShape), LookupSource = "PlotShape"
        };

        /// <summary>
        /// Plot Size
        /// </summary>
        public PropertyMetadata PlotSegment => new PropertyMetadata
        {
            MaxLen = 10,
            Name = "Plot Size",
            Property = nameof(PlotClusterVm.PlotSegment), LookupSource = "PlotSegment"
        };

        /// <summary>
        /// Plot Slope %
        /// </summary>
        public PropertyMetadata PlotSlope => new PropertyMetadata
        {
            IsNullable = true,
            MaxLen = 3,
            Name = "Plot Slope %",
            Property = nameof(PlotClusterVm.PlotSlope),
            NumericType = Numeric.Integral,
        };

        /// <summary>
        /// Fixed plot radius (m)
        /// </summary>
        public PropertyMetadata PlotRadius => new PropertyMetadata
        {
            MaxLen = 5,
            Name = "Fixed plot radius (m)",
            Property = nameof(PlotClusterVm.PlotRadius),
            NumericType = Numeric.Decimal,
        };

        /// <summary>
        /// Ground call measure
        /// </summary>
        public PropertyMetadata GroundCallMeasure => _plotMeasurementMetadata.GroundCallMeasure;

        /// <summary>
        /// Sub-plot Area
        /// </summary>
        public PropertyMetadata SubPlotArea => new PropertyMetadata
        {
            NumericType = Numeric.Decimal,
            MaxLen = 6,
            Property = nameof(PlotClusterVm.SubPlotArea),
            Name = "Sub-plot Area",
        };

        /// <summary>
        /// Small Tree Sub Plot Radius
        /// </summary>
        public PropertyMetadata SmallTreeSubplotRadius => new PropertyMetadata
        {
            MaxLen = 6,
            NumericType = Numeric.Decimal,
            Name = "Small Tree Sub Plot Radius",
            Property = nameof(PlotClusterVm.SmallTreeSubPlotRadius),
        };

        /// <summary>
        /// Offset Pin Azimuth
        /// </summary>
        public PropertyMetadata StemMapBearingToPlotCenter => new PropertyMetadata
        {
            MaxLen = 3,
            NumericType = Numeric.Integral,
            Name = "Offset Pin Azimuth",
            Property = nameof(PlotClusterVm.StemMapBearingToPlotCenter),
        };

        /// <summary>
        /// Offset Pin Distance
        /// </summary>
        public PropertyMetadata StemMapOffsetDistance => new PropertyMetadata
        {
            MaxLen = 6,
            NumericType = Numeric.Decimal,
            Name = "Offset Pin Distance",
            Property = nameof(PlotClusterVm.StemMapOffsetDistance),
        };

        /// <summary>
        /// Tie Line Bearing
        /// </summary>
        public PropertyMetadata TieLineBearing => new PropertyMetadata
        {
            MaxLen = 3,
            NumericType = Numeric.Integral,
            Name = "Tie Line Bearing",
            Property = nameof(PlotClusterVm.TieLineBearing),
        };

        /// <summary>
        /// Tie Line Distance
        /// </summary>
        public PropertyMetadata TieLineDistance => new PropertyMetadata
        {
            MaxLen = 6,
            NumericType = Numeric.Decimal,
            Name = "Tie Line Distance",
            Property = nameof(PlotClusterVm.TieLineDistance),
        };

        /// <summary>
        /// UTM
        /// </summary>
        public PropertyMetadata UtmZone => new PropertyMetadata
        {
            MaxLen = 2,
            IsNullable = true,
            NumericType = Numeric.Integral,
            Name = "UTM",
            Property = nameof(PlotClusterVm.UtmZone),
        };

        /// <summary>
        /// Easting
        /// </summary>
        public PropertyMetadata UtmEasting => new PropertyMetadata
        {
            MaxLen = 6,
            IsNullable = true,
            NumericType = Numeric.Decimal,
            Name = "Easting",
            Property = nameof(PlotClusterVm.UtmEasting),
        };

        /// <summary>
        /// Northing
        /// </summary>
        public PropertyMetadata UtmNorthing => new PropertyMetadata
        {
            MaxLen = 7,
            IsNullable = true,
            NumericType = Numeric.Decimal,
            Name = "Northing",
            Property = nameof(PlotClusterVm.UtmNorthing),
        };

        /// <summary>
        /// Status
        /// </summary>
        public PropertyMetadata MeasurementStatus => _plotMeasurementMetadata.MeasurementStatus;


        #endregion
    }
}
