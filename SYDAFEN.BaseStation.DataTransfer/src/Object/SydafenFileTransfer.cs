/*
 * Serializable root of a full transfer file: a version string, the crew members in
 * GroundSampleHumanResources, and the GroundSampleProjects, each holding its own sample sites.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class SydafenFileTransfer
    {
        public SydafenFileTransfer()
        {
            // Both lists start empty so a new transfer can be filled without null checks.
            GroundSampleHumanResources = new List<GroundSampleHumanRsrce>();
            GroundSampleProjects = new List<GroundSampleProject>();
        }

        public ICollection<GroundSampleHumanRsrce> GroundSampleHumanResources { get; set; }

        public ICollection<GroundSampleProject> GroundSampleProjects { get; set; }

        public string Version { get; set; }
    }
}
