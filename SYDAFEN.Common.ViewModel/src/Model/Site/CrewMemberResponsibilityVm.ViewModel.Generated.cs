/*
 * Holds one crew member's responsibility on a site visit as a self-tracking view model mapped to
 * two tables. Tracked properties store their values through the inherited Set, passing their own
 * name. FullName is computed from the two name parts. GetProxy reads a mapped property's current
 * value back by name.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System;

namespace SYDAFEN.Common.ViewModel.Model.Site
{
    /// <summary>
    /// The attributes bind the class to CrewMemberResponsibility and CrewMember. CrewMemberId maps
    /// to both, linked through CrewMember's Id, while Temp maps only to CrewMember.
    /// </summary>
    [Table("CrewMemberResponsibility", 2)]
    [Table("CrewMember", 1, SqlOperationMode.Never, SqlOperationMode.Try)]
    [EntityMap("CrewMemberResponsibility")]
    public class CrewMemberResponsibilityVm : IdSelfTracking
    {
        private Guid? _crewMemberId;
        [EntityMap]
        [EntityMap("CrewMember", "Id")]
        public Guid? CrewMemberId
        {
            get { return _crewMemberId; }
            set { Set(nameof(CrewMemberId), value, ref _crewMemberId);  }
        }

        private string _firstName;
        [EntityMap]
        public string FirstName
        {
            get { return _firstName; }
            set { Set(nameof(FirstName), value, ref _firstName);  }
        }

        public string FullName
        {
            get
            {
                // Trims each part and joins them with one space only when both are present; e.g.
                // FirstName " Ann " with LastName null gives "Ann", and "Ann" with "Lee" gives
                // "Ann Lee".
                if (FirstName.IsNullOrEmpty() && LastName.IsNullOrEmpty()) return string.Empty;

                if (FirstName.IsNullOrEmpty()) return LastName.Trim();

                if (LastName.IsNullOrEmpty()) return FirstName.Trim();

                return $"{FirstName.Trim()} {LastName.Trim()}";
            }
        }

        /// <summary>
        /// Plain auto-property with no Set call and no mapping attribute.
        /// </summary>
        public bool IsUnregisteredCrew { get; set; } 

        private string _lastName;
        [EntityMap]
        public string LastName
        {
            get { return _lastName; }
            set { Set(nameof(LastName), value, ref _lastName);  }
        }

        private string _responsibility;
        [EntityMap]
        [LookupSource("SiteVisitResponsibility")]
        public string Responsibility
        {
            get { return _responsibility; }
            set { Set(nameof(Responsibility), value, ref _responsibility);  }
        }

        [EntityMap]
        public Guid SiteVisitId { get; set; }

        [EntityMap("CrewMember")]
        public bool Temp { get; set; }

        /// <summary>
        /// Returns the named property's value boxed as object, or null when obj is null; obj must
        /// be a CrewMemberResponsibilityVm or the cast throws.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object proxy = null;
            if (obj != null)
            {
                var viewModel = (CrewMemberResponsibilityVm)obj;
                switch (name)
                {
					case nameof(CrewMemberResponsibilityVm.Id):
						proxy = viewModel.Id;
						break;

					case nameof(CrewMemberResponsibilityVm.CrewMemberId):
						proxy = viewModel.CrewMemberId;
						break;

					case nameof(CrewMemberResponsibilityVm.FirstName):
						proxy = viewModel.FirstName;
						break;

					case nameof(CrewMemberResponsibilityVm.LastName):
						proxy = viewModel.LastName;
						break;

					case nameof(CrewMemberResponsibilityVm.Responsibility):
						proxy = viewModel.Responsibility;
						break;

					case nameof(CrewMemberResponsibilityVm.SiteVisitId):
						proxy = viewModel.SiteVisitId;
						break;


                    // FullName, IsUnregisteredCrew, Temp and any unknown name land here; if the
                    // out-of-range call returns, the result is null.
                    default:
                        ProxyData.GetProxyOutOfRange(name, viewModel);
                        break;
                }
            }
            return proxy;
        }
    }
}
