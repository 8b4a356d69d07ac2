/*
 * Builds a property suffix from the position of the current tree damage in the current tree
 * detail's damage list. With no current damage, or when it is not found in the list, the suffix is
 * "0".
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.View.Mappings
{
	public class TreeDamagesListControlInfo : ControlInfo
	{
		public TreeDamagesListControlInfo(string name, string property)
			: base(name, property)
		{ }

		public TreeDamagesListControlInfo(ControlMetadata metadata)
			: base(metadata)
		{ }

		public TreeDamagesListControlInfo(GridMetadata metadata, string propertyPrefix)
			: base(metadata, propertyPrefix)
		{ }

		public TreeDamagesListControlInfo(GridMetadata metadata, int columnIndex)
			: base(metadata, columnIndex)
		{ }

		public override string PropertySuffix
		{
			get
			{
				int tdIndex = 0;
				if (Global.TreeDamage != null)
				{
					// Matches by comparing both values as IdSelfTracking with ==. If the damage is
					// the third in the list, IndexOf gives 2 and the suffix is "2".
					tdIndex = Global.TreeDetail.TreeDamages
						.IndexOf(td => (IdSelfTracking)td == (IdSelfTracking)Global.TreeDamage);

					if (tdIndex < 0)
						tdIndex = 0;
				}

				return tdIndex.ToString();
			}
		}
	}
}
