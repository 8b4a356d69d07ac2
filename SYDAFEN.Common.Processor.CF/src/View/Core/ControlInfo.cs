/*
 * Holds a control's name and the view model property path it binds to, built from plain strings or
 * from control and grid metadata. The path is either set directly or composed from a prefix plus
 * an overridable suffix. A non-null prefix overrides any directly set value.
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

        /// <summary>
        /// The grid form sets only the prefix, so Property resolves to the prefix plus
        /// PropertySuffix.
        /// </summary>
        public ControlInfo(GridMetadata metadata, string propertyPrefix)
        {
            Name = metadata.Name;
            PropertyPrefix = propertyPrefix;
        }

        public ControlInfo(GridMetadata metadata, ControlMetadata controlMetadata) : this(metadata, controlMetadata.Property)
        {
        }

        /// <summary>
        /// Binds to the property of the column at columnIndex. ElementAt throws when the index is
        /// beyond the column count.
        /// </summary>
        public ControlInfo(GridMetadata metadata, int columnIndex) : this(metadata.Name, metadata.Columns.ElementAt(columnIndex).Property)
        {
        }

        protected IGlobal Global
        {
            // The global object is resolved from the injector on first access and then cached.
            get { return _global ?? (_global = Injector.Resolve<IGlobal>()); }
        }

        public string Name { get; set; }

        public string Property
        {
            get
            {
                // With prefix "Trees" and a subclass suffix of ".Height", the path is
                // "Trees.Height". The base suffix is empty, so the prefix alone is returned.
                var property = PropertyPrefix != null
                    ? PropertyPrefix + PropertySuffix
                    : _property;
                return property;
            }

            set { _property = value; }
        }

        public string PropertyPrefix { get; set; }

        public virtual string PropertySuffix
        {
            get { return string.Empty; }
        }
    }
}
