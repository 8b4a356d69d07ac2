/*
 * Describes four site navigation distance and bearing properties, plus the inherited Id and a
 * Comments entry with the display name "Comments" and no filter. The azimuth and distance from the
 * reference point are integers of at most three characters. The tie point distance is floating
 * point with up to six.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.Common.Domain.Metadata.Site {
    public class SiteNavigationMetadata : CommentedClassMetadata<SiteNavigation> {
        public SiteNavigationMetadata()
            : base("Site Navigation") {
        }

        /// <summary>
        /// Name starts with "Bearing to IPC" while Property names the reference point, so the two
        /// strings differ.
        /// </summary>
        public PropertyMetadata ReferencePointToIpcAzimuth => new PropertyMetadata {
            MaxLen = 3,
            NumericType = SYDAFEN.Common.Utility.Numerics.Numeric.Integral,
            Property = nameof(SiteNavigation.ReferencePointToIpcAzimuth),
            Name = "Bearing to IPC Azimuth"
        };

        public PropertyMetadata ReferencePointToIpcDistance => new PropertyMetadata {
            MaxLen = 3,
            NumericType = SYDAFEN.Common.Utility.Numerics.Numeric.Integral,
            Property = nameof(SiteNavigation.ReferencePointToIpcDistance),
            Name = "Bearing to IPC Distance"
        };

        public PropertyMetadata TiePointToIpcAzimuth => new PropertyMetadata {
            MaxLen = 3,
            NumericType = SYDAFEN.Common.Utility.Numerics.Numeric.Integral,
            Property = nameof(SiteNavigation.TiePointToIpcAzimuth),
            Name = "Tie Pt. to IPC Azimuth"
        };

        public PropertyMetadata TiePointToIpcDistance => new PropertyMetadata {
            MaxLen = 6,
            NumericType = SYDAFEN.Common.Utility.Numerics.Numeric.FloatingPoint,
            Property = nameof(SiteNavigation.TiePointToIpcDistance),
            Name = "Tie Point To IPC Distance"
            
        };
    }
}
