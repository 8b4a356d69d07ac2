/*
 * Holds one succession-history record tied to a plot measurement by PlotMeasurementId. It has
 * three lookup-coded strings and three child collections: natural disturbances, plot tree
 * treatments and tree cover origins. Every property writes through the inherited Set or SetObject,
 * passing its own name. The constructor fills each collection with an empty
 * IdSelfTrackingCollection, so a new instance has empty lists rather than nulls. GetProxy reads
 * the same properties by name, along with Id and Comments from the base type.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Xml.Serialization;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap]
    public class SuccessionHistory : CommentedIdSelfTracking
    {
        #region Local Variables

        private IIdSelfTrackingCollection<NaturalDisturbance> _naturalDisturbances;
        /// <summary>
        /// Foreign key to the owning plot measurement; as a Guid it reads Guid.Empty until
        /// assigned, never null.
        /// </summary>
        private Guid _plotMeasurementId;
        private IIdSelfTrackingCollection<PlotTreeTreatment> _plotTreeTreatments;
        private string _standStructure;
        private string _successionStage;
        private IIdSelfTrackingCollection<TreeCoverOrigin> _treeCoverOrigins;
        private string _wetlandClass;

        #endregion

        #region Constructors

        /// <summary>
        /// Assigns through the property setters rather than the fields, so each initial collection
        /// goes through SetObject just as a later replacement would.
        /// </summary>
        public SuccessionHistory()
        {
            PlotTreeTreatments = new IdSelfTrackingCollection<PlotTreeTreatment>();
            TreeCoverOrigins = new IdSelfTrackingCollection<TreeCoverOrigin>();
            NaturalDisturbances = new IdSelfTrackingCollection<NaturalDisturbance>();
        }

        #endregion

        #region Public Properties

        public IIdSelfTrackingCollection<NaturalDisturbance> NaturalDisturbances
        {
            get { return _naturalDisturbances; }
            set { SetObject("NaturalDisturbances", value, ref _naturalDisturbances); }
        }

        [EntityMap]
        public Guid PlotMeasurementId
        {
            get { return _plotMeasurementId; }
            set { Set("PlotMeasurementId", value, ref _plotMeasurementId); }
        }

        public IIdSelfTrackingCollection<PlotTreeTreatment> PlotTreeTreatments
        {
            get { return _plotTreeTreatments; }
            set { SetObject("PlotTreeTreatments", value, ref _plotTreeTreatments); }
        }

        [EntityMap]
        [LookupSource("SuccessionStandStructure")]
        public string StandStructure
        {
            get { return _standStructure; }
            set { Set("StandStructure", value, ref _standStructure); }
        }

        [EntityMap]
        [LookupSource("SuccessionStage")]
        public string SuccessionStage
        {
            get { return _successionStage; }
            set { Set("SuccessionStage", value, ref _successionStage); }
        }

        public IIdSelfTrackingCollection<TreeCoverOrigin> TreeCoverOrigins
        {
            get { return _treeCoverOrigins; }
            set { SetObject("TreeCoverOrigins", value, ref _treeCoverOrigins); }
        }

        [EntityMap]
        [LookupSource("SuccessionWetlandClass")]
        public string WetlandClass
        {
            get { return _wetlandClass; }
            set { Set("WetlandClass", value, ref _wetlandClass); }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Returns the value of the property named by name, read through its public getter, or null
        /// when obj is null. obj is cast to SuccessionHistory, so any other type throws
        /// InvalidCastException. Only the nine listed names match, and the comparison is exact and
        /// case-sensitive.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object returnVal = null;
            if (obj != null)
            {
                var e = (SuccessionHistory)obj;
                switch (name)
                {
                    case "Id":
                        returnVal = e.Id;
                        break;
                    case "Comments":
                        returnVal = e.Comments;
                        break;
                    case "NaturalDisturbances":
                        returnVal = e.NaturalDisturbances;
                        break;
                    case "PlotMeasurementId":
                        returnVal = e.PlotMeasurementId;
                        break;
                    case "PlotTreeTreatments":
                        returnVal = e.PlotTreeTreatments;
                        break;
                    case "StandStructure":
                        returnVal = e.StandStructure;
                        break;
                    case "SuccessionStage":
                        returnVal = e.SuccessionStage;
                        break;
                    case "TreeCoverOrigins":
                        returnVal = e.TreeCoverOrigins;
                        break;
                    case "WetlandClass":
                        returnVal = e.WetlandClass;
                        break;
                    // An unrecognised name is handed to ProxyData.GetProxyOutOfRange; if that call
                    // returns, returnVal is still null and the caller receives null.
                    default:
                        ProxyData.GetProxyOutOfRange(name, e);
                        break;
                }
            }

            return returnVal;
        }

        #endregion
    }
}
