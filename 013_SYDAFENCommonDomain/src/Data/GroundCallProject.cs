using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    public class GroundCallProject : SelfTracking
    {
        public Guid ProjectId { get; set; }
        public string ProjectName { get; set; }
        public float? ProjectNumber { get; set; }
        public string ProjectDescriptor { get; set; }
        public string ProjectComments { get; set; }
        public DateTime? ProjectStartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public int FiscalStartYear { get; set; }
        public string ProjectStatus { get; set; }
        public string MeasurementStatus { get; set; }
        public string ProjectBusinessProgram { get; set; }
        public int? RegionalProjectNumber { get; set; }
        public List<GroundCallCrewMember> CrewMembers { get; set; }

        public GroundCallProject()
        {
            // Starts with an empty list so crew members can be added without a null check.
            CrewMembers = new List<GroundCallCrewMember>();
        }

        /// <summary>
        /// Name-based property reader that SelfTracking looks up for every tracked type; the project
        /// has no tracked children, so any name is out of range.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            GetProxyOutOfRange(name, obj);
            return null;
        }
    }
}
