/*
 * Stores a site's Bgc zone, subzone, variant and phase codes and a SiteUniformity code. It is
 * linked to a PlotMeasurement both by id and by object reference, and it owns a collection of
 * SiteEcosystemLocation items. The constructor gives that collection an empty starting value, so
 * callers can add to it straight away. Mapped string properties pass through Set, while the object
 * reference and the collection go through SetObject and carry no EntityMap attribute.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("SiteEcosystemDescription")]
    public class SiteEcosystemDescription: CommentedIdSelfTracking
    {
        #region Constructor

        public SiteEcosystemDescription()
        {
            // The SetObject call for the empty collection runs between TrackingOff and TrackingOn.
            // TrackingOn must follow it, or every later setter on the object would run with
            // tracking still off.
            TrackingOff();
            SiteEcosystemLocations = new IdSelfTrackingCollection<SiteEcosystemLocation>();
            TrackingOn();
        }

        #endregion

        #region Data Members
        
        [EntityMap]
        public string BgcPhase
        {
            get { return _bgcPhase; }
            set { Set("BgcPhase", value, ref _bgcPhase); }
        }
        private string _bgcPhase;

        [EntityMap]
        public string BgcSubzone
        {
            get { return _bgcSubzone; }
            set { Set("BgcSubzone", value, ref _bgcSubzone); }
        }
        private string _bgcSubzone;

        [EntityMap]
        public string BgcVariant
        {
            get { return _bgcVariant; }
            set { Set("BgcVariant", value, ref _bgcVariant); }
        }
        private string _bgcVariant;


        [EntityMap]
        public string BgcZone
        {
            get { return _bgcZone; }
            set { Set("BgcZone", value, ref _bgcZone); }
        }
        private string _bgcZone;

        public PlotMeasurement PlotMeasurement
        {
            get { return _plotMeasurement; }
            set { SetObject("PlotMeasurement", value, ref _plotMeasurement); }
        }
        private PlotMeasurement _plotMeasurement;

        [EntityMap]
        public Guid PlotMeasurementId
        {
            get { return _plotMeasurementId; }
            set { Set("PlotMeasurementId", value, ref _plotMeasurementId); }
        }
        private Guid _plotMeasurementId;

        /// <summary>
        /// Not marked EntityMap. The setter accepts any replacement collection, including null,
        /// which would undo the constructor's starting value.
        /// </summary>
        public IIdSelfTrackingCollection<SiteEcosystemLocation> SiteEcosystemLocations
        {
            get { return _siteEcosystemLocations; }
            set { SetObject("SiteEcosystemLocations", value, ref _siteEcosystemLocations); }
        }
        private IIdSelfTrackingCollection<SiteEcosystemLocation> _siteEcosystemLocations;

        [EntityMap]
        [LookupSource("SiteUniformity")]
        public string SiteUniformity
        {
            get { return _siteUniformity; }
            set { Set("SiteUniformity", value, ref _siteUniformity); }
        }
        private string _siteUniformity;

        #endregion
    }
}
