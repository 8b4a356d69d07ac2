/*
 * Defines two plain serializable data holders for a ground call crew. One is a member with contact
 * and name fields plus a list of certifications; the other is a certification linked to its member
 * by CrewMemberId. Neither class derives from a tracking base, so assignments trigger no Set
 * calls. Each has a static GetProxy that maps property names to values and returns null for names
 * it does not list.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    public class GroundCallCrewMemberCertification
    {
        #region Properties

        /// <summary>
        /// CrewMemberId holds the Id of the owning GroundCallCrewMember. Nothing here checks that a
        /// certification sits in the list of the member it names.
        /// </summary>
        public String CertificationType { get; set; }
        public Guid CrewMemberId { get; set; }
        public Guid Id { get; set; }

        #endregion

        #region Related fixup



    #endregion

    #region OBJECT STATE MANAGEMENT


    #endregion

    #region BaseClass Proxy

    /// <summary>
    /// Casts obj to GroundCallCrewMemberCertification, throwing InvalidCastException for another
    /// type. A null obj, or an unmatched name whose default case does nothing, returns null.
    /// </summary>
    static private object GetProxy(Object obj, string name)
    {
        object retVal = null;

        if (obj != null)
        {
            GroundCallCrewMemberCertification _t = (GroundCallCrewMemberCertification)obj;
            switch (name)
            {
                case "Id": retVal = _t.Id; break;
                case "CertificationType": retVal = _t.CertificationType; break;
                case "CrewMemberId": retVal = _t.CrewMemberId; break;
                
                default: break;
            }
        }

        return retVal;
    }

    #endregion

    }

    [Serializable]
    public class GroundCallCrewMember
    {
        #region Constructors

        /// <summary>
        /// Starts with an empty certifications list so Add works on a new member. The public setter
        /// can still replace the list or set it to null.
        /// </summary>
        public GroundCallCrewMember()
        {
            Certifications = new List<GroundCallCrewMemberCertification>();
        }

        #endregion




        #region Properties

        public String Address { get; set; }
        public List<GroundCallCrewMemberCertification> Certifications { get; set; }
        public String EmailAddress { get; set; }
        public String FirstName { get; set; }
        public Guid Id { get; set; }
        public String Initials { get; set; }
        public String LastName { get; set; }
        public String MiddleInitial { get; set; }
        public Guid SiteId { get; set; }
        public String Telephone { get; set; }

        #endregion

        #region RELATED FIXUP

    #endregion

    #region OBJECT STATE MANAGEMENT


    #endregion

    #region BaseClass Proxy

    /// <summary>
    /// Same lookup as for certifications. "Certifications" returns the live list itself, so callers
    /// that modify it change this member.
    /// </summary>
    static private object GetProxy(Object obj, string name)
    {
        object retVal = null;

        if (obj != null)
        {
            GroundCallCrewMember _t = (GroundCallCrewMember)obj;
            switch (name)
            {
                case "Id": retVal = _t.Id; break;
                case "Address": retVal = _t.Address; break;
                case "Certifications": retVal = _t.Certifications; break;
                case "EmailAddress": retVal = _t.EmailAddress; break;
                case "FirstName": retVal = _t.FirstName; break;
                case "Initials": retVal = _t.Initials; break;
                case "LastName": retVal = _t.LastName; break;
                case "MiddleInitial": retVal = _t.MiddleInitial; break;
                case "SiteId": retVal = _t.SiteId; break;
                case "Telephone": retVal = _t.Telephone; break;
                
                default: break;
            }
        }

        return retVal;
    }

    #endregion

    }

}
