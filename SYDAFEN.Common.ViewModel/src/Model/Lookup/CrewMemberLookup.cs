/*
 * Lookup entry for a crew member: identity, display name, certification names, and whether the
 * member is unregistered.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.ViewModel.Model.Lookup
{
    public class CrewMemberLookup
    {
        /// <summary>
        /// Starts with an empty certification list, which the public setter can still replace,
        /// including with null.
        /// </summary>
        public CrewMemberLookup()
        {
            Certifications = new List<string>();
        }

        public ICollection<string> Certifications { get; set; }
        public string FullName { get; set; }
        public Guid Id { get; set; }
        public bool IsUnregisteredCrew { get; set; }
    }
}
