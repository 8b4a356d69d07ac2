/*
 * Describes ground call import rows for display: a class title goes to the base, and three column
 * entries pair a shown header with a property name string.
 */
using SYDAFEN.Common.Domain.Metadata.Core;

namespace SYDAFEN.BaseStation.UI.Metadata.GroundCall
{
    public class GroundCallImportsMetadata : BaseClassMetadata
    {
        public GroundCallImportsMetadata() : base("Ground Call Imports")
        {
        }

        /// <summary>
        /// Property values are plain string literals, so renaming the bound property will not
        /// update them.
        /// </summary>
        public PropertyMetadata ProjectName => new PropertyMetadata
        {
            Name = "Project Name",
            Property = "ProjectName"
        };

        public PropertyMetadata Selected => new PropertyMetadata
        {
            Name = "Import",
            Property = "Selected"
        };

        public PropertyMetadata Value => new PropertyMetadata
        {
            Name = "File",
            Property = "Value"
        };
    }
}
