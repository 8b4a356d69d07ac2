/*
 * Holds one crew member's contact details, name parts and owning site, plus two child collections:
 * certifications and responsibilities. Each settable property stores its value by passing its own
 * name string, the new value and a ref to its field to the base class. Scalar and Guid values go
 * through Set and are marked EntityMap, while the Site reference and both collections go through
 * SetObject and carry no mapping attribute. The constructor creates both collections so they start
 * non-null, and GetProxy reads these properties back by the same name strings. FullName joins
 * FirstName and LastName with a single space.
 */
using System;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("CrewMember")]
    public class CrewMember : IdSelfTracking
    {
        private string _address;
        private IIdSelfTrackingCollection<CrewMemberCertification> _certifications;
        private string _emailAddress;
        private string _firstName;
        private string _initials;
        private string _lastName;
        private string _middleInitial;
        private IIdSelfTrackingCollection<CrewMemberResponsibility> _responsibilities;
        private Site _site;
        /// <summary>
        /// SiteId is a mapped Guid, while Site is an object reference set through SetObject;
        /// nothing in this class keeps the two in step.
        /// </summary>
        private Guid _siteId;
        private string _telephone;

        public CrewMember()
        {
            // Both collection assignments sit between TrackingOff and TrackingOn, so whatever
            // those base calls switch applies only to these setup writes; new initial values
            // belong inside this pair.
            TrackingOff();
            Certifications = new IdSelfTrackingCollection<CrewMemberCertification>();
            Responsibilities = new IdSelfTrackingCollection<CrewMemberResponsibility>();
            TrackingOn();
        }

        [EntityMap]
        public string Address
        {
            get => _address;
            // The string passed to Set matches the property name, and GetProxy switches on that
            // same text, so renaming one without the other breaks the lookup by name.
            set => Set("Address", value, ref _address);
        }

        public IIdSelfTrackingCollection<CrewMemberCertification> Certifications
        {
            get => _certifications;
            set => SetObject("Certifications", value, ref _certifications);
        }

        [EntityMap]
        public string EmailAddress
        {
            get => _emailAddress;
            set => Set("EmailAddress", value, ref _emailAddress);
        }

        [EntityMap]
        public string FirstName
        {
            get => _firstName;
            set => Set("FirstName", value, ref _firstName);
        }

        /// <summary>
        /// Gets the full name.
        /// </summary>
        /// <value>The full name.</value>
        public string FullName => FirstName + " " + LastName;

        [EntityMap]
        public string Initials
        {
            get => _initials;
            set => Set("Initials", value, ref _initials);
        }

        [EntityMap]
        public string LastName
        {
            get => _lastName;
            set => Set("LastName", value, ref _lastName);
        }

        [EntityMap]
        public string MiddleInitial
        {
            get => _middleInitial;
            set => Set("MiddleInitial", value, ref _middleInitial);
        }

        public IIdSelfTrackingCollection<CrewMemberResponsibility> Responsibilities
        {
            get => _responsibilities;
            set => SetObject("Responsibilities", value, ref _responsibilities);
        }

        public Site Site
        {
            get => _site;
            set => SetObject("Site", value, ref _site);
        }

        [EntityMap]
        public Guid SiteId
        {
            get => _siteId;
            set => Set("SiteId", value, ref _siteId);
        }

        [EntityMap]
        public string Telephone
        {
            get => _telephone;
            set => Set("Telephone", value, ref _telephone);
        }

#pragma warning disable CS1591
        /// <summary>
        /// Returns a property's value given its name as a string, or null when obj is null; obj
        /// must be a CrewMember or the cast throws InvalidCastException. The Guid SiteId comes back
        /// boxed. FullName has no case here, so asking for it falls to the default branch.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object retval = null;

            if (obj == null)
                return retval;

            var instance = (CrewMember)obj;
            switch (name)
            {
                case "Id":
                    retval = instance.Id;
                    break;
                case "Address":
                    retval = instance.Address;
                    break;
                case "Certifications":
                    retval = instance.Certifications;
                    break;
                case "EmailAddress":
                    retval = instance.EmailAddress;
                    break;
                case "FirstName":
                    retval = instance.FirstName;
                    break;
                case "Initials":
                    retval = instance.Initials;
                    break;
                case "LastName":
                    retval = instance.LastName;
                    break;
                case "MiddleInitial":
                    retval = instance.MiddleInitial;
                    break;
                case "Site":
                    retval = instance.Site;
                    break;
                case "SiteId":
                    retval = instance.SiteId;
                    break;
                case "Responsibilities":
                    retval = instance.Responsibilities;
                    break;
                case "Telephone":
                    retval = instance.Telephone;
                    break;
                default:
                    // An unknown name is handed to GetProxyOutOfRange; if that call returns, the
                    // method still returns null.
                    Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, instance);
                    break;
            }
            return retval;
        }
#pragma warning restore CS1591
    }
}
