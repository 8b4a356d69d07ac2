/*
 * Declares display names, lookup sources, character rules and numeric limits for the properties of
 * TreeDamage. Each getter returns a freshly built PropertyMetadata, so a caller can change one
 * without affecting later reads. The damage agent code is bound to the DamageAgent lookup, while
 * both Id properties are marked DefaultNotAllowed.
 */
using System;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.TreeDetail
{
	public class TreeDamageMetadata:IdClassMetadata<TreeDamage>
	{
		public TreeDamageMetadata():base("Tree Damage")
		{

		}
		#region Properties
		/// <summary>
		/// Damage Agent
		/// </summary>
		public PropertyMetadata DamageAgent
		{
			get
			{
				var prop =
					new PropertyMetadata
					{
						CharType = CharType.AlphaAndNumber,
						LookupSource = "DamageAgent",
						MaxLen = 3,
						Name = "Damage Agent",
						Property = "DamageAgent"
					};
				return prop;
			}	
		}
		/// <summary>
		/// Damage Agent severity rating
		/// </summary>
		public PropertyMetadata DamageAgentSeverityRating
		{
			get
			{
				// CharType.Numeric and CharType.Decimal are combined with bitwise OR. No MaxLen is
				// given here, unlike SeverityRatingValue, which caps input at 3 characters.
				var prop =
					new PropertyMetadata
					{
						CharType = CharType.Numeric | CharType.Decimal,
						Name = "Damage Agent Severity Rating",
						Property = "DamageAgentSeverityRating",
					};
				return prop;
			}
		}
		/// <summary>
		/// Damage Agent severity rating ID
		/// </summary>
		public PropertyMetadata DamageAgentSeverityRatingId
		{
			get
			{
				var prop =
					new PropertyMetadata
					{
						DefaultNotAllowed = true,
						Name = "Damage Agent Severity Rating Id",
						Property = "DamageAgentSeverityRatingId"
					};
				return prop;
			}
		}
		/// <summary>
		/// Height
		/// </summary>
		public PropertyMetadata Height
		{
			get
			{
				// Height sets no Name, only its numeric type (nullable float) and property.
				var prop =
					new PropertyMetadata
					{
						NumericType = Numeric.Nullable | Numeric.Float,
						Property = "Height"
					};
				return prop;
			}
		}
		/// <summary>
		/// Sequence number
		/// </summary>
		public PropertyMetadata SequenceNumber
		{
			get
			{
				// Declares a range of 1 to 5 in a single character: 3 fits both limits, 6 is above
				// Maximum, and 12 is also over MaxLen. The display name is "Number" rather than
				// the property name.
				var prop = 
					new PropertyMetadata
					{
						Name = "Number",
						NumericType = Numeric.Int | Numeric.NonDecimal,
						Property = "SequenceNumber",
						Minimum = 1,
						Maximum = 5,
						MaxLen = 1
					};
				return prop;
			}
		}
		/// <summary>
		/// Severity rating value
		/// </summary>
		public PropertyMetadata SeverityRatingValue
		{
			get
			{
				var prop =
					new PropertyMetadata
					{
						CharType = CharType.Numeric | CharType.Decimal,
						MaxLen = 3,
						Name = "Severity Rating",
						Property = "SeverityRatingValue"
					};
				return prop;
			}
		}
		/// <summary>
		/// Tree measurement entity
		/// </summary>
		public PropertyMetadata TreeMeasurement
		{
			get
			{
				var prop =
					new PropertyMetadata
					{
						Name = "Tree Measurement",
						Property = "TreeMeasurement"
					};
				return prop;
			}
		}
		/// <summary>
		/// Tree measurement id
		/// </summary>
		public PropertyMetadata TreeMeasurementId
		{
			get
			{
				// Unlike TreeMeasurement, which sets only its names, the Id is explicitly not
				// nullable and DefaultNotAllowed.
				var prop =
					new PropertyMetadata
					{
						DefaultNotAllowed = true,
						IsNullable = false,
						Name = "Tree Measurement Id",
						Property = "TreeMeasurementId"
					};
				return prop;
			}
		}
		#endregion
	}
}
