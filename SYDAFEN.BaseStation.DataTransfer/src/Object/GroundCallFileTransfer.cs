/*
 * Serializable root of a ground call file: a version string and the SampleSites it carries.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class GroundCallFileTransfer
    {
        public GroundCallFileTransfer()
        {
            // Starts empty so sites can be added without a null check.
            SampleSites = new List<SampleSite>();
        }

        public ICollection<SampleSite> SampleSites { get; set; }
        public string Version { get; set; }
    }
}
