/*
 * Holds one visit's header values, with change tracking from IdSelfTracking and access by property
 * name through Get and Set. Most properties route writes through the inherited Set(name, value,
 * ref field). SiteId, SiteVisitId, SitePurpose, IsStemMapRequired and NotesToCrew skip that call.
 * Get and Set dispatch on exact property names via nameof switches; a name with no case raises the
 * static GetProxyNotFound or SetProxyNotFound flag and, unless IsGroundCall is set, is reported.
 * The crew responsibility collection is created on first read and joins the header in MustSave,
 * Tracked and ResetTracking, so saving and resetting cover both.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Domain.Data.Lookup.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.ViewModel.Model.Site
{
    /// <summary>
    /// Header view model for a visit, combining Site and SiteVisit columns per the EntityMap table
    /// names.
    /// </summary>
    public class VriHeaderVm : IdSelfTracking, IProxyData, ICommented
    {
        #region Proxy Data
        /// <summary>
        /// Static flags shared by all instances and threads; they hold the result of the most
        /// recent Get or Set on any header.
        /// </summary>
        public static bool GetProxyNotFound { get; set; }
        /// <summary>
        /// Only the name-based Set writes this flag and only Get writes GetProxyNotFound, so each
        /// flag answers for its own kind of call.
        /// </summary>
        public static bool SetProxyNotFound { get; set; }

        /// <summary>
        /// Takes object rather than VriHeaderVm; the cast below throws InvalidCastException for any
        /// other type, and a null obj returns null without touching GetProxyNotFound.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object rValue = null;

            if (obj != null)
            {
                var vriHeader = (VriHeaderVm) obj;

                // Matching is exact and case-sensitive against the nameof strings, so "Id" hits
                // the first case while "id" falls to default.
                switch (name)
                {
                    case nameof(Id):
                        rValue = vriHeader.Id;
                        break;

                    // Asking for the class name returns the header object itself.
                    case nameof(VriHeaderVm):
                        rValue = vriHeader;
                        break;

                    case nameof(BgcPhase):
                        rValue = vriHeader.BgcPhase;
                        break;

                    case nameof(BgcSubzone):
                        rValue = vriHeader.BgcSubzone;
                        break;

                    case nameof(BgcVariant):
                        rValue = vriHeader.BgcVariant;
                        break;

                    case nameof(BgcZone):
                        rValue = vriHeader.BgcZone;
                        break;

                    case nameof(Comments):
                        rValue = vriHeader.Comments;
                        break;

                    case nameof(CrewMemberResponsibilities):
                        rValue = vriHeader.CrewMemberResponsibilities;
                        break;

                    // HasTypicalTrees is a string, so the boxed result is a string or null, not a
                    // bool.
                    case nameof(HasTypicalTrees):
                        rValue = vriHeader.HasTypicalTrees;
                        break;

                    case nameof(Status):
                        rValue = vriHeader.Status;
                        break;

                    case nameof(SiCalcLocationCode):
                        rValue = vriHeader.SiCalcLocationCode;
                        break;
                    // A null bool? boxes to a plain null, so a known property with no value
                    // returns the same null as an unknown name; only GetProxyNotFound tells them
                    // apart.
                    case nameof(IsStemMapped):
                        rValue = vriHeader.IsStemMapped;
                        break;
                    // Reads the auto-property, which is never routed through the tracking Set.
                    case nameof(IsStemMapRequired):
                        rValue = vriHeader.IsStemMapRequired;
                        break;
                    case nameof(IsTypicalEcology):
                        rValue = vriHeader.IsTypicalEcology;
                        break;
                    case nameof(SiteAccessCodes):
                        rValue = vriHeader.SiteAccessCodes;
                        break;
                    case nameof(SiteAccessIssueCodes):
                        rValue = vriHeader.SiteAccessIssueCodes;
                        break;
                    case nameof(SiteId):
                        rValue = vriHeader.SiteId;
                        break;
                    // Returned as a boxed SitePurpose enum value.
                    case nameof(SitePurpose):
                        rValue = vriHeader.SitePurpose;
                        break;

                    // Equal to Id whenever the id was last written through the SiteVisitId setter.
                    case nameof(SiteVisitId):
                        rValue = vriHeader.SiteVisitId;
                        break;

                    case nameof(StandDisturbance):
                        rValue = vriHeader.StandDisturbance;
                        break;
                    case nameof(StartDate):
                        rValue = vriHeader.StartDate;
                        break;
                    // EndDate can be read and set by name.
                    case nameof(EndDate):
                        rValue = vriHeader.EndDate;
                        break;
                    // Reads through the MeasurementStatus property, whose value lives in
                    // _visitStatus.
                    case nameof(MeasurementStatus):
                        rValue = vriHeader.MeasurementStatus;
                        break;
                    default:

                        // Raised before the out-of-range report so callers such as GcHeaderNavVm
                        // can try another source.
                        GetProxyNotFound = true;
                        // When IsGroundCall is set, an unknown name is only flagged, with no
                        // out-of-range report.
                        if (vriHeader.IsGroundCall == false)
                        {
                        ProxyData.GetProxyOutOfRange(name, vriHeader);
                    }
                        break;
                }
            }

            // Null here means an unknown name, a null obj or a property holding null; callers
            // check GetProxyNotFound to know which.
            return rValue;
        }

        /// <summary>
        /// Works on this instance only; for example, Get(nameof(StartDate)) yields null when no
        /// date is set and a boxed DateTime when one is.
        /// </summary>
        public object Get(string name)
        {
            // Cleared first so the flag reflects only this lookup.
            GetProxyNotFound = false;
            return GetProxy(this, name);
        }
        /// <summary>
        /// Name-based write. Each cast throws InvalidCastException on a mismatched type, and a null
        /// passed for a Guid or SitePurpose throws NullReferenceException on unboxing.
        /// </summary>
        public void Set(string name, object value)
        {
            // Reset on every call, so a true value afterwards means this call's name matched no
            // case.
            SetProxyNotFound = false;
            switch (name)
            {
                case nameof(BgcPhase):
                    BgcPhase = (string)value ;
                    return;
                case nameof(BgcSubzone):
                    BgcSubzone = (string)value ;
                    return;
                case nameof(BgcVariant):
                    BgcVariant = (string)value ;
                    return;
                case nameof(BgcZone):
                    BgcZone =(string)value ;
                    return;
                case nameof(Comments):
                    Comments = (string)value ;
                    return;
                case nameof(CrewMemberResponsibilities):
                    // Replaces the whole collection reference; passing null leaves the field null,
                    // and the lazy getter then creates a fresh empty collection on the next read.
                    CrewMemberResponsibilities = (IdSelfTrackingCollection<CrewMemberResponsibilityVm>)value;
                    return;
                case nameof(HasTypicalTrees):
                    HasTypicalTrees =  (string)value ;
                    return;
                case nameof(Id):
                    // Writes Id alone, so after this Id can differ from SiteVisitId; writing
                    // SiteVisitId instead updates both.
                    Id = (Guid) value;
                    return;
                case nameof(Status):
                    Status = (string)value ;
                    return;
                case nameof(IsStemMapped):
                    // A null value unboxes to a null bool? here, so clearing the flag by name
                    // works.
                    IsStemMapped = (bool?)value ;
                    return;
                case nameof(IsStemMapRequired):
                    // Goes to the untracked auto-property, so this name never marks the header as
                    // changed.
                    IsStemMapRequired = (bool?)value ;
                    return;
                case nameof(IsTypicalEcology):
                    IsTypicalEcology =(string)value ;
                    return;
                case nameof(SiCalcLocationCode):
                    SiCalcLocationCode = (string)value ;
                    return;
                case nameof(SiteAccessCodes):
                    SiteAccessCodes = (string)value ;
                    return;
                case nameof(SiteAccessIssueCodes):
                    SiteAccessIssueCodes = (string)value ;
                    return;
                case nameof(SiteId):
                    SiteId = (Guid)value ;
                    return;
                case nameof(SitePurpose):
                    SitePurpose = (SitePurpose)value ;
                    return;
                case nameof(SiteVisitId):
                    // Runs the SiteVisitId setter, so this also overwrites Id.
                    SiteVisitId = (Guid)value ;
                    return;
                case nameof(StandDisturbance):
                    StandDisturbance =(string)value ;
                    return;

                case nameof(StartDate):
                    // Accepts null to clear the date; a boxed DateTime also unboxes to DateTime?
                    // here.
                    StartDate = (DateTime?) value;
                    return;

                case nameof(EndDate):
                    EndDate = (DateTime?) value;
                    return;

                case nameof(MeasurementStatus):
                    MeasurementStatus = (string)value;
                    return;

                default:
                    SetProxyNotFound = true;
                    if (!IsGroundCall)
                    {
                        // Reported only when this is not a ground call; SetProxyNotFound is raised
                        // either way.
                        SetProxyOutOfRange(name);
                    }
                    // Set returns nothing, so a caller learns of an unmatched name only through
                    // SetProxyNotFound.
                    break;
            }
        }

        #endregion
        #region Non Data Members

        /// <summary>
        /// Not mapped or tracked; it only controls whether unknown proxy names are reported.
        /// </summary>
        public bool IsGroundCall { get; set; }

        #endregion

        #region Ctor

        /// <summary>
        /// Leaves every field at its default; the crew collection stays null until the property is
        /// first read.
        /// </summary>
        public VriHeaderVm()
        {
            
        }

        #endregion

        #region Backing Fields

        /// <summary>
        /// Each tracked property passes its field by ref to the inherited Set, which writes the
        /// field and records the change.
        /// </summary>
        string _bgcPhase;
        string _bgcSubzone;
        string _bgcVariant;
        string _bgcZone;
        string _comments;
        /// <summary>
        /// Null until CrewMemberResponsibilities is read or assigned.
        /// </summary>
        IdSelfTrackingCollection<CrewMemberResponsibilityVm> _crewMemberResponsibilities;
        DateTime? _endDate;
        string _siCalcLocationCode;
        string _hasTypicalTrees;
        string _status;
        bool? _isStemMapped;
        string _isTypicalEcology;
        string _standDisturbance;
        DateTime? _startDate;
        /// <summary>
        /// Backs MeasurementStatus.
        /// </summary>
        string _visitStatus;
        /// <summary>
        /// Written directly by the SiteVisitId setter, never through the tracking Set.
        /// </summary>
        Guid _siteVisitId;
        string _siteAccessCodes;
        string _siteAccessIssueCodes;
        #endregion

        /// <summary>
        /// The four Bgc properties and SiCalcLocationCode and MeasurementStatus map to Site, while
        /// the visit values map to SiteVisit.
        /// </summary>
        [EntityMap("Site")]
        public string BgcPhase
        {
            get => _bgcPhase;
            // This three-argument Set is the inherited tracking overload, distinct from the
            // two-argument name-based Set above.
            set => Set(nameof(BgcPhase), value, ref _bgcPhase);
        }

        [EntityMap("Site")]
        public string BgcSubzone
        {
            get => _bgcSubzone;
            set => Set(nameof(BgcSubzone), value, ref _bgcSubzone);
        }

        [EntityMap("Site")]
        public string BgcVariant
        {
            get => _bgcVariant;
            set => Set(nameof(BgcVariant), value, ref _bgcVariant);
        }

        [EntityMap("Site")]
        public string BgcZone
        {
            get => _bgcZone;
            set => Set(nameof(BgcZone), value, ref _bgcZone);
        }

        [EntityMap("SiteVisit")]
        public string Comments
        {
            get => _comments;
            set => Set(nameof(Comments), value, ref _comments);
        }

        [EntityMap("SiteVisit")]
        public IdSelfTrackingCollection<CrewMemberResponsibilityVm> CrewMemberResponsibilities
        {
            // Created lazily so the MustSave, Tracked and ResetTracking overrides can use it
            // without a null check.
            get =>
                _crewMemberResponsibilities ??
                (_crewMemberResponsibilities = new IdSelfTrackingCollection<CrewMemberResponsibilityVm>());
            // Uses SetObject rather than Set because the value is a collection reference.
            set => SetObject(nameof(CrewMemberResponsibilities), value, ref _crewMemberResponsibilities);
        }

        [EntityMap("SiteVisit")]
        public DateTime? EndDate
        {
            get => _endDate;
            set => Set(nameof(EndDate), value, ref _endDate);
        }

        [EntityMap("SiteVisit")]
        public string HasTypicalTrees
        {
            get => _hasTypicalTrees;
            set => Set(nameof(HasTypicalTrees), value, ref _hasTypicalTrees);
        }

        [EntityMap("SiteVisit")]
        public bool? IsStemMapped
        {
            get => _isStemMapped;
            set => Set(nameof(IsStemMapped), value, ref _isStemMapped);
        }

        /// <summary>
        /// Mapped like the others but an auto-property, so changing it does not make MustSave true.
        /// </summary>
        [EntityMap("SiteVisit")]
        public bool? IsStemMapRequired { get; set; }

        [EntityMap("SiteVisit")]
        public string IsTypicalEcology
        {
            get => _isTypicalEcology;
            set => Set(nameof(IsTypicalEcology), value, ref _isTypicalEcology);
        }

        /// <summary>
        /// Maps to Site, unlike Status, which maps to SiteVisit.
        /// </summary>
        [EntityMap("Site")]
        public string MeasurementStatus
        {
            // Stored in the field named _visitStatus; the property name and field name differ.
            get => _visitStatus;
            set => Set(nameof(MeasurementStatus), value, ref _visitStatus);
        }

        /// <summary>
        /// The header needs saving if either its own fields or any crew responsibility changed.
        /// </summary>
        public override bool MustSave => base.MustSave || CrewMemberResponsibilities.MustSave;

        /// <summary>
        /// Has no EntityMap, no tracking and no case in Get or Set, so asking for it by name counts
        /// as unknown.
        /// </summary>
        public string NotesToCrew { get; set; }

        [EntityMap("Site")]
        public string SiCalcLocationCode
        {
            get => _siCalcLocationCode;
            set => Set(nameof(SiCalcLocationCode), value, ref _siCalcLocationCode);
        }

        /// <summary>
        /// Holds codes as a string, tagged with the ACCESS_TYPE lookup; SiteAccessIssueCodes
        /// follows the same pattern with ACCESS_ISSUE.
        /// </summary>
        [EntityMap("SiteVisit"), LookupSource(LookupName.ACCESS_TYPE)]
        public string SiteAccessCodes
        {
            get => _siteAccessCodes;
            set => Set(nameof(SiteAccessCodes), value, ref _siteAccessCodes);
        }

        [EntityMap("SiteVisit"), LookupSource(LookupName.ACCESS_ISSUE)]
        public string SiteAccessIssueCodes
        {
            get => _siteAccessIssueCodes;
            set => Set(nameof(SiteAccessIssueCodes), value, ref _siteAccessIssueCodes);
        }


        /// <summary>
        /// Not tracked; setting it does not mark the header changed.
        /// </summary>
        [EntityMap("Site", "Id")]
        public Guid SiteId { get; set; }

        /// <summary>
        /// Not mapped and not tracked; reachable by name through Get and Set only as a boxed
        /// SitePurpose.
        /// </summary>
        public SitePurpose SitePurpose { get; set; }
        /// <summary>
        /// The second "Id" argument pairs this with the SiteVisit Id, as SiteId is paired with the
        /// Site Id.
        /// </summary>
        [EntityMap("SiteVisit", "Id")]
        public Guid SiteVisitId
        {
            get => _siteVisitId;
            // Setting the visit id also sets the header Id, keeping both equal; this bypasses
            // change tracking.
            set
            {
                _siteVisitId = value;
                Id = value;
            }
        }

        /// <summary>
        /// Tagged with the STAND_DISTURBANCE lookup and stored as a string.
        /// </summary>
        [EntityMap("SiteVisit"), LookupSource(LookupName.STAND_DISTURBANCE)]
        public string StandDisturbance
        {
            get => _standDisturbance;
            set => Set(nameof(StandDisturbance), value, ref _standDisturbance);
        }

        [EntityMap("SiteVisit")]
        public DateTime? StartDate
        {
            get => _startDate;
            set => Set(nameof(StartDate), value, ref _startDate);
        }

        /// <summary>
        /// Tracked visit status mapped to SiteVisit, separate from MeasurementStatus.
        /// </summary>
        [EntityMap("SiteVisit")]
        public string Status
        {
            get => _status;
            set => Set(nameof(Status), value, ref _status);
        }

        public override bool Tracked
        {
            // Reports only the header's own flag; the crew collection's flag is not consulted on
            // read.
            get => base.Tracked;
            // Tracking is propagated to the crew collection so it stays in step with the header.
            set
            {
                // Reading CrewMemberResponsibilities here creates the collection if needed, so the
                // flag always has a target.
                base.Tracked = value;
                CrewMemberResponsibilities.Tracked = value;
            }
        }

        public override void ResetTracking()
        {
            // Resets the header first, then the crew collection, so MustSave ends false for both.
            base.ResetTracking();
            // Touching the property here also creates the collection if it was never read, so the
            // reset never meets a null.
            CrewMemberResponsibilities.ResetTracking();
        }
    }
}
