/*
 * Describes each field of the vegetative layer summary view model for the metadata framework: an
 * estimated and a measured percentage for each of seven cover layers. Each label starts with the
 * same layer code (A, B1, B2, C, DR, DH, DW) that VegetativePlotItemVm uses as its coverage key.
 * Every getter builds a new PropertyMetadata with a display name, a five-character limit, a
 * character type and the view-model property it binds to. Nothing is cached or shared between
 * reads, so the class holds no state beyond what its base constructor receives.
 */
namespace SYDAFEN.Common.ViewModel.Metadata.Ecology
{
    using Domain.Metadata.Core;
    using Model.Ecology;
    using Utility.Strings;
    /// <summary>
    /// Binds the metadata to VegetativeLayerSummaryVm through IdClassMetadata. The string passed to
    /// the base constructor is the only class-level setting made here; every other setting comes
    /// from the per-field properties below.
    /// </summary>
    public class VegetativeLayerSummaryVmMetadata : IdClassMetadata<VegetativeLayerSummaryVm>
    {
        public VegetativeLayerSummaryVmMetadata()
            : base("Tree and Shrub Summary")
        {
        }

        /// <summary>
        /// The estimate in each pair is typed CharType.CodedNumber and the measured value
        /// CharType.Float, and MaxLen is 5 on both. Every layer in this class follows that split,
        /// so a new layer should copy it.
        /// </summary>
        public PropertyMetadata HerbsEstimatedPercentage
        {
            // A new instance is returned on every read, so a caller that changes the returned
            // object changes only its own instance, and two reads never share a reference.
            get
            {
                var item = new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.CodedNumber, 
                    Property = Names.Property<VegetativeLayerSummaryVm>(p => p.HerbsEstimatedPercentage), 
                    Name = "C Estimated Total Percent"
                };
                return item;
            }
        }

        public PropertyMetadata HerbsMeasuredPercentage
        {
            get
            {
                var item = new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.Float,
                    Property = Names.Property<VegetativeLayerSummaryVm>(p => p.HerbsMeasuredPercentage),
                    Name = "C Measured Total Percent"
                };
                return item;
            }
        }

        public PropertyMetadata LowShrubsEstimatedPercentage
        {
            get
            {
                var item = new PropertyMetadata
                {
                    CharType = CharType.CodedNumber,
                    MaxLen = 5,
                    Property = Names.Property<VegetativeLayerSummaryVm>(p => p.LowShrubsEstimatedPercentage),
                    Name = "B2 Estimated Total Percent"
                };
                return item;
            }
        }

        public PropertyMetadata LowShrubsMeasuredPercentage
        {
            get
            {
                var item = new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.Float,
                    Property = Names.Property<VegetativeLayerSummaryVm>(p => p.LowShrubsMeasuredPercentage),
                    Name = "B2 Measured Total Percent"
                };
                return item;
            }
        }

        public PropertyMetadata RockEstimatedPercentage
        {
            get
            {
                var item = new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.CodedNumber,
                    Property = Names.Property<VegetativeLayerSummaryVm>(p => p.RockEstimatedPercentage),
                    Name = "DR Estimated Percent"
                };
                return item;
            }
        }

        public PropertyMetadata RockMeasuredPercentage
        {
            get
            {
                var item = new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.Float,
                    Property = Names.Property<VegetativeLayerSummaryVm>(p => p.RockMeasuredPercentage),
                    Name = "DR Measured Percent"
                };
                return item;
            }
        }

        public PropertyMetadata SoilEstimatedPercentage
        {
            get
            {
                var item = new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.CodedNumber, 
                    Property = Names.Property<VegetativeLayerSummaryVm>(p => p.SoilEstimatedPercentage), 
                    Name = "DH Estimated Percent"
                };
                return item;
            }
        }

        public PropertyMetadata SoilMeasuredPercentage
        {
            get
            {
                var item = new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.Float, 
                    Property = Names.Property<VegetativeLayerSummaryVm>(p => p.SoilMeasuredPercentage),
                    Name = "DH Measured Percent"
                };
                return item;
            }
        }

        public PropertyMetadata TallShrubsEstimatedPercentage
        {
            get
            {
                var item = new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.CodedNumber,
                    Property = Names.Property<VegetativeLayerSummaryVm>(p => p.TallShrubsEstimatedPercentage),
                    Name = "B1 Estimated Total Percent"
                };
                return item;
            }
        }

        public PropertyMetadata TallShrubsMeasuredPercentage
        {
            get
            {
                var item = new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.Float,
                    Property = Names.Property<VegetativeLayerSummaryVm>(p => p.TallShrubsMeasuredPercentage),
                    Name = "B1 Measured Total Percent"
                };
                return item;
            }
        }

        public PropertyMetadata TreeEstimatedPercentage
        {
            get
            {
                var item = new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.CodedNumber, 
                    Property = Names.Property<VegetativeLayerSummaryVm>(p => p.TreeEstimatedPercentage), 
                    Name = "A Estimated Total Percent"
                };
                return item;
            }
        }

        public PropertyMetadata TreeMeasuredPercentage
        {
            get
            {
                var item = new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.Float, 
                    Property = Names.Property<VegetativeLayerSummaryVm>(p => p.TreeMeasuredPercentage),
                    Name = "A Measured Total Percent"
                };
                return item;
            }
        }

        public PropertyMetadata WoodEstimatedPercentage
        {
            get
            {
                var item = new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.CodedNumber,
                    Property = Names.Property<VegetativeLayerSummaryVm>(p => p.WoodEstimatedPercentage),
                    Name = "DW Estimated Percent"
                };
                return item;
            }
        }

        public PropertyMetadata WoodMeasuredPercentage
        {
            get
            {
                var item = new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.Float,
                    Property = Names.Property<VegetativeLayerSummaryVm>(p => p.WoodMeasuredPercentage),
                    Name = "DW Measured Percent"
                };
                return item;
            }
        }
    }
}
