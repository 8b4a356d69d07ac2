/*
 * Holds a project's name and id plus a Select flag, with no behavior.
 */
using System;

namespace SYDAFEN.BaseStation.Proxy.GroundCallContractorLink
{
    public class GroundCallMdbProject
    {
        public bool Select { get; set; }

        public string ProjectName { get; set; }

        public Guid ProjectId { get; set; }
    }
}
