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
        /// Name-based property reader that SelfTracking looks up for every tracked type (the project
        /// has no tracked children) and the mobile project grid reads its one column through.
        /// Another name is out of range; a null object gives null.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object objReturn = null;
            if (obj != null)
            {
                switch (name)
                {
                    case "ProjectName":
                        objReturn = ((GroundCallProject)obj).ProjectName;
                        break;
                    default:
                        GetProxyOutOfRange(name, obj);
                        break;
                }
            }
            return objReturn;
        }
    }
}
