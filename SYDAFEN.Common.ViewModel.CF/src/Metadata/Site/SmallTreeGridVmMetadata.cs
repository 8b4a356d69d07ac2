/*
 * Supplies field metadata for the small tree dot tally grid view model: three integer tree-count
 * columns, a sample date, plot radius and size, a quick-key row number, tree species and a
 * partial-plot reason. Each getter returns a new PropertyMetadata with no shared state. Three
 * fields name a LookupSource, and two of those are also marked nullable.
 */
namespace SYDAFEN.Common.ViewModel.Metadata.Site
{
    using Domain.Metadata.Core;
    using Domain.ViewModel.Site;
    using Utility.Numerics;
    using Utility.Strings;

    /// <summary>
    /// Derives from CommentedClassMetadata rather than the IdClassMetadata used by the vegetative
    /// summary metadata. The constructor's only job is to pass a class-level string to the base.
    /// </summary>
    public class SmallTreeGridVmMetadata : CommentedClassMetadata<SmallTreeGridVm>
    {
        public SmallTreeGridVmMetadata()
            : base("Small Tree Dot Tally")
        {
        }

        /// <summary>
        /// ColumnF2 to ColumnF4 are named after grid columns but bind to TreeCount1 to TreeCount3.
        /// Because the member name and the bound property differ, renaming one does not rename the
        /// other.
        /// </summary>
        public PropertyMetadata ColumnF2
        {
            get
            {
                var item = new PropertyMetadata
                           {
                               MaxLen = 3,
                               NumericType = Numeric.Integer,
                               Property = Names.Property<SmallTreeGridVm>(p => p.TreeCount1),
                               Name = "Tree Count 1"
                           };
                return item;
            }
        }

        public PropertyMetadata ColumnF3
        {
            get
            {
                var item = new PropertyMetadata
                {
                    MaxLen = 3,
                    NumericType = Numeric.Integer,
                    Property = Names.Property<SmallTreeGridVm>(p => p.TreeCount2),
                    Name = "Tree Count 2"
                };
                return item;
            }
        }

        public PropertyMetadata ColumnF4
        {
            get
            {
                var item = new PropertyMetadata
                {
                    MaxLen = 3,
                    NumericType = Numeric.Integer,
                    Property = Names.Property<SmallTreeGridVm>(p => p.TreeCount3),
                    Name = "Tree Count 3"
                };
                return item;
            }
        }

        public PropertyMetadata MeasurementDate
        {
            get
            {
                // Only a name and a property are set here; the date gets no MaxLen, numeric type
                // or character type.
                var item = new PropertyMetadata
                           {
                               Name = "Sample Date",
                               Property = Names.Property<SmallTreeGridVm>(p => p.MeasurementDate)
                           };
                return item;
            }
        }

        public PropertyMetadata PartialPlotReason
        {
            get
            {
                // This field is marked nullable, its values are tied to the PartialPlotReason
                // lookup, and MaxLen 10 is the widest limit in this class.
                var item = new PropertyMetadata
                           {
                               IsNullable = true,
                               LookupSource = "PartialPlotReason",
                               MaxLen = 10,
                               Name = "Partial Plot Reason",
                               Property = Names.Property<SmallTreeGridVm>(p => p.PartialPlotReason)
                           };
                return item;
            }
        }

        public PropertyMetadata PlotRadius
        {
            get
            {
                // This is the only field typed Numeric.Float; the tree counts and the quick key
                // use Numeric.Integer.
                var item = new PropertyMetadata
                           {
                               MaxLen = 5,
                               NumericType = Numeric.Float,
                               Property = Names.Property<SmallTreeGridVm>(p => p.PlotRadius),
                               Name = "Plot Radius"
                           };
                return item;
            }
        }

        public PropertyMetadata PlotSegment
        {
            get
            {
                // The field is bound to PlotSegment but labelled "Plot Size". It is nullable and
                // drawn from the PlotSegment lookup.
                var item = new PropertyMetadata
                           {
                               IsNullable = true,
                               LookupSource = "PlotSegment",
                               MaxLen = 3,
                               Property = Names.Property<SmallTreeGridVm>(p => p.PlotSegment),
                               Name = "Plot Size"
                           };
                return item;
            }
        }

        public PropertyMetadata RowNumber
        {
            get
            {
                // MaxLen 1 limits the quick key to a single character.
                var item = new PropertyMetadata
                           {
                               NumericType = Numeric.Integer,
                               Property = Names.Property<SmallTreeGridVm>(p => p.RowNumber),
                               Name = "Quick Key Number",
                               MaxLen = 1
                           };
                return item;
            }
        }

        public PropertyMetadata TreeSpecies
        {
            get
            {
                // Species is typed CharType.AlphaChar rather than with a NumericType, is tied to
                // the TreeSpecies lookup and is limited to three characters.
                var item = new PropertyMetadata
                {
                    CharType = CharType.AlphaChar,
                    LookupSource = "TreeSpecies",
                    MaxLen = 3,
                    Property = Names.Property<SmallTreeGridVm>(p => p.TreeSpecies),
                    Name = "Tree Species"
                };
                return item;
            }
        }
    }
}
