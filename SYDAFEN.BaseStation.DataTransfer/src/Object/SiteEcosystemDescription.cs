/*
 * Groups zone and subzone codes and a comment for one sample measurement, together with a list of
 * SiteEcosystemLocation children that hold this object's key in their SiteEcosystemDescGuid.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using System;
    using System.Collections.Generic;

    public class SiteEcosystemDescription {
        /// <summary>
        /// The location list starts empty, so locations can be added at once; the public setter can
        /// still replace it with null.
        /// </summary>
        public SiteEcosystemDescription() {
            SiteEcosystemLocations = new List<SiteEcosystemLocation>();
        }

        public string BecZoneCode { get; set; }
        public string BgcPhase { get; set; }
        public string BgcSubzone { get; set; }
        public string BgcVariant { get; set; }
        public string CommentText { get; set; }
        public Guid SampleMeasurementGuid { get; set; }
        public Guid SiteEcosystemDescGuid { get; set; }
        public ICollection<SiteEcosystemLocation> SiteEcosystemLocations { get; set; }
        public string SiteUniformityCode { get; set; }
    }
}
