/*
 * Holds one calibration call record as a database entity: survey values in nullable fields, a link
 * to its SiteVisit through SiteVisitId, and two child collections of OcularLayer and
 * NonVegetatedCover rows. Map fills the stored fields from one row of query results, starting at
 * the column after those the EntityData base consumes, and returns the next free index.
 * ORM_GetProxy and ORM_SetProxy read and write properties by name through switch statements. A new
 * property therefore has to be added to both switches to be reached this way, and also to Map when
 * it is a stored column.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.Entity
{
    /// <summary>
    /// Properties marked FieldAttribute are the ones Map reads back. Those marked
    /// ReferenceAttribute (SiteVisit and both collections) are skipped by Map and reached only
    /// through the proxy methods. The Length values and LookupSource names are only passed to the
    /// attributes; nothing in this class checks a string against them.
    /// </summary>
    [Serializable]
    [EntityAttribute]
    class CalibrationCall : EntityData
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public CalibrationCall()
        {
            // Both collections start as empty List instances, so code adding layers or covers to a
            // new entity finds a list rather than null. Map never touches them. ORM_SetProxy
            // replaces a list outright, and sets it to null if the value given is null.
            OcularLayers = new List<OcularLayer>();
            NonVegetatedCovers = new List<NonVegetatedCover>();
        }

        #endregion

        #region Public Properties


        /// <summary>
        /// Gets or sets the BasalAreaFactor
        /// </summary>
        [FieldAttribute]
        public Single? BasalAreaFactor { get; set; }

        /// <summary>
        /// Gets or sets the BryoidCoverPercent
        /// </summary>
        [FieldAttribute]
        public Int32? BryoidCoverPercent { get; set; }

        /// <summary>
        /// Gets or sets the CallIdentifier
        /// </summary>
        [FieldAttribute]
        public String CallIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the DeadStemsPerHectare
        /// </summary>
        [FieldAttribute]
        public Int32? DeadStemsPerHectare { get; set; }

        /// <summary>
        /// Gets or sets the HerbCoverPercent
        /// </summary>
        [FieldAttribute]
        public Int32? HerbCoverPercent { get; set; }

        /// <summary>
        /// Gets or sets the HerbCoverType
        /// </summary>
        [FieldAttribute(Length = 2)]
        [LookupSource("HerbCoverType")]
        public String HerbCoverType { get; set; }

        /// <summary>
        /// Gets or sets the LandCoverClass
        /// </summary>
        [FieldAttribute(Length = 2)]
        [LookupSource("LandCoverClass")]
        public String LandCoverClass { get; set; }

       
        /// <summary>
        /// Gets or sets the ModifyingProcess
        /// </summary>
        [FieldAttribute(Length = 1)]
        [LookupSource("ModifyingProcess")]
        public String ModifyingProcess { get; set; }

        /// <summary>
        /// Gets or sets the NonVegetatedCoverPercent
        /// </summary>
        [FieldAttribute]
        public Int32? NonVegetatedCoverPercent { get; set; }

        /// <summary>
        /// Gets or sets the NonVegetatedCovers
        /// </summary>
        [ReferenceAttribute]
        public ICollection<NonVegetatedCover> NonVegetatedCovers { get; set; }

        /// <summary>
        /// Gets or sets the NumberOfTreePlots
        /// </summary>
        [FieldAttribute]
        public Int32? NumberOfTreePlots { get; set; }

        /// <summary>
        /// Gets or sets the OcularLayers
        /// </summary>
        [ReferenceAttribute]
        public ICollection<OcularLayer> OcularLayers { get; set; }

        /// <summary>
        /// Gets or sets the ShrubCrownClosurePercent
        /// </summary>
        [FieldAttribute]
        public Int32? ShrubCrownClosurePercent { get; set; }

        /// <summary>
        /// Gets or sets the ShrubHeight
        /// </summary>
        [FieldAttribute]
        public Single? ShrubHeight { get; set; }

        /// <summary>
        /// Gets or sets the SitePositionMeso
        /// </summary>
        [FieldAttribute(Length = 1)]
        [LookupSource("SitePositionMeso")]
        public String SitePositionMeso { get; set; }

        /// <summary>
        /// Gets or sets the SiteVisit
        /// </summary>
        [ReferenceAttribute]
        public SiteVisit SiteVisit { get; set; }

        /// <summary>
        /// Gets or sets the SiteVisitId
        /// </summary>
        [FieldAttribute]
        public Guid SiteVisitId { get; set; }

        /// <summary>
        /// Gets or sets the SoilMoistureRegime
        /// </summary>
        [FieldAttribute(Length = 1)]
        [LookupSource("SoilMoistureRegime")]
        public String SoilMoistureRegime { get; set; }

        /// <summary>
        /// Gets or sets the SoilNutrientRegime
        /// </summary>
        [FieldAttribute(Length = 1)]
        [LookupSource("SoilNutrientRegime")]
        public String SoilNutrientRegime { get; set; }
        /// <summary>
        /// Gets or sets the SurfaceExpression
        /// </summary>
        [FieldAttribute(Length = 1)]
        [LookupSource("SurfaceExpression")]
        public String SurfaceExpression { get; set; }

        /// <summary>
        /// Gets or sets the TotalBasalArea
        /// </summary>
        [FieldAttribute]
        public Single? TotalBasalArea { get; set; }

        /// <summary>
        /// Gets or sets the TotalDensity
        /// </summary>
        [FieldAttribute]
        public Int32? TotalDensity { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Reads this entity's columns from one result row in a fixed order, which must match the
        /// column order of the query that produced the row. The order is alphabetical by property
        /// name, with SiteVisitId between SitePositionMeso and SoilMoistureRegime. The index starts
        /// where base.Map stopped and is returned one past the last column read. Example: if
        /// base.Map returns 3, the 19 columns at indexes 3 through 21 are read and 22 is returned.
        /// </summary>
        public override int Map(object[] results)
        {
            // base.Map handles the leading columns of the EntityData part and returns the index of
            // the first column this class owns. A change in how many columns the base reads shifts
            // every index below.
            int i = base.Map(results);
            // The result of DbNullable is unboxed to Single?, which succeeds only when that result
            // is null or a boxed float; a boxed double, for example, throws InvalidCastException.
            // The same holds for each Int32? line below, which needs a boxed int or null.
            BasalAreaFactor = (Single?)results[i++].DbNullable();
            BryoidCoverPercent = (Int32?)results[i++].DbNullable();
            CallIdentifier = (String)results[i++].DbNullable();
            DeadStemsPerHectare = (Int32?)results[i++].DbNullable();
            HerbCoverPercent = (Int32?)results[i++].DbNullable();
            HerbCoverType = (String)results[i++].DbNullable();
            LandCoverClass = (String)results[i++].DbNullable();
            ModifyingProcess = (String)results[i++].DbNullable();
            NonVegetatedCoverPercent = (Int32?)results[i++].DbNullable();
            NumberOfTreePlots = (Int32?)results[i++].DbNullable();
            ShrubCrownClosurePercent = (Int32?)results[i++].DbNullable();
            ShrubHeight = (Single?)results[i++].DbNullable();
            SitePositionMeso = (String)results[i++].DbNullable();
            // SiteVisitId skips DbNullable and is unboxed straight to Guid, so this column must
            // always hold a value. A null reference here throws NullReferenceException, and a
            // DBNull throws InvalidCastException.
            SiteVisitId = (Guid)results[i++];
            SoilMoistureRegime = (String)results[i++].DbNullable();
            SoilNutrientRegime = (String)results[i++].DbNullable();
            SurfaceExpression = (String)results[i++].DbNullable();
            TotalBasalArea = (Single?)results[i++].DbNullable();
            TotalDensity = (Int32?)results[i++].DbNullable();
            // i now points one past TotalDensity, the last column this class reads.
            return i;
        }

        #region ProxyMethods
        /// <summary>
        /// Returns the named property of obj as an object, boxing value types; nullable properties
        /// with no value come back as null. A null obj gives null without looking at the name. An
        /// obj of another type throws InvalidCastException at the cast.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object result = null;

            if (obj != null)
            {
                var entity = (CalibrationCall)obj;
                // Names are matched exactly and with case, so "totalDensity" falls to the default
                // branch.
                switch (name)
                {
                    case "Id":
                        result = entity.Id;
                        break;
                    case "BasalAreaFactor":
                        result = entity.BasalAreaFactor;
                        break;
                    case "BryoidCoverPercent":
                        result = entity.BryoidCoverPercent;
                        break;
                    case "CallIdentifier":
                        result = entity.CallIdentifier;
                        break;
                    case "DeadStemsPerHectare":
                        result = entity.DeadStemsPerHectare;
                        break;
                    case "HerbCoverPercent":
                        result = entity.HerbCoverPercent;
                        break;
                    case "HerbCoverType":
                        result = entity.HerbCoverType;
                        break;
                    case "LandCoverClass":
                        result = entity.LandCoverClass;
                        break;
                    // Collections and SiteVisit come back as the entity's own references, so
                    // changes made through the returned object show up on the entity.
                    case "OcularLayers":
                        result = entity.OcularLayers;
                        break;
                    case "ModifyingProcess":
                        result = entity.ModifyingProcess;
                        break;
                    case "NonVegetatedCoverPercent":
                        result = entity.NonVegetatedCoverPercent;
                        break;
                    case "NonVegetatedCovers":
                        result = entity.NonVegetatedCovers;
                        break;
                    case "NumberOfTreePlots":
                        result = entity.NumberOfTreePlots;
                        break;
                    case "ShrubCrownClosurePercent":
                        result = entity.ShrubCrownClosurePercent;
                        break;
                    case "ShrubHeight":
                        result = entity.ShrubHeight;
                        break;
                    case "SitePositionMeso":
                        result = entity.SitePositionMeso;
                        break;
                    case "SiteVisit":
                        result = entity.SiteVisit;
                        break;
                    case "SiteVisitId":
                        result = entity.SiteVisitId;
                        break;
                    case "SoilMoistureRegime":
                        result = entity.SoilMoistureRegime;
                        break;
                    case "SoilNutrientRegime":
                        result = entity.SoilNutrientRegime;
                        break;
                    case "SurfaceExpression":
                        result = entity.SurfaceExpression;
                        break;
                    case "TotalBasalArea":
                        result = entity.TotalBasalArea;
                        break;
                    case "TotalDensity":
                        result = entity.TotalDensity;
                        break;
                    // Any other name goes to ProxyData.GetProxyOutOfRange; if that call returns,
                    // result is still null and null is returned.
                    default:
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Applies each name-value pair to obj, or to a new CalibrationCall when obj is null. It
        /// returns that entity, so a caller that passed null gets the created instance. Pairs are
        /// applied in the order given, so when a name appears twice the later value wins.
        /// </summary>
        private static object ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            // A new entity is built through the constructor, so its two collections start empty
            // unless a pair below replaces them.
            var entity = obj != null ? (CalibrationCall)obj : new CalibrationCall();
            nameValues.ForEach(nameValue =>
                {
                    switch (nameValue.Name)
                    {
                        case "Id":
                            // Value-type targets are unboxed. A null Value for Id or SiteVisitId
                            // throws NullReferenceException, while for the Int32? and Single?
                            // properties it sets them to null. A boxed value of another type, such
                            // as a long for an Int32? property, throws InvalidCastException.
                            entity.Id = (Guid)nameValue.Value;
                            break;
                        case "BasalAreaFactor":
                            entity.BasalAreaFactor = (Single?)nameValue.Value;
                            break;
                        case "BryoidCoverPercent":
                            entity.BryoidCoverPercent = (Int32?)nameValue.Value;
                            break;
                        case "CallIdentifier":
                            entity.CallIdentifier = (String)nameValue.Value;
                            break;
                        case "DeadStemsPerHectare":
                            entity.DeadStemsPerHectare = (Int32?)nameValue.Value;
                            break;
                        case "HerbCoverPercent":
                            entity.HerbCoverPercent = (Int32?)nameValue.Value;
                            break;
                        case "HerbCoverType":
                            entity.HerbCoverType = (String)nameValue.Value;
                            break;
                        case "LandCoverClass":
                            entity.LandCoverClass = (String)nameValue.Value;
                            break;
                        case "OcularLayers":
                            // The given collection is stored as is, replacing the list from the
                            // constructor, and may be null; Map never refills it.
                            entity.OcularLayers = (ICollection<OcularLayer>)nameValue.Value;
                            break;
                        case "ModifyingProcess":
                            entity.ModifyingProcess = (String)nameValue.Value;
                            break;
                        case "NonVegetatedCoverPercent":
                            entity.NonVegetatedCoverPercent = (Int32?)nameValue.Value;
                            break;
                        case "NonVegetatedCovers":
                            entity.NonVegetatedCovers = (ICollection<NonVegetatedCover>)nameValue.Value;
                            break;
                        case "NumberOfTreePlots":
                            entity.NumberOfTreePlots = (Int32?)nameValue.Value;
                            break;
                        case "ShrubCrownClosurePercent":
                            entity.ShrubCrownClosurePercent = (Int32?)nameValue.Value;
                            break;
                        case "ShrubHeight":
                            entity.ShrubHeight = (Single?)nameValue.Value;
                            break;
                        case "SitePositionMeso":
                            entity.SitePositionMeso = (String)nameValue.Value;
                            break;
                        case "SiteVisit":
                            entity.SiteVisit = (SiteVisit)nameValue.Value;
                            break;
                        case "SiteVisitId":
                            entity.SiteVisitId = (Guid)nameValue.Value;
                            break;
                        case "SoilMoistureRegime":
                            entity.SoilMoistureRegime = (String)nameValue.Value;
                            break;
                        case "SoilNutrientRegime":
                            entity.SoilNutrientRegime = (String)nameValue.Value;
                            break;
                        case "SurfaceExpression":
                            entity.SurfaceExpression = (String)nameValue.Value;
                            break;
                        case "TotalBasalArea":
                            entity.TotalBasalArea = (Single?)nameValue.Value;
                            break;
                        case "TotalDensity":
                            entity.TotalDensity = (Int32?)nameValue.Value;
                            break;
                        default:
                            // Unknown names go to ProxyData.SetProxyOutOfRange with the pair and
                            // the entity; if that call returns, the loop goes on with the next
                            // pair.
                            ProxyData.SetProxyOutOfRange(nameValue, entity);
                            break;
                    }
                });

            return entity;
        }
        #endregion
        #endregion
    }
}
