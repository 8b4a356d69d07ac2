/*
 * A view model for site ecosystem classification that keeps its own copy of each field and mirrors
 * most of them into an attached SiteEcosystemLocation record. Each setter first stores the value
 * and raises the change through the base class Set. If a record is attached, the setter then
 * copies the value to the matching record field. SiteSeriesId has no local field and reads and
 * writes the record directly. Attach the record before setting any value that must reach it.
 * GetProxy returns a property's current value, looked up by its name.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Tracking;
using System;

namespace SYDAFEN.Common.ViewModel.Model.Ecology
{
    /// <summary>
    /// ViewModel for site series and ecosystem classification.
    /// </summary>
    public class SiteEcoSystemLocationVm : CommentedIdSelfTracking
    {
        private string _l1;
        private string _l2;
        private string _l3;
        private string _l4;
        private string _l5;
        private Guid? _landCoverClassificationId;
        private string _location;
        private string _siteDescriptionLocation;
        /// <summary>
        /// Every write-through setter checks this for null, so it decides whether values reach the
        /// record at all.
        /// </summary>
        private SiteEcosystemLocation _siteEcosystemLocation;
        private int? _siteSeriesPercentage;
        private string _smr;
        private string _snr;

        /// <summary>
        /// L1 through L5 and Location are never copied into SiteEcosystemLocation.
        /// </summary>
        public string L1
        {
            get { return _l1; }
            // The string passed to Set matches the case label in GetProxy, so renaming a property
            // means changing both strings.
            set { Set("L1", value, ref _l1); }
        }

        public string L2
        {
            get { return _l2; }
            set { Set("L2", value, ref _l2); }
        }

        public string L3
        {
            get { return _l3; }
            set { Set("L3", value, ref _l3); }
        }

        public string L4
        {
            get { return _l4; }
            set { Set("L4", value, ref _l4); }
        }

        public string L5
        {
            get { return _l5; }
            set { Set("L5", value, ref _l5); }
        }

        /// <summary>
        /// A null id is stored on the record as Guid.Empty, since the record field is not nullable.
        /// </summary>
        public Guid? LandCoverClassificationId
        {
            get { return _landCoverClassificationId; }
            set
            {
                // Set runs before the record check, so the local value and its change notification
                // happen even when no record is attached.
                Set("LandCoverClassificationId", value, ref _landCoverClassificationId);

                // Copying only happens when a record is attached; values set earlier stay only in
                // this view model.
                if (_siteEcosystemLocation != null)
                {
                    // For example, setting null while a record is attached stores Guid.Empty on
                    // the record, while this property still reads back null.
                    _siteEcosystemLocation.LandCoverClassificationId = value ?? Guid.Empty;
                }
            }
        }

        public string Location
        {
            get { return _location; }
            set { Set("Location", value, ref _location); }
        }

        public string SiteDescriptionLocation
        {
            get { return _siteDescriptionLocation; }
            set
            {
                Set("SiteDescriptionLocation", value, ref _siteDescriptionLocation);

                if (_siteEcosystemLocation != null)
                {
                    _siteEcosystemLocation.SiteDescriptionLocation = value;
                }
            }
        }

        /// <summary>
        /// Attaching a record does not push the current field values into it; only later setter
        /// calls do.
        /// </summary>
        public SiteEcosystemLocation SiteEcosystemLocation
        {
            get { return _siteEcosystemLocation; }
            // Replacing the record does not reload the local fields either, so they can differ
            // from the new record's own values until each one is set again.
            set { this.SetObject(nameof(SiteEcosystemLocation), value, ref _siteEcosystemLocation); }
        }

        /// <summary>
        /// The location's site series code, held on the record as BecSiteSeries (the handheld's site classification
        /// sets it).
        /// </summary>
        public string SiteSeriesId
        {
            // With no local copy, this reads null whenever no record is attached, even if a value
            // was assigned earlier.
            get { return _siteEcosystemLocation != null ? _siteEcosystemLocation.BecSiteSeries : null; }
            set
            {
                // Without a record the value is discarded. No Set call is made here, so no change
                // is raised in either case.
                if (_siteEcosystemLocation != null)
                {
                    _siteEcosystemLocation.BecSiteSeries = value;
                }
            }
        }

        public int? SiteSeriesPercentage
        {
            get { return _siteSeriesPercentage; }
            set
            {
                // For example, setting 40 with a record attached leaves 40 in both this field and
                // the record's SiteSeriesPercentage.
                Set("SiteSeriesPercentage", value, ref _siteSeriesPercentage);

                if (_siteEcosystemLocation != null)
                {
                    _siteEcosystemLocation.SiteSeriesPercentage = value;
                }
            }
        }

        /// <summary>
        /// Written to the record as SoilMoistureRegime.
        /// </summary>
        public string SMR
        {
            get { return _smr; }
            set
            {
                Set("SMR", value, ref _smr);

                if (_siteEcosystemLocation != null)
                {
                    _siteEcosystemLocation.SoilMoistureRegime = value;
                }
            }
        }

        /// <summary>
        /// Written to the record as SoilNutrientRegime.
        /// </summary>
        public string SNR
        {
            get { return _snr; }
            set
            {
                Set("SNR", value, ref _snr);

                if (_siteEcosystemLocation != null)
                {
                    _siteEcosystemLocation.SoilNutrientRegime = value;
                }
            }
        }

        #region Proxy Members

        /// <summary>
        /// A null obj returns null without checking name. A non-null obj of any other type makes
        /// the cast throw InvalidCastException.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object result = null;

            if (obj != null)
            {
                SiteEcoSystemLocationVm tObj = (SiteEcoSystemLocationVm)obj;

                switch (name)
                {
                    case "LandCoverClassificationId": result = tObj.LandCoverClassificationId; break;
                    case "SiteDescriptionLocation": result = tObj.SiteDescriptionLocation; break;
                    case "Location": result = tObj.Location; break;
                    case "SMR": result = tObj.SMR; break;
                    case "SNR": result = tObj.SNR; break;
                    case "L1": result = tObj.L1; break;
                    case "L2": result = tObj.L2; break;
                    case "L3": result = tObj.L3; break;
                    case "L4": result = tObj.L4; break;
                    case "L5": result = tObj.L5; break;
                    case "SiteEcosystemLocation": result = tObj.SiteEcosystemLocation; break;
                    case "SiteSeriesPercentage": result = tObj.SiteSeriesPercentage; break;
                    // After this branch, result is still null, so an unknown name returns null
                    // unless the call throws.
                    default: ProxyData.GetProxyOutOfRange(name, tObj); break;
                }
            }

            return result;
        }

        #endregion Proxy Members
    }
}
