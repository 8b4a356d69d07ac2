/*
 * Declares field rules for a walkthrough tree view model: its bearing, its distance from plot
 * center to boundary, and four pin values. The class derives from IdClassMetadata with the label
 * Walkthrough Tree. Each getter returns a new PropertyMetadata on every read, so edits to one
 * result never reach the next.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.ViewModel.Metadata.Site
{
    public class WalkThruVmMetadata : IdClassMetadata<WalkThruVm>
    {
        public WalkThruVmMetadata()
            : base("Walkthrough Tree")
        {
        }

        /// <summary>
        /// Azimuth is shown as Bearing. Three characters of Numeric.UDegree, so a value such as 359
        /// fits.
        /// </summary>
        public PropertyMetadata Azimuth
        {
            get
            {
                return new PropertyMetadata
                       {
                           MaxLen = 3,
                           NumericType = Numeric.UDegree,
                           Property = "Azimuth",
                           Name = "Bearing"
                       };
            }
        }

        /// <summary>
        /// Five characters of UDistance, labelled as the distance from plot center to boundary.
        /// </summary>
        public PropertyMetadata IpcToBoundaryDistance
        {
            get
            {
                return new PropertyMetadata
                       {
                           MaxLen = 5,
                           NumericType = Numeric.UDistance,
                           Property = "IpcToBoundaryDistance",
                           Name = "Plot Center To Boundary Distance"
                       };
            }
        }

        /// <summary>
        /// Pins 1 to 4 share one pattern: three characters of UDegree, bound to Pin1 through Pin4
        /// with labels Pin 1 through Pin 4.
        /// </summary>
        public PropertyMetadata Pin1
        {
            get
            {
                return new PropertyMetadata
                       {
                           MaxLen = 3,
                           NumericType = Numeric.UDegree,
                           Property = "Pin1",
                           Name = "Pin 1"
                       };
            }
        }

        public PropertyMetadata Pin2
        {
            get
            {
                return new PropertyMetadata
                       {
                           MaxLen = 3,
                           NumericType = Numeric.UDegree,
                           Property = "Pin2",
                           Name = "Pin 2"
                       };
            }
        }

        public PropertyMetadata Pin3
        {
            get
            {
                return new PropertyMetadata
                       {
                           MaxLen = 3,
                           NumericType = Numeric.UDegree,
                           Property = "Pin3",
                           Name = "Pin 3"
                       };

            }
        }

        /// <summary>
        /// The last of the four pins, with the same limits as Pin1.
        /// </summary>
        public PropertyMetadata Pin4
        {
            get
            {
                return new PropertyMetadata
                       {
                           MaxLen = 3,
                           NumericType = Numeric.UDegree,
                           Property = "Pin4",
                           Name = "Pin 4"
                       };
            }
        }
    }
}
