/*
 * Implements a metadata-driven button that steps through a list of Code entries or lets the user
 * pick one from a menu. The selected value lives in CodeText. Its setter derives the visible Text
 * and pushes the value through the first data binding. A click either steps to the next code or
 * opens a context menu built from the cached Descriptions, depending on the metadata's IsToggle
 * flag. A key press looks up a hot-key map to jump straight to a row, but that row is applied only
 * when the instance is a CodeButton. Metadata must be set before Bind or any click, since these
 * read _Metadata.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Processor.Lookup;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.UI.Extensions;
using System.Linq;

namespace SYDAFEN.Common.UI.Buttons
{
    public abstract class ToggleButton : MetadataButton
    {
        #region Private Fields

        private string _codeText;
        /// <summary>
        /// Lazily built menu texts for Codes; set back to null whenever Codes is replaced.
        /// </summary>
        private IEnumerable<string> _descriptions;
        private List<Code> _codes;

        #endregion Private Fields

        #region Constructors

        protected ToggleButton()
        {
            // Hooked up in the constructor, so a derived override of OnKeyPress runs for every
            // key.
            KeyPress += OnKeyPress;
        }

        #endregion Constructors

        #region Public Properties

        public virtual List<Code> Codes
        {
            get
            {
                return _codes;
            }
            set
            {
                _codes = value;
                _descriptions = null;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public string CodeText
        {
            get
            {
                return _codeText;
            }
            set
            {
                // Returning early on an unchanged value skips rewriting Text and writing the same
                // value back to the bound source.
                if (value == CodeText)
                    return;
                _codeText = value;
                // FirstOrDefault throws if Codes is null. A value that is not in the list shows
                // StringConstants.DOES_NOT_APPLY.
                var code = Codes.FirstOrDefault(c => c.Value == _codeText);
                if (code != null)
                    Text = UseCodeDescriptionForDisplay ? code.Description : code.Value;
                else
                    Text = StringConstants.DOES_NOT_APPLY;

                // Only a binding on CodeText is written back here, which is the binding Bind sets
                // up when descriptions are displayed.
                if (DataBindings.Count > 0 && DataBindings[0].PropertyName == "CodeText")
                    DataBindings[0].WriteValue();
            }
        }

        protected IEnumerable<string> Descriptions
        {
            get
            {
                // An entry with an empty value gives a blank line, so the indexes stay aligned
                // with Codes, which OnMenuClick depends on. For example, Value "A" with
                // Description "Alive" gives "A: Alive".
                return _descriptions ?? (_descriptions = Codes.Select(code => string.IsNullOrEmpty(code.Value)
                                               ? string.Empty
                                               : string.Format("{0}: {1}", code.Value, code.Description)));
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual IDictionary<char, int> HotKeyMap { get; set; }

        public Code NextCode
        {
            get
            {
                // With no list, this returns a DOES_NOT_APPLY placeholder. With null Text it
                // returns the first code that has a value, and from DOES_NOT_APPLY the first real
                // code. Otherwise it returns the code after the one whose Value matches Text.
                // First throws if nothing matches.
                var code = Codes == null
                    ? new Code { Value = StringConstants.DOES_NOT_APPLY, Description = "Not applicable", HotKey = null }
                    : Text == null
                          ? Codes.First(co => co.Value != null)
                          : Text == StringConstants.DOES_NOT_APPLY
                                ? Codes.First(co => co.Value != StringConstants.DOES_NOT_APPLY)
                                : Codes.Next(cod => cod.Value == Text, true);
                return code;
            }
        }

        public Code NextDescription
        {
            get
            {
                // Same steps as NextCode, but it matches Text against Description, because Text
                // shows descriptions in this mode.
                var code = Codes == null
                    ? new Code { Value = StringConstants.DOES_NOT_APPLY, Description = "Not applicable", HotKey = null }
                    : Text == null
                          ? Codes.First(co => co.Description != null)
                          : Text == StringConstants.DOES_NOT_APPLY
                                ? Codes.First(co => co.Value != StringConstants.DOES_NOT_APPLY)
                                : Codes.Next(cod => cod.Description == Text, true);
                return code;
            }
        }

        /// <summary>
        /// A null setting in the metadata counts as false, so values are displayed by default.
        /// </summary>
        protected bool UseCodeDescriptionForDisplay { get { return _Metadata.UseCodeDescriptionForDisplay ?? false; } }

        #endregion Public Properties

        #region Public Methods

        public override void Bind(object bindingSource)
        {
            // Clearing the cached value makes the next CodeText assignment take effect even if it
            // equals the old one.
            _codeText = null;
            // The bound property follows the display mode: CodeText when Text shows descriptions,
            // Text otherwise.
            if (UseCodeDescriptionForDisplay)
                Bind("CodeText", bindingSource);
            else
                Bind("Text", bindingSource);
        }

        protected virtual bool HotKeyPressed(char keyChar)
        {
            var hotKeyFound = false;
            if (HotKeyMap != null && HotKeyMap.Count > 0)
            {
                int hotKeyRow;
                // Keys are matched in upper case, so 'a' and 'A' find the same row. On a miss,
                // HotKeyRow becomes 0, the default that TryGetValue gives its out value.
                hotKeyFound = HotKeyMap.TryGetValue(char.ToUpper(keyChar), out hotKeyRow);
                HotKeyRow = hotKeyRow;
            }
            return hotKeyFound;
        }

        protected override void OnClick(object sender, System.EventArgs e)
        {
            if (Enabled == false)
                return;

            if (_Metadata.IsToggle)
                Toggle();
            else
                ShowContextMenu();
        }

        protected virtual void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            if (Enabled && HotKeyMap != null && HotKeyMap.Any())
            {
                e.Handled = HotKeyPressed(e.KeyChar);
                if (e.Handled)
                {
                    // Only CodeButton instances apply the hot-key row; in other subclasses a
                    // matched key is marked handled but nothing changes.
                    var self = this as CodeButton;
                    // The range check stops a map entry that points past the end of Codes from
                    // throwing.
                    if (self != null
                        && HotKeyRow >= 0
                        && HotKeyRow < self.Codes.Count)
                    {
                        var code = self.Codes.ElementAt(HotKeyRow);
                        CodeText = code.Value;
                        Text = UseCodeDescriptionForDisplay ? code.Description : code.Value;
                        SetToolTip(code);
                    }
                }
            }
            // Enter is swallowed even when no hot key matched.
            if (!e.Handled)
                e.Handled = e.KeyChar == '\r';
        }

        protected virtual void OnMenuClick(object sender, System.EventArgs e)
        {
            var menuItem = sender as MenuItem;
            if (menuItem != null
                && menuItem.Parent != null
                && menuItem.Parent.MenuItems != null
                && menuItem.Parent.MenuItems.Count != 0)
            {
                // The menu item's position among its siblings is used as the index into Codes.
                // This relies on Descriptions giving one entry per code, in the same order.
                var code = Codes.ElementAt(menuItem.Parent.MenuItems.IndexOf(menuItem));
                var text = code != null ? code.Value : null;
                // Picking the value that is already shown changes nothing.
                if (text != Text)
                {
                    Text = text;
                    CodeText = text;
                    SetToolTip(code);
                }
            }
        }

        private void SetToolTip(object text)
        {
            // The argument is cast to Code, so anything else throws. A null code asks the tool-tip
            // metadata for text with a null value.
            var code = (Code)text;
            var toolTipText = _Metadata.ToolTip.Text(code != null ? code.Value : null, code);
            _ToolTip.Set(toolTipText);
        }
        public virtual void ShowContextMenu()
        {
            var contextMenu = Descriptions.ContextMenu((OnMenuClick));
            // Shown just below the button, at its left edge.
            contextMenu.Show(this, new System.Drawing.Point(0, Height));
        }

        public virtual void Toggle()
        {
            var code = UseCodeDescriptionForDisplay ? NextDescription : NextCode;
            CodeText = code.Value;
            // Text is set after CodeText, so it still shows the chosen code when CodeText was
            // unchanged and its setter returned early.
            Text = UseCodeDescriptionForDisplay ? code.Description : code.Value;
            SetToolTip(code);
        }

        #endregion Public Methods
    }
}
