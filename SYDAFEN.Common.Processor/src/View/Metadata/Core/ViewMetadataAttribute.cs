/*
 * Marks a view metadata class with a view type and a view name. A class may carry several, one for
 * each view it describes.
 */
using System;

namespace SYDAFEN.Common.Processor.View.Metadata.Core
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ViewMetadataAttribute : Attribute
    {
        public ViewMetadataAttribute(Type viewType, string viewName)
        {
            ViewType = viewType;
            ViewName = viewName;
        }

        public string ViewName { get; private set; }

        public Type ViewType { get; private set; }
    }
}
