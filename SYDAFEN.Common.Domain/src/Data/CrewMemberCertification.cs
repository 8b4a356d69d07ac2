/*
 * Defines a tracked certification record whose code and crew-member key are stored through the
 * base class's Set method, keyed by string property names. A static GetProxy reads the inherited
 * Id or any of the three properties back by those same names.
 */
using System;

using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Domain.Data
{
    /// <summary>
    /// Tracked certification linking a crew member to a CertificationType lookup code.
    /// </summary>
    [Serializable]
    [EntityMap("CrewMemberCertification")]
    public class CrewMemberCertification : IdSelfTracking 
    {
        #region Properties
        
        private String _certificationType;
        [LookupSource("CertificationType")]
        [EntityMap]
        public String CertificationType
        {
            get { return _certificationType; }
            // The name passed to Set matches the GetProxy case key, so both lookups use one
            // string.
            set { Set("CertificationType", value, ref _certificationType); }
        }

        /// <summary>
        /// In-memory reference; only CrewMemberId is mapped, so both must be set to keep them
        /// consistent.
        /// </summary>
        private CrewMember _crewMember;
        public CrewMember CrewMember
        {
            get { return _crewMember; }
            // The reference goes through SetObject, while the scalar properties use Set.
            set { SetObject("CrewMember", value, ref _crewMember); }
        }

        private Guid _crewMemberId;
        [EntityMap]
        public Guid CrewMemberId
        {
            get { return _crewMemberId; }
            set { Set("CrewMemberId", value, ref _crewMemberId); }
        }
        
        #endregion

        #region Related fixup

    #endregion

    #region BaseClass Proxy

        /// <summary>
        /// Null object gives null; an unknown name goes to ProxyData.GetProxyOutOfRange.
        /// </summary>
        static private object GetProxy(Object obj, string name)
        {
            object retVal = null;

            if (obj != null)
            {
                // The cast throws InvalidCastException if obj is not a CrewMemberCertification.
                CrewMemberCertification _t = (CrewMemberCertification)obj;
                switch (name)
                {
                    case "Id": retVal = _t.Id; break;
                    case "CertificationType": retVal = _t.CertificationType; break;
                    case "CrewMember": retVal = _t.CrewMember; break;
                    case "CrewMemberId": retVal = _t.CrewMemberId; break;
                    
                    // retVal is still null after this call, so an unknown name returns null unless
                    // GetProxyOutOfRange throws.
                    default: ProxyData.GetProxyOutOfRange(name, _t); break;
                }
            }

            return retVal;
        }

        #endregion
    }

}
