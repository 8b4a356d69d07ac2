/*
 * Holds one crew member's responsibility on a site visit as a change-tracked view model that maps
 * onto two tables. One is the CrewMemberResponsibility entity. The other is the CrewMember row,
 * reached through the CrewMember mappings on CrewMemberId and Temp. Mapped name and responsibility
 * values go through the base Set method, FullName is derived, and the remaining values are plain
 * properties. GetProxy gives name-based read access to the stored values.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

// ReSharper disable once CheckNamespace
namespace SYDAFEN.Common.ViewModel.Model.Site
{
    /// <summary>
    /// CrewMember is listed with number 1 and the Update and Insert modes, and
    /// CrewMemberResponsibility with number 2. This class itself does not read these values.
    /// </summary>
    [Table("CrewMemberResponsibility", 2)]
    [EntityMap("CrewMemberResponsibility")]
    [Table("CrewMember", 1, SqlOperationMode.Update, SqlOperationMode.Insert)]
    public class CrewMemberResponsibilityVm : IdSelfTracking
    {
        private Guid? _crewMemberId;
        private string _firstName;
        private string _lastName;
        private string _responsibility;

        /// <summary>
        /// Mapped twice, to its own column and to the CrewMember table's Id, so one value links the
        /// two rows.
        /// </summary>
        [EntityMap]
        [EntityMap("CrewMember", "Id")]
        public Guid? CrewMemberId
        {
            get { return _crewMemberId; }
            set { Set(nameof(CrewMemberId), value, ref _crewMemberId); }
        }

        [EntityMap]
        public string FirstName
        {
            get { return _firstName; }
            set { Set(nameof(FirstName), value, ref _firstName); }
        }

        public string FullName
        {
            get
            {
                // Missing parts are dropped so that no stray space appears. FirstName " X" with a
                // null LastName gives "X", and both set gives "X Y". Both empty gives an empty
                // string, never null.
                if (FirstName.IsNullOrEmpty() && LastName.IsNullOrEmpty()) return string.Empty;
                if (FirstName.IsNullOrEmpty()) return LastName.Trim();
                if (LastName.IsNullOrEmpty()) return FirstName.Trim();
                return $"{FirstName.Trim()} {LastName.Trim()}";
            }
        }

        /// <summary>
        /// Not mapped, and not routed through Set like the mapped names.
        /// </summary>
        public bool IsUnregisteredCrew { get; set; }

        [EntityMap]
        public string LastName
        {
            get { return _lastName; }
            set { Set(nameof(LastName), value, ref _lastName); }
        }

        [EntityMap]
        [LookupSource("SiteVisitResponsibility")]
        public string Responsibility
        {
            get { return _responsibility; }
            set { Set(nameof(Responsibility), value, ref _responsibility); }
        }

        [EntityMap]
        public Guid SiteVisitId { get; set; }

        [EntityMap("CrewMember")]
        public bool Temp { get; set; }

        // reflection doesn't find the following method and fails via type initializer if this is public
        private static object GetProxy(object obj, string name)
        {
            // Returns a property value by name, or null when obj is null; obj must be a
            // CrewMemberResponsibilityVm or the cast throws. Only the six listed names are served,
            // so FullName, Temp and IsUnregisteredCrew fall to the default branch.
            object returnVal = null;
            if (obj != null)
            {
                var myClass = (CrewMemberResponsibilityVm)obj;
                switch (name)
                {
                    case "Id":
                        returnVal = myClass.Id;
                        break;
                    case "CrewMemberId":
                        returnVal = myClass.CrewMemberId;
                        break;
                    case "FirstName":
                        returnVal = myClass.FirstName;
                        break;
                    case "LastName":
                        returnVal = myClass.LastName;
                        break;
                    case "Responsibility":
                        returnVal = myClass.Responsibility;
                        break;
                    case "SiteVisitId":
                        returnVal = myClass.SiteVisitId;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, obj);
                        break;
                }
            }
            return returnVal;
        }
    }
}
