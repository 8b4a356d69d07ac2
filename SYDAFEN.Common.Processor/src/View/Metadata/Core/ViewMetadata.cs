/*
 * Holds per-view metadata on top of ControlMetadata, exposed through IViewMetadata; it has no
 * logic, so callers fill its properties after construction.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Enum;

namespace SYDAFEN.Common.Processor.View.Metadata.Core
{
    /// <summary>
    /// ViewType and NameOfView are filled in by ViewMetadataProvider from ViewMetadataAttribute.
    /// </summary>
    public class ViewMetadata : ControlMetadata, IViewMetadata
    {
        public PlotCategory? PlotCategory { get; set; }

        public string ErrorMsg { get; set; }

        public string NameOfView { get; set; }

        /// <summary>
        /// Created empty with each instance and has no setter, so it is never null and entries are
        /// added in place.
        /// </summary>
        public IDictionary<string, string> NamePropertyMap { get; } = new Dictionary<string, string>();

        public string SaveMsg { get; set; }

        public Type ViewType { get; set; }
    }
}
