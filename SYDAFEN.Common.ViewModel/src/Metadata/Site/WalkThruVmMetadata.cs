/*
 * Defines display and input settings for the walkthrough tree view model: a caption passed to the
 * base class plus one descriptor per field. Every getter builds a fresh PropertyMetadata on each
 * read, so a caller that changes the returned object does not affect later reads. MaxLen and
 * NumericType set each field's allowed length and kind of number.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.ViewModel.Metadata.Site
{
    public class WalkThruVmMetadata : IdClassMetadata<WalkThruVm>
    {
        #region Constructors

        public WalkThruVmMetadata()
            : base("Walkthrough Tree")
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The label shown is "Bearing" while the binding target stays "Azimuth"; three integral
        /// characters allow values up to 999.
        /// </summary>
        public PropertyMetadata Azimuth
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 3,
                    NumericType = Numeric.Integral,
                    Property = "Azimuth",
                    Name = "Bearing"
                };
            }
        }

        /// <summary>
        /// The only decimal field in this class has five characters, so an entry such as 123.4 uses
        /// all of them, decimal point included.
        /// </summary>
        public PropertyMetadata IpcToBoundaryDistance
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 5,
                    NumericType = Numeric.Decimal,
                    Property = "IpcToBoundaryDistance",
                    Name = "Plot Center To Boundary Distance"
                };
            }
        }

        /// <summary>
        /// Pin1 to Pin4 share identical limits of three integral characters and differ only in
        /// binding name and label.
        /// </summary>
        public PropertyMetadata Pin1
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 3,
                    NumericType = Numeric.Integral,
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
                    NumericType = Numeric.Integral,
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
                    NumericType = Numeric.Integral,
                    Property = "Pin3",
                    Name = "Pin 3"
                };
            }
        }

        public PropertyMetadata Pin4
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 3,
                    NumericType = Numeric.Integral,
                    Property = "Pin4",
                    Name = "Pin 4"
                };
            }
        }

        #endregion Properties
    }
}
