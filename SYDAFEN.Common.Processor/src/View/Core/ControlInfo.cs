/*
 * Identifies a view control by its name and bound property path, built directly or from control or
 * grid metadata. Once PropertyPrefix is set, Property ignores its stored value. It then returns
 * the prefix followed by the virtual PropertySuffix, which is empty here, so a subclass can append
 * to the path.
 */
using System.Linq;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.View.Core
{
    public class ControlInfo
    {
        private IGlobal _global;
        private string _property;

        public ControlInfo(string name, string property)
        {
            Name = name;
            Property = property;
        }

        public ControlInfo(ControlMetadata metadata) : this(metadata.Name, metadata.Property)
        {
        }

        public ControlInfo(GridMetadata metadata, string propertyPrefix)
        {
            Name = metadata.Name;
            PropertyPrefix = propertyPrefix;
        }

        /// <summary>
        /// The control's property becomes the prefix, not the stored Property, so Property reads as
        /// prefix plus suffix.
        /// </summary>
        public ControlInfo(GridMetadata metadata, ControlMetadata controlMetadata) : this(metadata,
            controlMetadata.Property)
        {
        }

        /// <summary>
        /// Reads the grid column at that position; an index past the end of Columns makes ElementAt
        /// throw.
        /// </summary>
        public ControlInfo(GridMetadata metadata, int columnIndex) : this(metadata.Name,
            metadata.Columns.ElementAt(columnIndex).Property)
        {
        }

        protected IGlobal Global => _global ?? (_global = Injector.Resolve<IGlobal>());

        public string Name { get; set; }

        public string Property
        {
            // With a null prefix the stored value is returned; prefix "Tree." with the empty base
            // suffix gives "Tree.".
            get => PropertyPrefix == null ? _property : $"{PropertyPrefix}{PropertySuffix}";
            set => _property = value;
        }

        public string PropertyPrefix { get; set; }

        public virtual string PropertySuffix => string.Empty;
    }
}
