/*
 * Represents one plot measurement as a persisted entity: scalar columns are properties marked
 * [Field], and linked parents and child collections are marked [Reference]. Map rebuilds an
 * instance from a positional query row, letting the base type consume its columns first and then
 * reading this type's columns in a fixed order. ORM_GetProxy and ORM_SetProxy give name-keyed read
 * and write access to the same properties plus the inherited Id and Comments, and hand any
 * unrecognised name to ProxyData. When ORM_SetProxy gets no instance, it builds one through the
 * constructor, so the collections the constructor sets start as empty lists.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.ORM.Attribute;
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Data.Entity
{
    /// <summary>
    /// Id and Comments are not declared here; Map reaches base columns through base.Map, and both
    /// proxy methods read and write those two members through this type.
    /// </summary>
    [Entity]
    internal class PlotMeasurement : CommentedEntity
    {
        #region Constructors

        /// <summary>
        /// Gives the listed child collections empty lists so that callers and ORM_SetProxy, which
        /// creates a new instance when handed null, can add children without first assigning a
        /// collection.
        /// </summary>
        public PlotMeasurement()
        {
            CoarseWoodyDebrisPieces = new List<CoarseWoodyDebrisPiece>();
            PlotCorners = new List<PlotCorner>();
            RangeMeasurements = new List<RangeMeasurement>();
            SiteEcosystemDescriptions = new List<SiteEcosystemDescription>();
            ShrubTallies = new List<ShrubTally>();
            SiteFeatureAssessments = new List<SiteFeatureAssessment>();
            SmallTreeTallies = new List<SmallTreeTally>();
            SmallWoodyDebrisMeasurements = new List<SmallWoodyDebrisMeasurement>();
            SoilFeatureAssessments = new List<SoilFeatureAssessment>();
            StumpTallies = new List<StumpTally>();
            SuccessionInterpretations = new List<SuccessionInterpretation>();
            TreeMeasurements = new List<TreeMeasurement>();
            VegetativeLayerSummaries = new List<VegetativeLayerSummary>();
            VegetativePlotItems = new List<VegetativePlotItem>();
            SuccessionHistories = new List<SuccessionHistory>();
            SurfaceSubstrates = new List<SurfaceSubstrate>();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Nullable, so Map stores null when DbNullable yields null for this column instead of
        /// throwing on the cast.
        /// </summary>
        [Field]
        public int? AzimuthBoundarySplit
        {
            get;
            set;
        }

        [Field]
        public float? BasalAreaFactor
        {
            get;
            set;
        }

        /// <summary>
        /// The plot category.
        /// </summary>
        [Field]
        public PlotCategory Category
        {
            get;
            set;
        }

        /// <summary>
        /// Reference collections like this one are never filled by Map; they change only through
        /// ORM_SetProxy by name, through direct assignment, or by adding to the list the
        /// constructor created.
        /// </summary>
        [Reference]
        public ICollection<PlotCorner> PlotCorners
        {
            get;
            set;
        }

        [Reference]
        public ICollection<CoarseWoodyDebrisPiece> CoarseWoodyDebrisPieces
        {
            get;
            set;
        }

        /// <summary>
        /// Holds a code from the lookup named MeasurementStatus; the Field attribute declares a
        /// length of three for the column.
        /// </summary>
        [LookupSource("MeasurementStatus")]
        [Field(Length = 3)]
        public string MeasurementStatus
        {
            get;
            set;
        }

        [Field(Length = 10)]
        public string EfrUnitId
        {
            get;
            set;
        }

        /// <summary>
        /// Declares a one-character column tied to the GroundCallMeasure lookup.
        /// </summary>
        [LookupSource("GroundCallMeasure")]
        [Field(Length = 1)]
        public string GroundCallMeasure
        {
            get;
            set;
        }

        /// <summary>
        /// Non-nullable bool; Map casts its column without DbNullable, so that column must come
        /// back as a boxed bool, and a null or any other type there makes the cast throw.
        /// </summary>
        [Field]
        public bool IsCmiIpcWalkthrough
        {
            get;
            set;
        }

        [Field]
        public bool IsOutOfPolygon
        {
            get;
            set;
        }

        [Field]
        public bool IsVariableRadius
        {
            get;
            set;
        }

        /// <summary>
        /// Has neither Field nor Reference, and Map never assigns it; only the two proxy methods
        /// read or set the Location object, while LocationId is the value Map loads.
        /// </summary>
        public Location Location
        {
            get;
            set;
        }

        /// <summary>
        /// The key that Map loads for the location; setting Location through ORM_SetProxy does not
        /// change this value, so the two are kept in step only by whoever assigns them.
        /// </summary>
        [Field]
        public Guid? LocationId
        {
            get;
            set;
        }

        /// <summary>
        /// The date of the measurement.
        /// </summary>
        [Field]
        public DateTime? MeasurementDate
        {
            get;
            set;
        }

        /// <summary>
        /// The type of measurement attempted.
        /// </summary>
        [Field]
        public PlotMeasurementType MeasurementType
        {
            get;
            set;
        }

        /// <summary>
        /// The reason a plot measurement was only partially measured.
        /// </summary>
        [Field(Length = 10)]
        public string PartialPlotReason
        {
            get;
            set;
        }

        /// <summary>
        /// Represents the fixed area plot.
        /// </summary>
        [Reference]
        public Plot Plot
        {
            get;
            set;
        }

        [Field]
        public float? PlotArea
        {
            get;
            set;
        }

        /// <summary>
        /// A site plot's aspect.
        /// </summary>
        [Field]
        public int? PlotAspect
        {
            get;
            set;
        }

        /// <summary>
        /// Id of the subplot detail encapsulated by this plot measurement.
        /// </summary>
        [Field]
        public Guid? PlotDetailId
        {
            get;
            set;
        }

        /// <summary>
        /// A site plot's measured elevation in meters.
        /// </summary>
        [Field]
        public int? PlotElevation
        {
            get;
            set;
        }

        /// <summary>
        /// The key Map loads for the parent plot; the Plot object itself is only set through
        /// ORM_SetProxy or directly, and setting one never updates the other.
        /// </summary>
        [Field]
        public Guid? PlotId
        {
            get;
            set;
        }

        [Field]
        public float? PlotLength
        {
            get;
            set;
        }

        /// <summary>
        /// A separate nullable Guid from the inherited Id; both are exposed by name in the proxy
        /// methods, and Map loads only this one here, leaving Id to base.Map.
        /// </summary>
        [Field]
        public Guid? PlotMeasurementId
        {
            get;
            set;
        }

        /// <summary>
        /// Plot Number.
        /// </summary>
        [Field]
        public int? PlotNumber
        {
            get;
            set;
        }

        /// <summary>
        /// The plot radius.
        /// </summary>
        [Field]
        public float? PlotRadius
        {
            get;
            set;
        }

        /// <summary>
        /// See PlotDetailSubplotRadius
        /// </summary>
        [Field]
        public float? PlotRadiusFactor
        {
            get;
            set;
        }

        /// <summary>
        /// An inventory's unique code for the instance of the entity data.
        /// It is used as a foreign entity reference from related entity instances.
        /// </summary>
        [Field(Length = 10)]
        public string PlotSegment
        {
            get;
            set;
        }

        [Field(Length = 10)]
        public string PlotShape
        {
            get;
            set;
        }

        /// <summary>
        /// A site plot's measured slope in percent.
        /// </summary>
        [Field]
        public int? PlotSlope
        {
            get;
            set;
        }

        [Field]
        public float? PlotWidth
        {
            get;
            set;
        }

        [Reference]
        public ICollection<RangeMeasurement> RangeMeasurements
        {
            get;
            set;
        }

        [Reference]
        public ICollection<ShrubTally> ShrubTallies
        {
            get;
            set;
        }

        /// <summary>
        /// The site overstory ecosystem descriptions.
        /// </summary>
        [Reference]
        public ICollection<SiteEcosystemDescription> SiteEcosystemDescriptions
        {
            get;
            set;
        }

        /// <summary>
        /// The site feature assessments.
        /// </summary>
        [Reference]
        public ICollection<SiteFeatureAssessment> SiteFeatureAssessments { get; set; }

        /// <summary>
        /// The foreign key to the VegetativeSite to which the PlotMeasurement belongs.
        /// </summary>
        [Field]
        public Guid SiteId
        {
            // Non-nullable Guid, so a new instance holds Guid.Empty until Map or ORM_SetProxy
            // assigns it, and Map's direct cast throws if the column is null.
            get;
            set;
        }

        /// <summary>
        /// Parent object reachable only through the proxies or direct assignment; Map loads
        /// SiteVisitId instead and never builds this object.
        /// </summary>
        [Reference]
        public SiteVisit SiteVisit
        {
            get;
            set;
        }

        /// <summary>
        /// The site visit
        /// </summary>
        [Field]
        public Guid SiteVisitId
        {
            // Like SiteId, Map casts this column directly, so the query row must always carry a
            // Guid here.
            get;
            set;
        }

        /// <summary>
        /// Small Tree Sub-Plot Radius
        /// </summary>
        [Field]
        public float? SmallTreeSubplotRadius
        {
            get;
            set;
        }

        /// <summary>
        /// The small tree composition.
        /// </summary>
        [Reference]
        public ICollection<SmallTreeTally> SmallTreeTallies
        {
            get;
            set;
        }

        /// <summary>
        /// The small down woody debris measurements.
        /// </summary>
        [Reference]
        public ICollection<SmallWoodyDebrisMeasurement> SmallWoodyDebrisMeasurements { get; set; }

        /// <summary>
        /// The soil features assessments.
        /// </summary>
        [Reference]
        public ICollection<SoilFeatureAssessment> SoilFeatureAssessments { get; set; }

        [Reference]
        public ICollection<SoilSample> SoilSamples { get; set; }

        [Field]
        public int? StemMapBearingToPlotCenter { get; set; }

        /// <summary>
        /// Map loads this column as float?, so the row must hold a boxed single-precision value or
        /// null; a boxed double fails the unboxing cast.
        /// </summary>
        [Field]
        public float? StemMapOffsetDistance { get; set; }

        [Reference]
        public ICollection<StumpTally> StumpTallies { get; set; }

        /// <summary>
        /// The succession histories.
        /// </summary>
        [Reference]
        public ICollection<SuccessionHistory> SuccessionHistories { get; set; }

        /// <summary>
        /// The succession interpretations.
        /// </summary>
        [Reference]
        public ICollection<SuccessionInterpretation> SuccessionInterpretations { get; set; }

        /// <summary>
        /// Number of tagging sectors.
        /// </summary>
        [Field]
        public int? TaggingSectorCount { get; set; }

        /// <summary>
        /// The surface substrate measurements.
        /// </summary>
        [Reference]
        public ICollection<SurfaceSubstrate> SurfaceSubstrates { get; set; }

        /// <summary>
        /// Map loads this as int? in the slot just before TieLineDistance, near the end of this
        /// type's columns.
        /// </summary>
        [Field]
        public int? TieLineBearing { get; set; }

        [Field]
        public float? TieLineDistance { get; set; }

        /// <summary>
        /// The tree measurements.
        /// </summary>
        [Reference]
        public ICollection<TreeMeasurement> TreeMeasurements { get; set; }

        /// <summary>
        /// The understory assessments.
        /// </summary>
        [Reference]
        public ICollection<VegetativeLayerSummary> VegetativeLayerSummaries
        {
            get;
            set;
        }

        [Reference]
        public ICollection<VegetativePlotItem> VegetativePlotItems
        {
            get;
            set;
        }

        /// <summary>
        /// Id of the foreign VRI VegetativePlotMeasurement to which this belongs.
        /// </summary>
        [Field]
        public Guid? VriPlotMeasurementId
        {
            get;
            set;
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Implements instance reconstitution from query results.
        /// </summary>
        /// <param name="results">An ordered array of values, corresponding to the keys requested from the Entity.</param>
        /// <returns>The index of the first unconsumed item of results.</returns>
        public override int Map(object[] results)
        {
            // Base columns occupy the front of the row; base.Map consumes them and returns the
            // index of the first column that belongs to this type, which is where the reads below
            // start.
            var baseIndex = base.Map(results);
            var index = baseIndex;
            // Each read takes the next slot, so these assignments must stay in exactly the order
            // the columns were requested; inserting or moving a property here without the matching
            // change to the column order shifts every later value into the wrong property or makes
            // a cast throw.
            AzimuthBoundarySplit = (int?)results[index++].DbNullable();
            BasalAreaFactor = (float?)results[index++].DbNullable();
            // Category is not nullable, so this cast needs a boxed PlotCategory or a boxed value
            // of its underlying integer type; a null from DbNullable makes the unboxing throw.
            Category = (PlotCategory)results[index++].DbNullable();
            MeasurementStatus = (string)results[index++].DbNullable();
            EfrUnitId = (string)results[index++].DbNullable();
            GroundCallMeasure = (string)results[index++].DbNullable();
            // The three flags skip DbNullable and unbox directly, so each of these columns must
            // hold a boxed bool.
            IsCmiIpcWalkthrough = (bool)results[index++];
            IsOutOfPolygon = (bool)results[index++];
            IsVariableRadius = (bool)results[index++];
            LocationId = (Guid?)results[index++].DbNullable();
            MeasurementDate = (DateTime?)results[index++].DbNullable();
            // Cast without DbNullable, so this column must hold the enum or its underlying integer
            // type and never be null.
            MeasurementType = (PlotMeasurementType)results[index++];
            PartialPlotReason = (string)results[index++].DbNullable();
            // Unboxing to float? accepts only a boxed float or null, so a database type that
            // arrives as a boxed double or decimal fails here and in the other float? reads.
            PlotArea = (float?)results[index++].DbNullable();
            PlotAspect = (int?)results[index++].DbNullable();
            PlotDetailId = (Guid?)results[index++].DbNullable();
            PlotElevation = (int?)results[index++].DbNullable();
            PlotId = (Guid?)results[index++].DbNullable();
            PlotLength = (float?)results[index++].DbNullable();
            // Loaded as a plain nullable Guid; it is distinct from the Id value that base.Map has
            // already consumed.
            PlotMeasurementId = (Guid?)results[index++].DbNullable();
            PlotNumber = (int?)results[index++].DbNullable();
            PlotRadius = (float?)results[index++].DbNullable();
            PlotRadiusFactor = (float?)results[index++].DbNullable();
            PlotSegment = (string)results[index++].DbNullable();
            PlotShape = (string)results[index++].DbNullable();
            PlotSlope = (int?)results[index++].DbNullable();
            PlotWidth = (float?)results[index++].DbNullable();
            // SiteId and SiteVisitId are the only Guid columns read without DbNullable, so a row
            // missing either one throws at this point.
            SiteId = (Guid)results[index++];
            SiteVisitId = (Guid)results[index++];
            SmallTreeSubplotRadius = (float?)results[index++].DbNullable();
            StemMapBearingToPlotCenter = (int?)results[index++].DbNullable();
            StemMapOffsetDistance = (float?)results[index++].DbNullable();
            TaggingSectorCount = (int?)results[index++].DbNullable();
            TieLineBearing = (int?)results[index++].DbNullable();
            TieLineDistance = (float?)results[index++].DbNullable();
            // Last of the 36 columns this type reads; a row shorter than the base columns plus 36
            // throws IndexOutOfRangeException on one of these reads.
            VriPlotMeasurementId = (Guid?)results[index++].DbNullable();
            // Returns the next unread index so a caller can keep reading the same row; for
            // example, if base.Map returns 5, this method reads indexes 5 through 40 and returns
            // 41.
            return index;
        }

        #endregion Methods

        #region ORM

        /// <summary>
        /// Returns the current value of the property named by name, boxed as object: value types
        /// such as Guid and bool are boxed, a nullable with no value comes back as null, and
        /// references are returned as the same instances the entity holds.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            // A null obj skips the lookup entirely, so the result is null and ProxyData is not
            // consulted.
            object proxy = null; if (obj != null)
            {
                // Throws InvalidCastException when obj is not a PlotMeasurement.
                var self = (PlotMeasurement)obj;
                switch (name)
                {
                    // Id and Comments are inherited, yet are served here by name alongside this
                    // type's own properties.
                    case "Id":
                        proxy = self.Id;
                        break;
                    case "Category":
                        proxy = self.Category;
                        break;
                    case "PlotNumber":
                        proxy = self.PlotNumber;
                        break;
                    // Returns whatever Plot object is currently held, which stays null after Map
                    // because Map loads only PlotId.
                    case "Plot":
                        proxy = self.Plot;
                        break;
                    case "PlotId":
                        proxy = self.PlotId;
                        break;
                    case "SiteId":
                        proxy = self.SiteId;
                        break;
                    case "Comments":
                        proxy = self.Comments;
                        break;
                    case "MeasurementStatus":
                        proxy = self.MeasurementStatus;
                        break;
                    case "PlotMeasurementId":
                        proxy = self.PlotMeasurementId;
                        break;
                    case "EfrUnitId":
                        proxy = self.EfrUnitId;
                        break;
                    case "GroundCallMeasure":
                        proxy = self.GroundCallMeasure;
                        break;
                    case "MeasurementDate":
                        proxy = self.MeasurementDate;
                        break;
                    // Collections are returned as the same list instance, so a caller adding to or
                    // removing from it changes this entity's children.
                    case "SiteEcosystemDescriptions":
                        proxy = self.SiteEcosystemDescriptions;
                        break;
                    case "SiteVisit":
                        proxy = self.SiteVisit;
                        break;
                    case "SiteVisitId":
                        proxy = self.SiteVisitId;
                        break;
                    case "TreeMeasurements":
                        proxy = self.TreeMeasurements;
                        break;
                    case "MeasurementType":
                        proxy = self.MeasurementType;
                        break;
                    case "CoarseWoodyDebrisPieces":
                        proxy = self.CoarseWoodyDebrisPieces;
                        break;
                    case "ShrubTallies":
                        proxy = self.ShrubTallies;
                        break;
                    case "SiteFeatureAssessments":
                        proxy = self.SiteFeatureAssessments;
                        break;
                    case "SmallTreeTallies":
                        proxy = self.SmallTreeTallies;
                        break;
                    case "RangeMeasurements":
                        proxy = self.RangeMeasurements;
                        break;
                    case "SmallWoodyDebrisMeasurements":
                        proxy = self.SmallWoodyDebrisMeasurements;
                        break;
                    case "SoilFeatureAssessments":
                        proxy = self.SoilFeatureAssessments;
                        break;
                    case "SoilSamples":
                        proxy = self.SoilSamples;
                        break;
                    case "StumpTallies":
                        proxy = self.StumpTallies;
                        break;
                    case "SuccessionInterpretations":
                        proxy = self.SuccessionInterpretations;
                        break;
                    case "SurfaceSubstrates":
                        proxy = self.SurfaceSubstrates;
                        break;
                    case "VegetativeLayerSummaries":
                        proxy = self.VegetativeLayerSummaries;
                        break;
                    case "VegetativePlotItems":
                        proxy = self.VegetativePlotItems;
                        break;
                    case "VriPlotMeasurementId":
                        proxy = self.VriPlotMeasurementId;
                        break;
                    case "SuccessionHistories":
                        proxy = self.SuccessionHistories;
                        break;
                    case "PlotDetailId":
                        proxy = self.PlotDetailId;
                        break;
                    case "AzimuthBoundarySplit":
                        proxy = self.AzimuthBoundarySplit;
                        break;
                    case "BasalAreaFactor":
                        proxy = self.BasalAreaFactor;
                        break;
                    case "IsCmiIpcWalkthrough":
                        proxy = self.IsCmiIpcWalkthrough;
                        break;
                    case "IsOutOfPolygon":
                        proxy = self.IsOutOfPolygon;
                        break;
                    case "IsVariableRadius":
                        proxy = self.IsVariableRadius;
                        break;
                    // Location is readable here even though it has no ORM attribute and Map never
                    // sets it.
                    case "Location":
                        proxy = self.Location;
                        break;
                    case "LocationId":
                        proxy = self.LocationId;
                        break;
                    case "PartialPlotReason":
                        proxy = self.PartialPlotReason;
                        break;
                    case "PlotArea":
                        proxy = self.PlotArea;
                        break;
                    case "PlotAspect":
                        proxy = self.PlotAspect;
                        break;
                    case "PlotCorners":
                        proxy = self.PlotCorners;
                        break;
                    case "PlotElevation":
                        proxy = self.PlotElevation;
                        break;
                    case "PlotLength":
                        proxy = self.PlotLength;
                        break;
                    case "PlotRadius":
                        proxy = self.PlotRadius;
                        break;
                    case "PlotRadiusFactor":
                        proxy = self.PlotRadiusFactor;
                        break;
                    case "PlotSegment":
                        proxy = self.PlotSegment;
                        break;
                    case "PlotShape":
                        proxy = self.PlotShape;
                        break;
                    case "PlotSlope":
                        proxy = self.PlotSlope;
                        break;
                    case "PlotWidth":
                        proxy = self.PlotWidth;
                        break;
                    case "SmallTreeSubplotRadius":
                        proxy = self.SmallTreeSubplotRadius;
                        break;
                    case "StemMapBearingToPlotCenter":
                        proxy = self.StemMapBearingToPlotCenter;
                        break;
                    case "StemMapOffsetDistance":
                        proxy = self.StemMapOffsetDistance;
                        break;
                    case "TaggingSectorCount":
                        proxy = self.TaggingSectorCount;
                        break;
                    case "TieLineBearing":
                        proxy = self.TieLineBearing;
                        break;
                    case "TieLineDistance":
                        proxy = self.TieLineDistance;
                        break;
                    // Any name without a case, including a misspelt one, is handed to ProxyData
                    // with the entity; once that call returns, this method returns null.
                    default:
                        ProxyData.GetProxyOutOfRange(name, self);
                        break;
                }
            }
            return proxy;
        }

        /// <summary>
        /// Applies each name and value pair to obj, or to a new PlotMeasurement when obj is null,
        /// and returns that instance; when obj is given the same instance comes back, modified in
        /// place.
        /// </summary>
        private static PlotMeasurement ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            // Creating through the constructor means a new entity starts with the constructor's
            // empty lists, which any collection pair in nameValues then replaces.
            var entity = obj != null ? (PlotMeasurement)obj : new PlotMeasurement();
            // Pairs are applied in the order given, so when the same name appears twice the later
            // value wins.
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id":
                        // Unboxing to a non-nullable Guid throws when the value is null or not a
                        // boxed Guid; the same holds for SiteId and SiteVisitId.
                        entity.Id = (Guid)nameValue.Value;
                        break;
                    case "Category":
                        // Needs a boxed PlotCategory or a boxed value of its underlying integer
                        // type; null makes the unboxing throw.
                        entity.Category = (PlotCategory)nameValue.Value;
                        break;
                    case "PlotNumber":
                        // Accepts null or a boxed int; a boxed long or short fails the unboxing
                        // even though its number would fit.
                        entity.PlotNumber = (int?)nameValue.Value;
                        break;
                    case "SiteId":
                        entity.SiteId = (Guid)nameValue.Value;
                        break;
                    case "Comments":
                        entity.Comments = (string)nameValue.Value;
                        break;
                    case "MeasurementStatus":
                        entity.MeasurementStatus = (string)nameValue.Value;
                        break;
                    case "PlotMeasurementId":
                        entity.PlotMeasurementId = (Guid?)nameValue.Value;
                        break;
                    case "EfrUnitId":
                        entity.EfrUnitId = (string)nameValue.Value;
                        break;
                    case "GroundCallMeasure":
                        entity.GroundCallMeasure = (string)nameValue.Value;
                        break;
                    case "MeasurementDate":
                        entity.MeasurementDate = (DateTime?)nameValue.Value;
                        break;
                    // Sets only the Plot object; PlotId keeps its old value unless a PlotId pair
                    // is also applied.
                    case "Plot":
                        entity.Plot = (Plot)nameValue.Value;
                        break;
                    case "PlotId":
                        entity.PlotId = (Guid?)nameValue.Value;
                        break;
                    case "SiteEcosystemDescriptions":
                        // Replaces the whole collection rather than merging into it, and a null
                        // value leaves the property null instead of an empty list; every
                        // collection case works this way.
                        entity.SiteEcosystemDescriptions = (ICollection<SiteEcosystemDescription>)nameValue.Value;
                        break;
                    case "SiteVisit":
                        entity.SiteVisit = (SiteVisit)nameValue.Value;
                        break;
                    case "SiteVisitId":
                        entity.SiteVisitId = (Guid)nameValue.Value;
                        break;
                    case "TreeMeasurements":
                        entity.TreeMeasurements = (ICollection<TreeMeasurement>)nameValue.Value;
                        break;
                    case "MeasurementType":
                        // Like Category, a null value here throws because MeasurementType is not
                        // nullable.
                        entity.MeasurementType = (PlotMeasurementType)nameValue.Value;
                        break;
                    case "CoarseWoodyDebrisPieces":
                        entity.CoarseWoodyDebrisPieces = (ICollection<CoarseWoodyDebrisPiece>)nameValue.Value;
                        break;
                    case "ShrubTallies":
                        entity.ShrubTallies = (ICollection<ShrubTally>)nameValue.Value;
                        break;
                    case "SiteFeatureAssessments":
                        entity.SiteFeatureAssessments = (ICollection<SiteFeatureAssessment>)nameValue.Value;
                        break;
                    case "SmallTreeTallies":
                        entity.SmallTreeTallies = (ICollection<SmallTreeTally>)nameValue.Value;
                        break;
                    case "RangeMeasurements":
                        entity.RangeMeasurements = (ICollection<RangeMeasurement>)nameValue.Value;
                        break;
                    case "SmallWoodyDebrisMeasurements":
                        entity.SmallWoodyDebrisMeasurements = (ICollection<SmallWoodyDebrisMeasurement>)nameValue.Value;
                        break;
                    case "SoilFeatureAssessments":
                        entity.SoilFeatureAssessments = (ICollection<SoilFeatureAssessment>)nameValue.Value;
                        break;
                    case "SoilSamples":
                        entity.SoilSamples = (ICollection<SoilSample>)nameValue.Value;
                        break;
                    case "StumpTallies":
                        entity.StumpTallies = (ICollection<StumpTally>)nameValue.Value;
                        break;
                    case "SuccessionInterpretations":
                        entity.SuccessionInterpretations = (ICollection<SuccessionInterpretation>)nameValue.Value;
                        break;
                    case "SurfaceSubstrates":
                        entity.SurfaceSubstrates = (ICollection<SurfaceSubstrate>)nameValue.Value;
                        break;
                    case "VegetativeLayerSummaries":
                        entity.VegetativeLayerSummaries = (ICollection<VegetativeLayerSummary>)nameValue.Value;
                        break;
                    case "VegetativePlotItems":
                        entity.VegetativePlotItems = (ICollection<VegetativePlotItem>)nameValue.Value;
                        break;
                    case "VriPlotMeasurementId":
                        entity.VriPlotMeasurementId = (Guid?)nameValue.Value;
                        break;
                    case "SuccessionHistories":
                        entity.SuccessionHistories = (ICollection<SuccessionHistory>)nameValue.Value;
                        break;
                    case "PlotDetailId":
                        entity.PlotDetailId = (Guid?)nameValue.Value;
                        break;
                    case "AzimuthBoundarySplit":
                        entity.AzimuthBoundarySplit = (int?)nameValue.Value;
                        break;
                    case "BasalAreaFactor":
                        // Accepts null or a boxed float only, as with every float? case in this
                        // method.
                        entity.BasalAreaFactor = (float?)nameValue.Value;
                        break;
                    case "IsCmiIpcWalkthrough":
                        // The three bool flags throw on a null value, so callers must always pass
                        // a boxed bool for them.
                        entity.IsCmiIpcWalkthrough = (bool)nameValue.Value;
                        break;
                    case "IsOutOfPolygon":
                        entity.IsOutOfPolygon = (bool)nameValue.Value;
                        break;
                    case "IsVariableRadius":
                        entity.IsVariableRadius = (bool)nameValue.Value;
                        break;
                    case "Location":
                        // The only way besides direct assignment to set Location, since Map never
                        // fills it; LocationId is left unchanged.
                        entity.Location = (Location)nameValue.Value;
                        break;
                    case "LocationId":
                        entity.LocationId = (Guid?)nameValue.Value;
                        break;
                    case "PartialPlotReason":
                        entity.PartialPlotReason = (string)nameValue.Value;
                        break;
                    case "PlotArea":
                        entity.PlotArea = (float?)nameValue.Value;
                        break;
                    case "PlotAspect":
                        entity.PlotAspect = (int?)nameValue.Value;
                        break;
                    case "PlotCorners":
                        entity.PlotCorners = (ICollection<PlotCorner>)nameValue.Value;
                        break;
                    case "PlotElevation":
                        entity.PlotElevation = (int?)nameValue.Value;
                        break;
                    case "PlotLength":
                        entity.PlotLength = (float?)nameValue.Value;
                        break;
                    case "PlotRadius":
                        entity.PlotRadius = (float?)nameValue.Value;
                        break;
                    case "PlotRadiusFactor":
                        entity.PlotRadiusFactor = (float?)nameValue.Value;
                        break;
                    case "PlotSegment":
                        entity.PlotSegment = (string)nameValue.Value;
                        break;
                    case "PlotShape":
                        entity.PlotShape = (string)nameValue.Value;
                        break;
                    case "PlotSlope":
                        entity.PlotSlope = (int?)nameValue.Value;
                        break;
                    case "PlotWidth":
                        entity.PlotWidth = (float?)nameValue.Value;
                        break;
                    case "SmallTreeSubplotRadius":
                        entity.SmallTreeSubplotRadius = (float?)nameValue.Value;
                        break;
                    case "StemMapBearingToPlotCenter":
                        entity.StemMapBearingToPlotCenter = (int?)nameValue.Value;
                        break;
                    case "StemMapOffsetDistance":
                        entity.StemMapOffsetDistance = (float?)nameValue.Value;
                        break;
                    case "TaggingSectorCount":
                        entity.TaggingSectorCount = (int?)nameValue.Value;
                        break;
                    case "TieLineBearing":
                        entity.TieLineBearing = (int?)nameValue.Value;
                        break;
                    case "TieLineDistance":
                        entity.TieLineDistance = (float?)nameValue.Value;
                        break;
                    // Unmatched names are handed to ProxyData with the pair and the entity, and
                    // the loop then moves on to the next pair.
                    default:
                        ProxyData.SetProxyOutOfRange(nameValue, entity);
                        break;
                }
            });
            // Returned so a caller that passed null receives the newly built entity.
            return entity;
        }

        #endregion ORM
    }
}
