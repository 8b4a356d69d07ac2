/*
 * Describes tree loss indicator properties on top of the inherited Id, which may be neither null
 * nor default; this class has no Comments entry. Code, Scar, StemScar, StemScarSeverity and
 * TreeLossIndicatorLocation are required lookup codes. Form, FormSeverityImpact, Frequency,
 * IndicatorWidth, LocationFrom and LocationTo are nullable.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;

namespace SYDAFEN.Common.Domain.Metadata.TreeDetail {
	public class TreeLossIndicatorMetadata : IdClassMetadata<TreeLossIndicator> {
		public TreeLossIndicatorMetadata() : base("Tree Loss Indicator") { }

		/// <summary>
		/// Required, because IsNullable defaults to false, and lookup-backed, so the Upper flag is
		/// added; MaxLen 3 caps the code length.
		/// </summary>
		public PropertyMetadata Code
			=> new PropertyMetadata { LookupSource = "TreeLossIndicator", MaxLen = 3, Name = "Tree Loss Indicator Code", Property = nameof(TreeLossIndicator.Code) };

		public PropertyMetadata Form
			=> new PropertyMetadata { IsNullable = true, MaxLen = 3, Name = "Tree Loss Form", LookupSource = "Form", Property = nameof(TreeLossIndicator.Form) };

		public PropertyMetadata FormSeverityImpact
			=> new PropertyMetadata { LookupSource = "FormSeverityImpact", IsNullable = true, MaxLen = 1, Name = "Tree Loss Form Severity Impact", Property = nameof(TreeLossIndicator.FormSeverityImpact) };

		/// <summary>
		/// The nullable numeric entries set no MaxLen, leaving it null, and no Minimum or Maximum.
		/// </summary>
		public PropertyMetadata Frequency
			=> new PropertyMetadata { IsNullable = true, Name = "Frequency", NumericType = SYDAFEN.Common.Utility.Numerics.Numeric.Integral, Property = nameof(TreeLossIndicator.Frequency) };

		public PropertyMetadata IndicatorWidth
			=> new PropertyMetadata { IsNullable = true, Name = "Indicator Width", NumericType = SYDAFEN.Common.Utility.Numerics.Numeric.FloatingPoint, Property = nameof(TreeLossIndicator.IndicatorWidth) };

		/// <summary>
		/// Name is just "From", and LocationTo below is named "To", so the pair carries no prefix
		/// in its display names.
		/// </summary>
		public PropertyMetadata LocationFrom
			=> new PropertyMetadata { IsNullable = true, Name = "From", NumericType = SYDAFEN.Common.Utility.Numerics.Numeric.FloatingPoint, Property = nameof(TreeLossIndicator.LocationFrom) };

		public PropertyMetadata LocationTo
			=> new PropertyMetadata { IsNullable = true, Name = "To", NumericType = SYDAFEN.Common.Utility.Numerics.Numeric.FloatingPoint, Property = nameof(TreeLossIndicator.LocationTo) };

		/// <summary>
		/// No Name is given, so Name returns the property name "Scar" on first read.
		/// </summary>
		public PropertyMetadata Scar
			=> new PropertyMetadata { LookupSource = "Scar", MaxLen = 1, Property = nameof(TreeLossIndicator.Scar) };

		/// <summary>
		/// Unlike Frequency, this Integral count is not nullable.
		/// </summary>
		public PropertyMetadata StemsBelowDbh
			=> new PropertyMetadata { Name = "Stems Below DBH", NumericType = SYDAFEN.Common.Utility.Numerics.Numeric.Integral, Property = nameof(TreeLossIndicator.StemsBelowDbh) };

		public PropertyMetadata StemScar
			=> new PropertyMetadata { LookupSource = "StemScar", MaxLen = 1, Name = "Stem Scar Code", Property = nameof(TreeLossIndicator.StemScar) };

		public PropertyMetadata StemScarSeverity
			=> new PropertyMetadata { LookupSource = "StemScarSeverity", MaxLen = 1, Name = "Stem Scar Severity", Property = nameof(TreeLossIndicator.StemScarSeverity) };

		public PropertyMetadata TreeLossIndicatorLocation
			=> new PropertyMetadata { LookupSource = "TreeLossIndicatorLocation", MaxLen = 1, Name = "Tree Loss Location", Property = nameof(TreeLossIndicator.TreeLossIndicatorLocation) };
	}
}
