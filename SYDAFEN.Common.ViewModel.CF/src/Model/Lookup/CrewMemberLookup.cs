/*
 * Holds a crew member for lookup lists: id, full name, certifications and whether the crew is
 * unregistered.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.ViewModel.Model.Lookup
{
    public class CrewMemberLookup
    {
        public CrewMemberLookup()
        {
            // Starts empty so Certifications is not null until a caller assigns it.
            Certifications = new List<string>();
        }

        public ICollection<string> Certifications { get; set; }
        public string FullName { get; set; }
        public Guid Id { get; set; }
        public bool IsUnregisteredCrew { get; set; }
    }
}
