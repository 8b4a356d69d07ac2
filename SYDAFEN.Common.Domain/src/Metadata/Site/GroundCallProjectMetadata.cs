/*
 * Names the ground call project metadata and describes ProjectName, which has no length, lookup or
 * numeric settings.
 */
using SYDAFEN.Common.Domain.Metadata.Core;

namespace SYDAFEN.Common.Domain.Metadata.Site {
	public class GroundCallProjectMetadata : BaseClassMetadata {
		public GroundCallProjectMetadata() : base("Ground Call Project") { }

		public PropertyMetadata ProjectName
			=> new PropertyMetadata { Name = "Project Name", Property = "ProjectName" };
	}
}
