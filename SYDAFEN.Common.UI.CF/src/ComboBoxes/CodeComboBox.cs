/*
 * Fills a metadata-driven combo box with lookup codes and lets a single key press jump to a mapped
 * row. SetMetadata stores the display flag and resolves a LookupCodes object for the metadata
 * through the injected lookup cache. SetFromLookupCodes then binds either the Code objects or the
 * plain values, and copies the hot-key map. OnKeyPress consults that map, so SetMetadata must have
 * filled Codes before a mapped key arrives, because the key handler reads Codes.Count.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.Lookup;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Lookup;

namespace SYDAFEN.Common.UI.ComboBoxes {
  public class CodeComboBox : MetadataComboBox {
    #region Properties (5) 

    /// <summary>
    /// Codes come from LookupCodes, and in drop-down-list style a leading blank entry may be added;
    /// hot-key row indices are checked against this list's count.
    /// </summary>
    public List<Code> Codes { get; set; }

    /// <summary>
    /// The hot-key key-value pair collection.
    /// </summary>
    public virtual IDictionary<char, int> HotKeyMap { get; set; }

    /// <summary>
    /// The index of the row that would be "hit" using the hot key.
    /// </summary>
    protected int HotKeyRow { get; set; }

    public LookupCodes LookupCodes { get; set; }

    public bool UseCodeDescriptionForDisplay { get; set; }

    #endregion Properties 

    #region Methods (5) 

    // Protected Methods (3) 

    protected virtual bool HotKeyPressed(char keyChar) {
      bool hotKeyPressed = false;

      if (HotKeyMap != null && HotKeyMap.Count > 0) {
        int hotKeyRow;
        // Keys are upper-cased before the lookup, so 'a' and 'A' hit the same entry; HotKeyRow is
        // only meaningful when this returns true.
        hotKeyPressed = HotKeyMap.TryGetValue(char.ToUpper(keyChar), out hotKeyRow);

        HotKeyRow = hotKeyRow;
      }

      return hotKeyPressed;
    }

    protected override void OnKeyPress(object sender, KeyPressEventArgs e) {
      char keyChar = e.KeyChar;

      e.Handled = HotKeyPressed(keyChar) && HotKeyMap != null && HotKeyMap.Any();
      if (e.Handled) {
        // The row must fall within Codes, e.g. a map entry of 3 with four codes selects the fourth
        // row; an out-of-range entry leaves the selection unchanged while the key stays handled.
        if (HotKeyRow >= 0 && Codes.Count > 0 && HotKeyRow < Codes.Count) {
          if (HotKeyRow >= 0 && HotKeyRow < Codes.Count) {
            SelectedIndex = HotKeyRow;
          }
        }
      }

      // The base handler runs even when the key was consumed, so it sees e.Handled already set.
      base.OnKeyPress(sender, e);
    }

    // Private Methods (1) 

    private void SetFromLookupCodes() {
      Codes = LookupCodes.Codes;

      // Add empty hot-key if not already there, for a drop down list.
      if (DropDownStyle == ComboBoxStyle.DropDownList) {
        // A blank entry goes in at index 0 only when no code has a null or empty value, so the
        // list can show no selection; every later code moves down one row.
        if (!Codes.Any(c => c.Value.IsNullOrEmpty())) {
          Codes.Insert(0, new Code { Value = string.Empty, Description = string.Empty});
        }
      }

      // With descriptions on, items show Description and SelectedValue yields Value; otherwise the
      // raw values list is bound directly.
      if (UseCodeDescriptionForDisplay) {
        DisplayMember = "Description";
        ValueMember = "Value";
        DataSource = Codes;
      }
      else {
        DataSource = LookupCodes.Values;
      }

      HotKeyMap = LookupCodes.HotKeyMap;
    }

    // Public Methods (2)

    public override void SetMetadata(ControlMetadata metadata) {
      base.SetMetadata(metadata);

      UseCodeDescriptionForDisplay = metadata.UseCodeDescriptionForDisplay.IsTrue();
      // The lookup is keyed by the Metadata that base.SetMetadata has just stored, so the base
      // call must come first.
      LookupCodes = Injector.Resolve<IMetadataLookupCache>().Lookup(Metadata);
      SetFromLookupCodes();
    }

    #endregion Methods 
  }
}
