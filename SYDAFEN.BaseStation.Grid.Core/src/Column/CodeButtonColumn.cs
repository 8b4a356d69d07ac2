/*
 * Button column whose cells pick from codes loaded through the lookup cache for the column's
 * metadata. The constructor copies the lookup settings from the metadata, loads the codes and
 * hot-key map, and installs a CodeButtonCell template that subclasses may replace. Descriptions
 * and values are built lazily from the codes and cached until the Codes setter or SetNullable
 * clears them. SetToolTip formats a code's tip text and publishes it through the tool-tip change
 * service.
 */
using SYDAFEN.BaseStation.Grid.Core.Cell;
using SYDAFEN.Common.Processor.Lookup;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.Utility.Lookup;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SYDAFEN.BaseStation.Grid.Core.Column
{
    public class CodeButtonColumn : DataGridViewButtonColumn
    {
        private readonly IToolTip _toolTip;
        private readonly IToolTipChange _toolTipChange;
        private readonly IMetadataLookupCache _lookupCache;
        private IEnumerable<string> _descriptions;
        private IEnumerable<string> _values;
        protected List<Code> _codes = new List<Code>();

        public CodeButtonColumn(IToolTipChange toolTipChange, IMetadataLookupCache lookupCache, ColumnMetadata columnMetadata)
        {
            _toolTipChange = toolTipChange;
            _lookupCache = lookupCache;

            LookupSource = columnMetadata.LookupSource;
            LookupFilter = columnMetadata.LookupFilter;
            IsToggle = columnMetadata.IsToggle;
            IsNullable = columnMetadata.IsNullable;
            _toolTip = new SimpleCodeToolTip();

            CellTemplate = new CodeButtonCell();

            LookupCodes = lookupCache.Lookup(columnMetadata);
            _codes = LookupCodes.Codes;
            HotKeyMap = LookupCodes.HotKeyMap;
            Metadata = columnMetadata;
        }

        public virtual List<Code> Codes
        {
            get => _codes;
            // Clearing both caches makes the next read of Descriptions or Values rebuild from the
            // new list. The constructor and SetNullable write _codes directly and bypass this
            // setter.
            set
            {
                _codes = value;
                _descriptions = null;
                _values = null;
            }
        }

        /// <summary>
        /// A code with a null or empty value gives an empty entry. Otherwise value "A" with
        /// description "Alpha" gives "A: Alpha".
        /// </summary>
        public IEnumerable<string> Descriptions => _descriptions ?? (_descriptions = Codes.Select(code => string.IsNullOrEmpty(code.Value) ? string.Empty : string.Format("{0}: {1}", code.Value, code.Description)));
        public IDictionary<char, int> HotKeyMap { get; set; }
        public bool IsNullable { get; private set; }
        public bool IsToggle { get; }
        public LookupCodes LookupCodes { get; set; }
        public LookupFilter LookupFilter { get; set; }
        public string LookupSource { get; }
        public ColumnMetadata Metadata { get; set; }
        public IEnumerable<string> Values => _values ?? (_values = Codes.Select(code => code.Value));

        /// <summary>
        /// The nullable setting changes which codes the lookup returns, so the codes are reloaded.
        /// The cached descriptions and values are cleared and the hot keys reloaded here.
        /// </summary>
        public void SetNullable(bool value)
        {
            // The flag is written into the metadata object itself before the lookup runs, because
            // Lookup is handed that same object.
            IsNullable = Metadata.IsNullable = value;
            LookupCodes = _lookupCache.Lookup(Metadata);
            _codes = LookupCodes.Codes;
            HotKeyMap = LookupCodes.HotKeyMap;
            _descriptions = null;
            _values = null;
        }

        public void SetToolTip(Code code)
        {
            // The tip text is built from the lookup source and the code, which may be null when no
            // code matched.
            var toolTip = _toolTip.Text(LookupSource, code);

            _toolTipChange.Set(toolTip);
        }
    }
}
