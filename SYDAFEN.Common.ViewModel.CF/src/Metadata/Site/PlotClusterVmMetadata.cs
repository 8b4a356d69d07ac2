/*
 * Declares field rules and display labels for the plot cluster view model, covering plot geometry
 * and size, location by UTM and tie line, stem map offset, relascope and prism settings, and plot
 * status. Most getters build a new PropertyMetadata on each read. Each one pairs the view-model
 * property it binds to (Property) with a label (Name), a maximum length, a numeric type or a
 * lookup source. The ground-call measure and measurement status entries come instead from a
 * PlotMeasurementMetadata created once in the constructor and held for the life of this object.
 * Labels are set in the getters, so a property's screen label can differ from its name.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.ViewModel.Metadata.Site
{
    public class PlotClusterVmMetadata : CommentedClassMetadata<PlotClusterVm>
    {
        /// <summary>
        /// Held so that two entries reuse the domain plot measurement rules instead of redefining
        /// them here.
        /// </summary>
        readonly PlotMeasurementMetadata _plotMeasurementMetadata;

        /// <summary>
        /// Base label Plot names the class as a whole. The helper metadata is built here, once per
        /// instance.
        /// </summary>
        public PlotClusterVmMetadata()
            : base("Plot")
        {
            _plotMeasurementMetadata = new PlotMeasurementMetadata();
        }

        /// <summary>
        /// Two characters hold spacings up to 99, in the metres named by the label.
        /// </summary>
        public PropertyMetadata AuxPlotSpacing
        {
            get
            {
                return new PropertyMetadata
                       {
                           MaxLen = 2,
                           NumericType = Numeric.UDegree,
                           Name = "Aux plot spacing (m)",
                           Property = "AuxPlotSpacing"
                       };
            }
        }

        /// <summary>
        /// Three characters, enough for an azimuth such as 270.
        /// </summary>
        public PropertyMetadata AzimuthBoundarySplit
        {
            get
            {
                return new PropertyMetadata
                       {
                           MaxLen = 3,
                           NumericType = Numeric.UDegree,
                           Name = "Bdr/Split Azimuth",
                           Property = "AzimuthBoundarySplit"
                       };
            }
        }

        /// <summary>
        /// The relascope band is free printable text up to six characters long, with no numeric
        /// type.
        /// </summary>
        public PropertyMetadata Band
        {
            get
            {
                return new PropertyMetadata
                       {
                           CharType = CharType.AllPrintable,
                           MaxLen = 6,
                           Property = "Band",
                           Name = "Relascope Band"
                       };
            }
        }

        /// <summary>
        /// Labelled Prism Size. It accepts printable characters up to ten long, alongside a
        /// UDistance numeric type.
        /// </summary>
        public PropertyMetadata BasalAreaFactor
        {
            get
            {
                return new PropertyMetadata
                       {
                           CharType = CharType.AllPrintable,
                           NumericType = Numeric.UDistance,
                           MaxLen = 10,
                           Property = "BasalAreaFactor",
                           Name = "Prism Size"
                       };
            }
        }

        /// <summary>
        /// Choices come from the PlotMeasurementType lookup. The label says this picks between
        /// fixed and variable radius plots.
        /// </summary>
        public PropertyMetadata BtnPlotType
        {
            get
            {
                return new PropertyMetadata
                       {
                           LookupSource = "PlotMeasurementType",
                           MaxLen = 10,
                           Name = "Fixed or Variable Radius",
                           Property = "BtnPlotType"
                       };
            }
        }

        /// <summary>
        /// One character, the only length-one entry in this class.
        /// </summary>
        public PropertyMetadata CanUseAuxiliaryPlotDeadOrFallen
        {
            get
            {
                return new PropertyMetadata
                       {
                           MaxLen = 1,
                           Name = "Use Dead/Fallen Trees",
                           Property = "CanUseAuxiliaryPlotDeadOrFallen"
                       };
            }
        }

        /// <summary>
        /// No Name is set here, unlike the other entries. Four characters with Numeric.Dm.
        /// </summary>
        public PropertyMetadata Elevation
        {
            get
            {
                return new PropertyMetadata
                       {
                           NumericType = Numeric.Dm,
                           MaxLen = 4,
                           Property = "Elevation"
                       };
            }
        }

        /// <summary>
        /// Delegated, so this entry follows the domain plot measurement rules.
        /// </summary>
        public PropertyMetadata GroundCallMeasure
        {
            get { return _plotMeasurementMetadata.GroundCallMeasure; }
        }

        /// <summary>
        /// Only a label and a binding. No length, type or nullability is set.
        /// </summary>
        public PropertyMetadata IsCmiIpcWalkthrough
        {
            get { return new PropertyMetadata{Name = "Walkthrough Plot?", Property = "IsCmiIpcWalkthrough"}; }
        }

        /// <summary>
        /// The label is the property name itself.
        /// </summary>
        public PropertyMetadata IsVariableRadius
        {
            get
            {
                return new PropertyMetadata
                       {
                           Property = "IsVariableRadius",
                           Name = "IsVariableRadius"
                       };
            }
        }

        /// <summary>
        /// Sample Date carries only a label and a binding, with no length or type.
        /// </summary>
        public PropertyMetadata MeasurementDate
        {
            get { return new PropertyMetadata { Name = "Sample Date", Property = "MeasurementDate" }; }
        }

        /// <summary>
        /// Delegated to the plot measurement metadata, like GroundCallMeasure.
        /// </summary>
        public PropertyMetadata MeasurementStatus
        {
            get { return _plotMeasurementMetadata.MeasurementStatus; }
        }

        /// <summary>
        /// Property Number is shown as Grid and holds up to two digits.
        /// </summary>
        public PropertyMetadata Number
        {
            get
            {
                return new PropertyMetadata
                       {
                           MaxLen = 2,
                           NumericType = Numeric.UDegree,
                           Name = "Grid",
                           Property = "Number"
                       };
            }
        }

        /// <summary>
        /// The only entry here that sets IsNullable to false explicitly. Choices come from the
        /// PartialPlotReason lookup, and the value is labelled Plot Type.
        /// </summary>
        public PropertyMetadata PartialPlotReason
        {
            get
            {
                return new PropertyMetadata
                       {
                           IsNullable = false,
                           LookupSource = "PartialPlotReason",
                           MaxLen = 10,
                           Name = "Plot Type",
                           Property = "PartialPlotReason"
                       };
            }
        }

        /// <summary>
        /// Up to seven characters, one more than SubPlotArea allows.
        /// </summary>
        public PropertyMetadata PlotArea
        {
            get
            {
                return new PropertyMetadata
                       {
                           NumericType = Numeric.UDistance,
                           MaxLen = 7,
                           Property = "PlotArea",
                           Name = "Plot Area"
                       };
            }
        }

        /// <summary>
        /// Nullable and three characters wide, so an aspect such as 315 fits.
        /// </summary>
        public PropertyMetadata PlotAspect
        {
            get
            {
                return new PropertyMetadata
                       {
                           IsNullable = true,
                           MaxLen = 3,
                           Name = "Plot Aspect",
                           Property = "PlotAspect",
                           NumericType = Numeric.UDegree
                       };

            }
        }

        /// <summary>
        /// Four characters, matching PlotWidth below.
        /// </summary>
        public PropertyMetadata PlotLength
        {
            get
            {
                return new PropertyMetadata
                       {
                           MaxLen = 4,
                           Name = "Plot Length",
                           Property = "PlotLength",
                           NumericType = Numeric.UDistance
                       };
            }
        }

        /// <summary>
        /// Two characters, the same width as Number, which is shown as Grid.
        /// </summary>
        public PropertyMetadata PlotNumber
        {
            get
            {
                return new PropertyMetadata
                       {
                           NumericType = Numeric.UDegree,
                           MaxLen = 2,
                           Property = "PlotNumber",
                           Name = "Plot Number"
                       };
            }
        }

        /// <summary>
        /// Five characters for the radius. SmallTreeSubplotRadius allows six.
        /// </summary>
        public PropertyMetadata PlotRadius
        {
            get
            {
                return new PropertyMetadata
                       {
                           Name = "Fixed plot radius (m)",
                           Property = "PlotRadius",
                           MaxLen = 5,
                           NumericType = Numeric.UDistance
                       };
            }
        }

        /// <summary>
        /// Labelled Plot Size although it binds to PlotSegment, with choices from the PlotSegment
        /// lookup.
        /// </summary>
        public PropertyMetadata PlotSegment
        {
            get
            {
                return new PropertyMetadata
                       {
                           MaxLen = 10,
                           Name = "Plot Size",
                           Property = "PlotSegment",
                           LookupSource = "PlotSegment"
                       };
            }
        }

        /// <summary>
        /// A nullable lookup value from PlotShape, stored in at most two characters.
        /// </summary>
        public PropertyMetadata PlotShape
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               LookupSource = "PlotShape",
                               MaxLen = 2,
                               Name = "Plot Shape",
                               Property = "PlotShape"
                           };
            }
        }

        /// <summary>
        /// Slope is a percentage in up to three characters, so values of 100 and above still fit.
        /// </summary>
        public PropertyMetadata PlotSlope
        {
            get
            {
                return new PropertyMetadata
                       {
                           IsNullable = true,
                           MaxLen = 3,
                           Name = "Plot Slope %",
                           Property = "PlotSlope",
                           NumericType = Numeric.UDegree
                       };
            }
        }

        /// <summary>
        /// Four characters of UDistance, as for PlotLength.
        /// </summary>
        public PropertyMetadata PlotWidth
        {
            get
            {
                return new PropertyMetadata
                       {
                           MaxLen = 4,
                           Name = "Plot Width",
                           NumericType = Numeric.UDistance,
                           Property = "PlotWidth"
                       };

            }
        }

        /// <summary>
        /// Six characters of UDistance for the small tree sub plot radius.
        /// </summary>
        public PropertyMetadata SmallTreeSubplotRadius
        {
            get
            {
                return new PropertyMetadata
                       {
                           MaxLen = 6,
                           NumericType = Numeric.UDistance,
                           Name = "Small Tree Sub Plot Radius",
                           Property = "SmallTreeSubplotRadius"
                       };
            }
        }

        /// <summary>
        /// Labelled Offset Pin Azimuth. Three characters, as for the other azimuths and bearings.
        /// </summary>
        public PropertyMetadata StemMapBearingToPlotCenter
        {
            get
            {
                return new PropertyMetadata
                       {
                           MaxLen = 3,
                           NumericType = Numeric.UDegree,
                           Name = "Offset Pin Azimuth",
                           Property = "StemMapBearingToPlotCenter"
                       };
            }
        }

        /// <summary>
        /// Labelled Offset Pin Distance. Six characters, the same as TieLineDistance.
        /// </summary>
        public PropertyMetadata StemMapOffsetDistance
        {
            get
            {
                return new PropertyMetadata
                       {
                           MaxLen = 6,
                           NumericType = Numeric.UDistance,
                           Name = "Offset Pin Distance",
                           Property = "StemMapOffsetDistance"
                       };

            }
        }

        /// <summary>
        /// Sub-plot area takes six characters, one fewer than PlotArea.
        /// </summary>
        public PropertyMetadata SubPlotArea
        {
            get
            {
                return new PropertyMetadata
                       {
                           NumericType = Numeric.UDistance,
                           MaxLen = 6,
                           Property = "SubPlotArea",
                           Name = "Sub-plot Area"
                       };
            }
        }

        /// <summary>
        /// Tie line bearing and distance use the same three- and six-character widths as the stem
        /// map offset pin.
        /// </summary>
        public PropertyMetadata TieLineBearing
        {
            get
            {
                return new PropertyMetadata
                       {
                           MaxLen = 3,
                           NumericType = Numeric.UDegree,
                           Name = "Tie Line Bearing",
                           Property = "TieLineBearing"
                       };
            }
        }

        public PropertyMetadata TieLineDistance
        {
            get
            {
                return new PropertyMetadata
                       {
                           MaxLen = 6,
                           NumericType = Numeric.UDistance,
                           Name = "Tie Line Distance",
                           Property = "TieLineDistance"
                       };

            }
        }

        /// <summary>
        /// Nullable like easting and northing. Two characters fit UTM zone numbers 1 to 60.
        /// </summary>
        public PropertyMetadata UtmZone
        {
            get
            {
                return new PropertyMetadata
                        {
                            MaxLen = 2,
                            IsNullable = true,
                            NumericType = Numeric.UDegree,
                            Name = "UTM",
                            Property = "UtmZone"
                        };
            }
        }

        /// <summary>
        /// Six characters, the width of a whole-metre UTM easting such as 500000.
        /// </summary>
        public PropertyMetadata UtmEasting
        {
            get
            {
                return new PropertyMetadata
                       {
                           MaxLen = 6,
                           IsNullable = true,
                           NumericType = Numeric.UDistance,
                           Name = "Easting",
                           Property = "UtmEasting"
                       };
            }
        }

        /// <summary>
        /// Seven characters, since a UTM northing in metres can reach seven digits, for example
        /// 5400000.
        /// </summary>
        public PropertyMetadata UtmNorthing
        {
            get
            {
                return new PropertyMetadata
                       {
                           MaxLen = 7,
                           IsNullable = true,
                           NumericType = Numeric.UDistance,
                           Name = "Northing",
                           Property = "UtmNorthing"
                       };

            }
        }
    }
}
