/*
 * Base for every lookup-field metadata class here, adding to ViewMetadata a preselected code and a
 * code list to exclude, which stays null unless set.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Processor.View.Metadata.Core;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    public class CodeViewMetadata : SYDAFEN.Common.Processor.View.Metadata.Core.ViewMetadata
    {
        public string DefaultCode { get; set; }
        public IEnumerable<string> Excludes { get; set; }
    }
}
