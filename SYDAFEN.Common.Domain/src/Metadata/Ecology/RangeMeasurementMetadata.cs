/*
 * Describes the input rules for a RangeMeasurement. Each getter builds and returns a new
 * PropertyMetadata holding a display name, the property name as a string, and limits such as
 * nullability, numeric kind, range, maximum length or lookup source. Because every read creates a
 * fresh instance, changing a returned object does not alter what later reads return. The base
 * constructor receives the label "Range Measurement".
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
	/// <summary>
	/// Range Measurement metadata
	/// </summary>
	public class RangeMeasurementMetadata : CommentedClassMetadata<RangeMeasurement>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public RangeMeasurementMetadata()
			: base("Range Measurement") { }

		/// <summary>
		/// Default Measured Area
		/// </summary>
		public PropertyMetadata DefaultMeasuredArea
		{
			get
			{
				// The range runs from 0.000001 to 9.999999, six decimal places, and MaxLen 8 is
				// exactly the length of "9.999999". The display Name reads Default Plot Area
				// rather than the property name.
				return new PropertyMetadata
				{
					IsNullable = true,
					NumericType = Numeric.Decimal,
					Maximum = 9.999999,
					Minimum = 0.000001,
					MaxLen = 8,
					Name = "Default Plot Area",
					Property = "DefaultMeasuredArea"
				};
			}
		}
		/// <summary>
		/// Forbs Collected
		/// </summary>
		public PropertyMetadata ForbsCollected
		{
			get
			{
				return new PropertyMetadata
				{
					Name = "Forbs Collected",
					Property = "ForbsCollected"
				};
			}
		}
		/// <summary>
		/// Forbs Weight
		/// </summary>
		public PropertyMetadata ForbsWeight
		{
			get
			{
				// MaxLen 6 matches "9999.9", the largest weight allowed. GraminoidsWeight below
				// uses the same limits.
				return new PropertyMetadata
				{
					IsNullable = true,
					NumericType = Numeric.Decimal,
					MaxLen = 6,
					Minimum = 0.1f,
					Maximum = 9999.9f,
					Name = "Forbs Weight",
					Property = "ForbsWeight"
				};
			}
		}
		/// <summary>
		/// Graminoids Collected
		/// </summary>
		public PropertyMetadata GraminoidsCollected
		{
			get
			{
				return new PropertyMetadata
				{
					Name = "Graminoids Collected",
					Property = "GraminoidsCollected"
				};
			}
		}
		/// <summary>
		/// Graminoids Weight
		/// </summary>
		public PropertyMetadata GraminoidsWeight
		{
			get
			{
				return new PropertyMetadata
				{
					IsNullable = true,
					NumericType = Numeric.Decimal,
					MaxLen = 6,
					Minimum = 0.1f,
					Maximum = 9999.9f,
					Name = "Graminoids Weight",
					Property = "GraminoidsWeight"
				};
			}
		}
		/// <summary>
		/// Plot Segment
		/// </summary>
		public PropertyMetadata PlotSegment
		{
			get
			{
				// The display Name reads Plot Shape, while both the property and its lookup source
				// are PlotSegment.
				return new PropertyMetadata
				{
					LookupSource = "PlotSegment",
					MaxLen = 10,
					Name = "Plot Shape",
					Property = "PlotSegment"
				};
			}
		}
	}
}
