/*
 * Defines field rules for SmallTreeGridVm under the caption "Small Tree Dot Tally", building a new
 * PropertyMetadata on each getter call. Every Property key is a string literal, so the compiler
 * does not check it against the view model. The three column members carry the keys TreeCount1 to
 * TreeCount3 instead of their own names.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.ViewModel.Metadata.Site
{
    public class SmallTreeGridVmMetadata : CommentedClassMetadata<SmallTreeGridVm>
    {
        public SmallTreeGridVmMetadata() : base("Small Tree Dot Tally")
        {
        }


        /// <summary>
        /// The member is named ColumnF2 but its key is "TreeCount1", so the member name and the key
        /// differ. ColumnF3 and ColumnF4 carry counts 2 and 3. Three whole digits allow counts from
        /// 0 to 999.
        /// </summary>
        public PropertyMetadata ColumnF2
		{
			get
			{
				return new PropertyMetadata
				{
					MaxLen = 3,					
					NumericType = Numeric.PosIntegral,
					Property = "TreeCount1",
					Name = "Tree Count 1",
				};
			}
		}

		public PropertyMetadata ColumnF3
		{
			get
			{
				return new PropertyMetadata
				{
					MaxLen = 3,					
					NumericType = Numeric.PosIntegral,
					Property = "TreeCount2",
					Name = "Tree Count 2",
				};
			}
		}

		public PropertyMetadata ColumnF4
		{
			get
			{
				return new PropertyMetadata
				{
					MaxLen = 3,					
					NumericType = Numeric.PosIntegral,
					Property = "TreeCount3",
					Name = "Tree Count 3",
				};
			}
		}

        public PropertyMetadata MeasurementDate
        {
            get
            {
                return new PropertyMetadata
                {
                    Name = "Sample Date",
                    Property = "MeasurementDate"
                };
            }
        }

        public PropertyMetadata PartialPlotReason
		{
			get
			{
				return new PropertyMetadata
				{
					IsNullable = true,
					LookupSource = "PartialPlotReason",
					MaxLen = 10,
					Name = "Partial Plot Reason",
					Property = "PartialPlotReason"
				};
			}
		}

		/// <summary>
		/// Five characters here, while StumpTallyVmMetadata gives PlotRadius 10.
		/// </summary>
		public PropertyMetadata PlotRadius
		{
			get
			{
				return new PropertyMetadata
				{
					MaxLen = 5,
					Name = "Plot Radius",
					NumericType = Numeric.FloatingPoint,
					Property = "PlotRadius"
				};
			}
		}

		public PropertyMetadata PlotSegment
		{
			get
			{
				return new PropertyMetadata
				{
					IsNullable = true,
					LookupSource = "PlotSegment",
					MaxLen = 3,
					Property = "PlotSegment",
					Name = "Plot Size",
				};
			}
		}	

		/// <summary>
		/// A single PosIntegral digit limits the row number to 0 through 9.
		/// </summary>
		public PropertyMetadata RowNumber
		{
			get
			{
				return new PropertyMetadata
				{
					NumericType = Numeric.PosIntegral,
					Property = "RowNumber",
					Name = "Quick Key Number",
					MaxLen = 1			
				};
			}
		}

        public PropertyMetadata TreeSpecies
		{
			get
			{
				return new PropertyMetadata
				{
					CharType = CharType.Letter,
					LookupSource = "TreeSpecies",
					MaxLen = 3,			
					Property = "TreeSpecies",
					Name = "Tree Species"
				};
			}
		}

    }
}
