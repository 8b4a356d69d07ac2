using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using AbstractIdTracking = SYDAFEN.Common.Utility.Tracking.IdSelfTracking;

// ReSharper disable CheckNamespace
namespace SYDAFEN.Common.Domain.Data
// ReSharper restore CheckNamespace
{
    /// <summary>
    /// One duty held by a person on a site visit. SiteVisitId is required. CrewMemberId is
    /// nullable, so a duty can exist without a linked CrewMember.
    /// </summary>
    [Serializable]
    [EntityMap("CrewMemberResponsibility")]
    public class CrewMemberResponsibility : AbstractIdTracking
    {
        #region Fields

        private CrewMember _crewMember;
        /// <summary>
        /// Null when the person is not linked to a CrewMember record. In that case only FirstName
        /// and LastName identify them.
        /// </summary>
        private Guid? _crewMemberId;
        /// <summary>
        /// These name fields are stored on the responsibility itself. Setting CrewMember does not
        /// fill them, so they can differ from the linked member's names.
        /// </summary>
        private string _firstName;
        private string _lastName;
        private string _responsibility;
        private SiteVisit _siteVisit;
        private Guid _siteVisitId;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the crew member.
        /// </summary>
        /// <value>The crew member.</value>
        public CrewMember CrewMember
        {
            get { return _crewMember; }
            // SetObject changes only the reference. CrewMemberId must be set separately to stay in
            // step.
            set { SetObject("CrewMember", value, ref _crewMember); }
        }

        /// <summary>
        /// Gets or sets the crew member id.
        /// </summary>
        /// <value>The crew member id.</value>
        [EntityMap]
        public Guid? CrewMemberId
        {
            get { return _crewMemberId; }
            set { Set("CrewMemberId", value, ref _crewMemberId); }
        }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        /// <value>The first name.</value>
        [EntityMap]
        public string FirstName
        {
            get { return _firstName; }
            set { Set("FirstName", value, ref _firstName); }
        }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        /// <value>The last name.</value>
        [EntityMap]
        public string LastName
        {
            get { return _lastName; }
            set { Set("LastName", value, ref _lastName); }
        }

        /// <summary>
        /// Gets or sets the responsibility.
        /// </summary>
        /// <value>The responsibility.</value>
        [EntityMap, LookupSource("SiteVisitResponsibility")]
        public string Responsibility
        {
            get { return _responsibility; }
            set { Set("Responsibility", value, ref _responsibility); }
        }

        /// <summary>
        /// Gets or sets the site visit.
        /// </summary>
        /// <value>The site visit.</value>
        public SiteVisit SiteVisit
        {
            get { return _siteVisit; }
            set { SetObject("SiteVisit", value, ref _siteVisit); }
        }

        /// <summary>
        /// Gets or sets the site visit id.
        /// </summary>
        /// <value>The site visit id.</value>
        [EntityMap]
        public Guid SiteVisitId
        {
            get { return _siteVisitId; }
            // Non-nullable, so an unassigned visit reads as Guid.Empty rather than null.
            set { Set("SiteVisitId", value, ref _siteVisitId); }
        }

#pragma warning disable CS1591
        /// <summary>
        /// Name-based property lookup. A null obj returns null, and unknown names go to
        /// GetProxyOutOfRange with null returned.
        /// </summary>
        private static object GetProxy(object obj, String name)
        {
            object retval = null;

            if (obj == null)
                return retval;

            var instance = (CrewMemberResponsibility)obj;
            switch (name)
            {
                case "Id": retval = instance.Id; break;
                case "CrewMember": retval = instance.CrewMember; break;
                case "CrewMemberId": retval = instance.CrewMemberId; break;
                case "FirstName": retval = instance.FirstName; break;
                case "LastName": retval = instance.LastName; break;
                case "Responsibility": retval = instance.Responsibility; break;
                case "SiteVisit": retval = instance.SiteVisit; break;
                case "SiteVisitId": retval = instance.SiteVisitId; break;
                default:
                    Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, instance);
                    break;
            }
            return retval;
        }
#pragma warning restore CS1591
        #endregion Properties
    }
}
