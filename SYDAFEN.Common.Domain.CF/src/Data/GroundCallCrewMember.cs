/*
 * Holds one crew member's name, contact details and certifications, tied to a site through SiteId,
 * as a serializable class with auto-properties and no base class. The private static GetProxy
 * returns a property's value when given the entity and the property's name as a string.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Domain.Data {
	[Serializable]
	public class GroundCallCrewMember {
		public GroundCallCrewMember() {
			// Certifications starts as an empty list, so a new instance never has a null list
			// unless a caller later assigns null.
			Certifications = new List<GroundCallCrewMemberCertification>();
		}

		public string Address { get; set; }
		public List<GroundCallCrewMemberCertification> Certifications { get; set; }
		public string EmailAddress { get; set; }
		public string FirstName { get; set; }
		public Guid Id { get; set; }
		public string Initials { get; set; }
		public string LastName { get; set; }
		public string MiddleInitial { get; set; }
		public Guid SiteId { get; set; }
		public string Telephone { get; set; }

		/// <summary>
		/// Returns null for a null obj, and also for any name the switch does not list, since there
		/// is no default case. An obj of another type makes the cast throw InvalidCastException.
		/// Guid values such as Id come back boxed.
		/// </summary>
		private static object GetProxy(object obj, string name) {
			object retValue = null;

			if (obj != null) {
				var entity = (GroundCallCrewMember)obj;

				switch (name) {
					case "Id": retValue = entity.Id; break;
					case "Address": retValue = entity.Address; break;
					case "Certifications": retValue = entity.Certifications; break;
					case "EmailAddress": retValue = entity.EmailAddress; break;
					case "FirstName": retValue = entity.FirstName; break;
					case "Initials": retValue = entity.Initials; break;
					case "LastName": retValue = entity.LastName; break;
					case "MiddleInitial": retValue = entity.MiddleInitial; break;
					case "SiteId": retValue = entity.SiteId; break;
					case "Telephone": retValue = entity.Telephone; break;
				}
			}

			return retValue;
		}
	}
}
