/*
 * Holds one site record as a change-tracked entity. Each scalar property except SiCalcLocationCode
 * stores its value in a private field through the inherited Set call under its own name. The six
 * navigation properties go through SetObject. The constructor switches tracking off, assigns a new
 * empty collection to each of the five child lists, then switches tracking back on. GetProxy reads
 * any property back by name through one switch. It returns null for a null object and hands
 * unknown names to ProxyData.GetProxyOutOfRange.
 */
#region Using Directives

using System;
using System.Linq;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Domain.Enum;

#endregion

namespace SYDAFEN.Common.Domain.Data
{
     #region Class Definition
     /// <summary>
    /// This is an entity class that represents an object which is persisted
    /// within a database table.  Each property within the class maps 
    /// directly to a single column within the database table.  Although
    /// rare, there may be read only columns returned from queries, these
    /// are mapped within the class as read only.
    /// </summary>
    [Serializable]
    [EntityMap("Site")]
    public class Site : SYDAFEN.Common.Utility.Tracking.IdSelfTracking
    {
        #region Primitive Properties
        /// <summary>
        /// Nullable, so null means no spacing was recorded. GetProxy boxes a null here to a plain
        /// null reference, which a caller cannot tell apart from the null returned for an unknown
        /// name when the out-of-range handler returns normally.
        /// </summary>
        [EntityMap]
        public System.Nullable<int> AuxiliaryPlotSpacing
        {
            get { return _auxiliaryPlotSpacing; }
            set
            {
                // The literal passed to Set equals the property name, and every setter in this
                // class follows that pattern. The same text is also the GetProxy case label, so
                // renaming a property means changing the property, this literal and the matching
                // case together.
                Set<System.Nullable<int>>("AuxiliaryPlotSpacing", value, ref _auxiliaryPlotSpacing );
            }
        }
    #endregion
        #region Primitive Properties
        /// <summary>
        /// BgcZone, BgcSubzone, BgcVariant and BgcPhase are four independent strings. Nothing here
        /// checks that they agree with one another, and none of them carries a LookupSource
        /// attribute.
        /// </summary>
        [EntityMap]
        public string BgcPhase
        {
            get { return _bgcPhase; }
            set
            {
                Set<string>("BgcPhase", value, ref _bgcPhase );
            }
        }
    #endregion
        #region Primitive Properties
        [EntityMap]
        public string BgcSubzone
        {
            get { return _bgcSubzone; }
            set
            {
                Set<string>("BgcSubzone", value, ref _bgcSubzone );
            }
        }
    #endregion
        #region Primitive Properties
        [EntityMap]
        public string BgcVariant
        {
            get { return _bgcVariant; }
            set
            {
                Set<string>("BgcVariant", value, ref _bgcVariant );
            }
        }
    #endregion
        #region Primitive Properties
        [EntityMap]
        public string BgcZone
        {
            get { return _bgcZone; }
            set
            {
                Set<string>("BgcZone", value, ref _bgcZone );
            }
        }
    #endregion
        #region Primitive Properties
        [EntityMap]
        public System.Nullable<int> Elevation
        {
            get { return _elevation; }
            set
            {
                Set<System.Nullable<int>>("Elevation", value, ref _elevation );
            }
        }
    #endregion
        #region Primitive Properties
        /// <summary>
        /// Nullable, so null leaves the end unset. Nothing in this class compares it with
        /// ProjectStartDate, so an end earlier than the start is stored as given.
        /// </summary>
        [EntityMap]
        public System.Nullable<System.DateTime> EndDate
        {
            get { return _endDate; }
            set
            {
                Set<System.Nullable<System.DateTime>>("EndDate", value, ref _endDate );
            }
        }
    #endregion
        #region Primitive Properties
        /// <summary>
        /// A plain int rather than a nullable. An unassigned value reads as 0, and GetProxy always
        /// returns a boxed int for it, never null. FiscalStartYear and SiteIdentifier behave the
        /// same way, and IsSuitableForRemeasurement defaults to false.
        /// </summary>
        [EntityMap]
        public int EstablishmentYear
        {
            get { return _establishmentYear; }
            set
            {
                Set<int>("EstablishmentYear", value, ref _establishmentYear );
            }
        }
    #endregion
        #region Primitive Properties
        /// <summary>
        /// Stored independently of MeasurementInterval and EstablishmentYear. The class does not
        /// derive this date from them, so changing the interval leaves this value as it was.
        /// </summary>
        [EntityMap]
        public System.Nullable<System.DateTime> ExpectedRemeasurementDate
        {
            get { return _expectedRemeasurementDate; }
            set
            {
                Set<System.Nullable<System.DateTime>>("ExpectedRemeasurementDate", value, ref _expectedRemeasurementDate );
            }
        }
    #endregion
        #region Primitive Properties
        [EntityMap]
        public int FiscalStartYear
        {
            get { return _fiscalStartYear; }
            set
            {
                Set<int>("FiscalStartYear", value, ref _fiscalStartYear );
            }
        }
    #endregion
        #region Primitive Properties
        [EntityMap]
        public bool IsSuitableForRemeasurement
        {
            get { return _isSuitableForRemeasurement; }
            set
            {
                Set<bool>("IsSuitableForRemeasurement", value, ref _isSuitableForRemeasurement );
            }
        }
    #endregion
        #region Primitive Properties
        /// <summary>
        /// The nullable key is held apart from the Location navigation property in _location.
        /// Setting one leaves the other untouched in this class, so both must be updated when they
        /// are expected to agree.
        /// </summary>
        [EntityMap]
        public System.Nullable<System.Guid> LocationId
        {
            get { return _locationId; }
            set
            {
                Set<System.Nullable<System.Guid>>("LocationId", value, ref _locationId );
            }
        }
    #endregion
        #region Primitive Properties
        [EntityMap]
        public System.Nullable<int> MeasurementInterval
        {
            get { return _measurementInterval; }
            set
            {
                Set<System.Nullable<int>>("MeasurementInterval", value, ref _measurementInterval );
            }
        }
    #endregion
        #region Primitive Properties
        [EntityMap]
        public string MeasurementStatus
        {
            get { return _measurementStatus; }
            set
            {
                Set<string>("MeasurementStatus", value, ref _measurementStatus );
            }
        }
    #endregion
        #region Primitive Properties
        [EntityMap]
        public System.Nullable<int> OrganizationalUnitNumber
        {
            get { return _organizationalUnitNumber; }
            set
            {
                Set<System.Nullable<int>>("OrganizationalUnitNumber", value, ref _organizationalUnitNumber );
            }
        }
    #endregion
        #region Primitive Properties
        /// <summary>
        /// LookupSource only annotates the property as metadata. The setter stores any string,
        /// including null or a value absent from any list.
        /// </summary>
        [EntityMap]
        [LookupSource("BusinessProgram")]
        public string ProjectBusinessProgram
        {
            get { return _projectBusinessProgram; }
            set
            {
                Set<string>("ProjectBusinessProgram", value, ref _projectBusinessProgram );
            }
        }
    #endregion
        #region Primitive Properties
        /// <summary>
        /// ProjectComments and SiteComments are separate fields. Writing one does not change the
        /// other.
        /// </summary>
        [EntityMap]
        public string ProjectComments
        {
            get { return _projectComments; }
            set
            {
                Set<string>("ProjectComments", value, ref _projectComments );
            }
        }
    #endregion
        #region Primitive Properties
        [EntityMap]
        public string ProjectDescriptor
        {
            get { return _projectDescriptor; }
            set
            {
                Set<string>("ProjectDescriptor", value, ref _projectDescriptor );
            }
        }
    #endregion
        #region Primitive Properties
        [EntityMap]
        public System.Guid ProjectId
        {
            get { return _projectId; }
            set
            {
                Set<System.Guid>("ProjectId", value, ref _projectId );
            }
        }
    #endregion
        #region Primitive Properties
        [EntityMap]
        public string ProjectName
        {
            get { return _projectName; }
            set
            {
                Set<string>("ProjectName", value, ref _projectName );
            }
        }
    #endregion
        #region Primitive Properties
        /// <summary>
        /// Stored as a float, so only integers up to 16,777,216 are guaranteed exact. For example,
        /// 16,777,217 assigned here reads back as 16,777,216, and fractional values are
        /// approximated in binary.
        /// </summary>
        [EntityMap]
        public System.Nullable<float> ProjectNumber
        {
            get { return _projectNumber; }
            set
            {
                Set<System.Nullable<float>>("ProjectNumber", value, ref _projectNumber );
            }
        }
    #endregion
        #region Primitive Properties
        [EntityMap]
        public System.Nullable<System.DateTime> ProjectStartDate
        {
            get { return _projectStartDate; }
            set
            {
                Set<System.Nullable<System.DateTime>>("ProjectStartDate", value, ref _projectStartDate );
            }
        }
    #endregion
        #region Primitive Properties
        [EntityMap]
        public string ProjectStatus
        {
            get { return _projectStatus; }
            set
            {
                Set<string>("ProjectStatus", value, ref _projectStatus );
            }
        }
    #endregion
    #region Primitive Properties
        [EntityMap]
        public string PspSiteIdentifier
        {
            get { return _pspSiteIdentifier; }
            set
            {
                Set<string>("PspSiteIdentifier", value, ref _pspSiteIdentifier);
            }
        }
    #endregion
        #region Primitive Properties
        /// <summary>
        /// The only enum-typed property here, wrapped in Nullable. Unlike the string-valued
        /// LookupSource properties, GetProxy returns a boxed PspSitePurpose for it, or null when it
        /// is unset.
        /// </summary>
        [EntityMap]
        [LookupSource("PspSitePurpose")]
        public System.Nullable<PspSitePurpose> PspSitePurpose
        {
            get { return _pspSitePurpose; }
            set
            {
                Set<System.Nullable<PspSitePurpose>>("PspSitePurpose", value, ref _pspSitePurpose );
            }
        }
    #endregion
        #region Primitive Properties
        /// <summary>
        /// An int, unlike the float ProjectNumber. The two are not linked by any code here.
        /// </summary>
        [EntityMap]
        public System.Nullable<int> RegionalProjectNumber
        {
            get { return _regionalProjectNumber; }
            set
            {
                Set<System.Nullable<int>>("RegionalProjectNumber", value, ref _regionalProjectNumber );
            }
        }
    #endregion
        #region Primitive Properties
        [EntityMap]
        [LookupSource("SampleSelectionMethodology")]
        public string SampleSelectionMethodology
        {
            get { return _sampleSelectionMethodology; }
            set
            {
                Set<string>("SampleSelectionMethodology", value, ref _sampleSelectionMethodology );
            }
        }
    #endregion
        #region Primitive Properties
        /// <summary>
        /// Non-nullable, so it always holds a Guid value. GetProxy never returns null for it.
        /// </summary>
        [EntityMap]
        public System.Guid SampleSiteId
        {
            get { return _sampleSiteId; }
            set
            {
                Set<System.Guid>("SampleSiteId", value, ref _sampleSiteId );
            }
        }
    #endregion
        #region Primitive Properties
        /// <summary>
        /// An auto-property with no backing field among the fields below and no Set call. Assigning
        /// it therefore skips the path every other scalar property in this class uses, although
        /// GetProxy still returns it under "SiCalcLocationCode".
        /// </summary>
        [EntityMap]
        public string SiCalcLocationCode
        {
            get;
            set;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// Site derives from IdSelfTracking, not the commented base SmallWoodyDebrisTally uses. Its
        /// free text lives in SiteComments and ProjectComments, and GetProxy has no "Comments"
        /// case.
        /// </summary>
        [EntityMap]
        public string SiteComments
        {
            get { return _siteComments; }
            set
            {
                Set<string>("SiteComments", value, ref _siteComments );
            }
        }
    #endregion
        #region Primitive Properties
        [EntityMap]
        [LookupSource("SiteCondition")]
        public string SiteCondition
        {
            get { return _siteCondition; }
            set
            {
                Set<string>("SiteCondition", value, ref _siteCondition );
            }
        }
    #endregion
        #region Primitive Properties
        /// <summary>
        /// An int identifier separate from the string PspSiteIdentifier. Each is set and proxied on
        /// its own.
        /// </summary>
        [EntityMap]
        public int SiteIdentifier
        {
            get { return _siteIdentifier; }
            set
            {
                Set<int>("SiteIdentifier", value, ref _siteIdentifier );
            }
        }
    #endregion
        #region Primitive Properties
        /// <summary>
        /// A float, so values such as 21.3 are held as the nearest binary fraction. Comparing them
        /// for exact equality after a round trip through text can fail.
        /// </summary>
        [EntityMap]
        public System.Nullable<float> SiteIndex
        {
            get { return _siteIndex; }
            set
            {
                Set<System.Nullable<float>>("SiteIndex", value, ref _siteIndex );
            }
        }
    #endregion
        #region Primitive Properties
        [EntityMap]
        public System.Nullable<int> SiteRanking
        {
            get { return _siteRanking; }
            set
            {
                Set<System.Nullable<int>>("SiteRanking", value, ref _siteRanking );
            }
        }
    #endregion
        #region Primitive Properties
        [EntityMap]
        [LookupSource("SiteStatus")]
        public string SiteStatus
        {
            get { return _siteStatus; }
            set
            {
                Set<string>("SiteStatus", value, ref _siteStatus );
            }
        }
    #endregion
        #region Primitive Properties
        [EntityMap]
        [LookupSource("TimberSupplyArea")]
        public string TimberSupplyArea
        {
            get { return _timberSupplyArea; }
            set
            {
                Set<string>("TimberSupplyArea", value, ref _timberSupplyArea );
            }
        }
    #endregion
        #region Primitive Properties
        [EntityMap]
        [LookupSource("TimberSupplyAreaSource")]
        public string TimberSupplyAreaSource
        {
            get { return _timberSupplyAreaSource; }
            set
            {
                Set<string>("TimberSupplyAreaSource", value, ref _timberSupplyAreaSource );
            }
        }
    #endregion
        #region Primitive Properties
        [EntityMap]
        [LookupSource("TimberSupplyBlock")]
        public string TimberSupplyBlock
        {
            get { return _timberSupplyBlock; }
            set
            {
                Set<string>("TimberSupplyBlock", value, ref _timberSupplyBlock );
            }
        }
    #endregion
        #region Primitive Properties
        /// <summary>
        /// Nullable with no range check. Null means absent, and any int is stored as given.
        /// </summary>
        [EntityMap]
        public System.Nullable<int> TreeFarmLicenseNumber
        {
            get { return _treeFarmLicenseNumber; }
            set
            {
                Set<System.Nullable<int>>("TreeFarmLicenseNumber", value, ref _treeFarmLicenseNumber );
            }
        }
    #endregion
        #region Private Fields
        /// <summary>
        /// The six navigation fields (_accessNotes, _crewMembers, _location, _plots, _siteVisits,
        /// _trackLogs) are written only through SetObject in their setters. The five collection
        /// fields get their first value in the constructor.
        /// </summary>
        private IIdSelfTrackingCollection<AccessNote> _accessNotes;
        private System.Nullable<int> _auxiliaryPlotSpacing;
        private string _bgcPhase;
        private string _bgcSubzone;
        private string _bgcVariant;
        private string _bgcZone;
        private IIdSelfTrackingCollection<CrewMember> _crewMembers;
        private System.Nullable<int> _elevation;
        private System.Nullable<System.DateTime> _endDate;
        private int _establishmentYear;
        private System.Nullable<System.DateTime> _expectedRemeasurementDate;
        private int _fiscalStartYear;
        private bool _isSuitableForRemeasurement;
        private Location _location;
        private System.Nullable<System.Guid> _locationId;
        private System.Nullable<int> _measurementInterval;
        private string _measurementStatus;
        private System.Nullable<int> _organizationalUnitNumber;
        private IIdSelfTrackingCollection<Plot> _plots;
        private string _projectBusinessProgram;
        private string _projectComments;
        private string _projectDescriptor;
        private System.Guid _projectId;
        private string _projectName;
        private System.Nullable<float> _projectNumber;
        private System.Nullable<System.DateTime> _projectStartDate;
        private string _projectStatus;
        private System.Nullable<PspSitePurpose> _pspSitePurpose;
        private System.Nullable<int> _regionalProjectNumber;
        private string _sampleSelectionMethodology;
        private System.Guid _sampleSiteId;
        private string _siteComments;
        private string _siteCondition;
        private System.Nullable<float> _siteIndex;
        private int _siteIdentifier;
        private System.Nullable<int> _siteRanking;
        private string _siteStatus;
        private IIdSelfTrackingCollection<SiteVisit> _siteVisits;
        private string _timberSupplyArea;
        private string _timberSupplyAreaSource;
        private string _timberSupplyBlock;
        private IIdSelfTrackingCollection<TrackLog> _trackLogs;
        private System.Nullable<int> _treeFarmLicenseNumber;
        /// <summary>
        /// This backing field sits at the end rather than in name order. Field order has no effect
        /// on behaviour.
        /// </summary>
        private string _pspSiteIdentifier;
        #endregion
        #region Public Methods
        /// <summary>
        /// Builds an empty Site whose five child collections are ready to receive items. Every
        /// scalar keeps its type's default until assigned.
        /// </summary>
        public Site()
        {
            // Tracking is switched off before the five collections are assigned and back on after,
            // so these initial SetObject calls run with tracking suspended.
            this.TrackingOff();
            AccessNotes = new IdSelfTrackingCollection<AccessNote>();
            CrewMembers = new IdSelfTrackingCollection<CrewMember>();
            Plots = new IdSelfTrackingCollection<Plot>();
            SiteVisits = new IdSelfTrackingCollection<SiteVisit>();
            TrackLogs = new IdSelfTrackingCollection<TrackLog>();
            // Must stay after the last collection assignment. Any navigation value assigned below
            // this line would pass through SetObject with tracking on.
            this.TrackingOn();
        }
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Replacing the whole collection goes through SetObject. Adding or removing items on the
        /// existing collection never calls this setter.
        /// </summary>
        public IIdSelfTrackingCollection<AccessNote> AccessNotes
        {
            get { return _accessNotes; }
            set { this.SetObject("AccessNotes", value, ref _accessNotes); }
        }
    
        public IIdSelfTrackingCollection<CrewMember> CrewMembers
        {
            get { return _crewMembers; }
            set { this.SetObject("CrewMembers", value, ref _crewMembers); }
        }
    
        /// <summary>
        /// A single related object rather than a collection. It is not created in the constructor,
        /// so it stays null until assigned.
        /// </summary>
        public Location Location
        {
            get { return _location; }
            set { this.SetObject("Location", value, ref _location); }
        }
    
        public IIdSelfTrackingCollection<Plot> Plots
        {
            get { return _plots; }
            set { this.SetObject("Plots", value, ref _plots); }
        }
    
        public IIdSelfTrackingCollection<SiteVisit> SiteVisits
        {
            get { return _siteVisits; }
            set { this.SetObject("SiteVisits", value, ref _siteVisits); }
        }
    
        public IIdSelfTrackingCollection<TrackLog> TrackLogs
        {
            get { return _trackLogs; }
            set { this.SetObject("TrackLogs", value, ref _trackLogs); }
        }

        #endregion

        #region Proxy Method
        // Method to handle returning Proxy Data from the Client based Proxy Object
        private static object GetProxy(object obj, string name)
        {
            // Stays null and is returned unchanged when obj is null, or when name matches no case
            // and the out-of-range handler returns.
            object objValue = null;
            if (obj != null)
            {
                // The direct cast throws InvalidCastException when obj is not a Site.
                Site client = (Site)obj;
                // Every property declared in this class, plus the inherited Id, has a case here.
                // The order differs from declaration order, which does not affect matching because
                // each label is compared exactly and case-sensitively.
                switch (name)
                {
                    case "Id":
                        objValue = client.Id;//evolve-template
                        break;
                    // Navigation cases return the live reference held by this Site, not a copy. A
                    // caller that adds to the returned collection changes this Site's collection.
                    case "CrewMembers":
                        objValue = client.CrewMembers;//evolve-template
                        break;
                    case "ProjectId":
                        objValue = client.ProjectId;//evolve-template
                        break;
                    case "ProjectComments":
                        objValue = client.ProjectComments;//evolve-template
                        break;
                    case "ProjectBusinessProgram":
                        objValue = client.ProjectBusinessProgram;//evolve-template
                        break;
                    case "ProjectDescriptor":
                        objValue = client.ProjectDescriptor;//evolve-template
                        break;
                    case "EndDate":
                        objValue = client.EndDate;//evolve-template
                        break;
                    case "FiscalStartYear":
                        objValue = client.FiscalStartYear;//evolve-template
                        break;
                    case "ProjectName":
                        objValue = client.ProjectName;//evolve-template
                        break;
                    case "ProjectNumber":
                        objValue = client.ProjectNumber;//evolve-template
                        break;
                    case "RegionalProjectNumber":
                        objValue = client.RegionalProjectNumber;//evolve-template
                        break;
                    case "ProjectStartDate":
                        objValue = client.ProjectStartDate;//evolve-template
                        break;
                    case "ProjectStatus":
                        objValue = client.ProjectStatus;//evolve-template
                        break;
                    case "SampleSiteId":
                        objValue = client.SampleSiteId;//evolve-template
                        break;
                    case "SiteComments":
                        objValue = client.SiteComments;//evolve-template
                        break;
                    case "AccessNotes":
                        objValue = client.AccessNotes;//evolve-template
                        break;
                    case "AuxiliaryPlotSpacing":
                        objValue = client.AuxiliaryPlotSpacing;//evolve-template
                        break;
                    case "BgcZone":
                        objValue = client.BgcZone;//evolve-template
                        break;
                    case "BgcPhase":
                        objValue = client.BgcPhase;//evolve-template
                        break;
                    case "BgcSubzone":
                        objValue = client.BgcSubzone;//evolve-template
                        break;
                    case "BgcVariant":
                        objValue = client.BgcVariant;//evolve-template
                        break;
                    case "Elevation":
                        objValue = client.Elevation;//evolve-template
                        break;
                    case "EstablishmentYear":
                        objValue = client.EstablishmentYear;//evolve-template
                        break;
                    case "ExpectedRemeasurementDate":
                        objValue = client.ExpectedRemeasurementDate;//evolve-template
                        break;
                    // A bool boxes to true or false, so this case never yields null.
                    case "IsSuitableForRemeasurement":
                        objValue = client.IsSuitableForRemeasurement;//evolve-template
                        break;
                    case "Location":
                        objValue = client.Location;//evolve-template
                        break;
                    case "LocationId":
                        objValue = client.LocationId;//evolve-template
                        break;
                    case "MeasurementInterval":
                        objValue = client.MeasurementInterval;//evolve-template
                        break;
                    case "MeasurementStatus":
                        objValue = client.MeasurementStatus;//evolve-template
                        break;
                    case "SiteIdentifier":
                        objValue = client.SiteIdentifier;//evolve-template
                        break;
                    case "OrganizationalUnitNumber":
                        objValue = client.OrganizationalUnitNumber;//evolve-template
                        break;
                    case "Plots":
                        objValue = client.Plots;//evolve-template
                        break;
                    // Returns the nullable enum boxed. A caller casting the result to string
                    // fails, unlike the string-valued lookup properties.
                    case "PspSitePurpose":
                        objValue = client.PspSitePurpose;//evolve-template
                        break;
                    case "PspSiteIdentifier":
                        objValue = client.PspSiteIdentifier;//evolve-template
                        break;
                    case "SampleSelectionMethodology":
                        objValue = client.SampleSelectionMethodology;//evolve-template
                        break;
                    // Reads the auto-property directly, which works even though its setter
                    // bypasses Set.
                    case "SiCalcLocationCode":
                        objValue = client.SiCalcLocationCode;//evolve-template
                        break;
                    case "SiteCondition":
                        objValue = client.SiteCondition;//evolve-template
                        break;
                    case "SiteIndex":
                        objValue = client.SiteIndex;//evolve-template
                        break;
                    case "SiteRanking":
                        objValue = client.SiteRanking;//evolve-template
                        break;
                    case "SiteStatus":
                        objValue = client.SiteStatus;//evolve-template
                        break;
                    case "SiteVisits":
                        objValue = client.SiteVisits;//evolve-template
                        break;
                    case "TimberSupplyArea":
                        objValue = client.TimberSupplyArea;//evolve-template
                        break;
                    case "TimberSupplyAreaSource":
                        objValue = client.TimberSupplyAreaSource;//evolve-template
                        break;
                    case "TimberSupplyBlock":
                        objValue = client.TimberSupplyBlock;//evolve-template
                        break;
                    case "TrackLogs":
                        objValue = client.TrackLogs;//evolve-template
                        break;
                    case "TreeFarmLicenseNumber":
                        objValue = client.TreeFarmLicenseNumber;//evolve-template
                        break;
                    // An unmatched name, such as a misspelt "SiteIdentifer", is passed with the
                    // object to ProxyData.GetProxyOutOfRange.
                    default:
                        SYDAFEN.Common.Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, obj);
                        break;
                }
            }
            // The caller gets a boxed value for value types, null for unset nullables and null
            // strings, and the live reference for navigation properties.
            return objValue;
        }
        #endregion
        #endregion
    }
}
