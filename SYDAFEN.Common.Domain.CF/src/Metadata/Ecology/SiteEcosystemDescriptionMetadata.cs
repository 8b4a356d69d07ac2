using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
	/// <summary>
	/// Field rules for SiteEcosystemDescription. Rules for comments come from the
	/// CommentedClassMetadata base.
	/// </summary>
	public class SiteEcosystemDescriptionMetadata:CommentedClassMetadata<SiteEcosystemDescription>
	{
		public SiteEcosystemDescriptionMetadata():base("Site Ecosystem Description")
		{

		}
		#region Properties
		/// <summary>
		/// This is a classification level used during the BEC mapping process
		/// </summary>
		public PropertyMetadata BgcPhase
		{
			get
			{
				// The BGC fields set only nullability and a name. They add no length, character or
				// lookup limits, so any text passes these rules.
				var prop =
					new PropertyMetadata
					{
						IsNullable = true,
						Name = "BgcPhase",
						Property = "BgcPhase"
					};
				return prop;
			}
		}
		/// <summary>
		/// This is a classification level used during the BEC mapping process
		/// </summary>
		public PropertyMetadata BgcSubzone
		{
			get
			{
				var prop =
					new PropertyMetadata
					{
						IsNullable = true,
						Name = "BgcSubzone",
						Property = "BgcSubzone"
					};
				return prop;
			}
		}
		/// <summary>
		/// This is a classification level used during the BEC mapping process
		/// </summary>
		public PropertyMetadata BgcVariant
		{
			get
			{
				var prop =
					new PropertyMetadata
					{
						IsNullable = true,
						Name = "BgcVariant",
						Property = "BgcVariant"
					};
				return prop;
			}
		}
		/// <summary>
		/// This is a classification level used during the BEC mapping process
		/// </summary>
		public PropertyMetadata BgcZone
		{
			get
			{
				var prop =
					new PropertyMetadata
					{
						IsNullable = true,
						Name = "BgcZone",
						Property = "BgcZone"
					};
				return prop;
			}
		}
		/// <summary>
		/// Lookup values for Site Uniformity
		/// </summary>
		public PropertyMetadata SiteUniformity
		{
			get
			{
				// One digit, taken from the SiteUniformity lookup.
				var prop =
					new PropertyMetadata
					{
						Name = "SiteUniformity",
						Property = "SiteUniformity",
						LookupSource = "SiteUniformity",
						CharType = CharType.Number,
						MaxLen = 1
					};
				return prop;
			}
		}
		#endregion
	}
}
