using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.Lookup;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.UI.ComboBoxes
{
    /// <summary>
    /// a custom MetadataComboBox: you can bind to the contents based on the related metadata plus any
    /// HotKeys used to jump right to the selection in the dropdown
    /// </summary>
    public class CodeComboBox : MetadataComboBox
    {
        public List<Code> Codes { get; set; }
        public virtual IDictionary<char, int> HotKeyMap { get; set; }
        protected int HotKeyRow { get; set; }
        public LookupCodes LookupCodes { get; set; }
        /// <summary>
        /// By default, if you use the LookupCodes result, the value property is bound for
        /// display; however, some comboboxes are better off using the description.  To facilitate
        /// this, this flag has been added; defaults false to keep pre-existing behavior.  The
        /// pre-existing behavior is to set the display member as "Value" and the value member as
        /// nothing.  The new behavior is to use "Description" for Dispaly Member and "Value" for value member.
        /// </summary>
        public bool UseCodeDescriptionForDisplay { get; set; }

        /// <summary>
        /// whether the key is a HotKey (i.e. in our PopulationSet)
        /// </summary>
        /// <param name="keyChar">the key char to check</param>
        /// <returns>whether the keyChar is a hot key</returns>
        protected virtual bool HotKeyPressed(char keyChar)
        {
            bool isHotKey = false;
            if (HotKeyMap != null && HotKeyMap.Count > 0)
            {
                // Hot keys are looked up upper-cased, so 'a' and 'A' act alike; on a miss
                // HotKeyRow is set to 0.
                isHotKey = HotKeyMap.TryGetValue(char.ToUpper(keyChar), out int value);
                HotKeyRow = value;
            }
            return isHotKey;
        }

        protected override void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            char key = e.KeyChar;
            // A handled key stops the default type-ahead search from also moving the selection.
            e.Handled = HotKeyPressed(key) && HotKeyMap != null && HotKeyMap.Any();
            // The row must fall inside Codes, and Codes being null here throws.
            if (e.Handled && HotKeyRow >= 0 && Codes.Count > 0 && HotKeyRow < Codes.Count)
            {
                if (HotKeyRow >= 0 && HotKeyRow < Codes.Count)
                {
                    this.SelectedIndex = HotKeyRow;
                }
            }
            base.OnKeyPress(sender, e);
        }

        /// <summary>
        /// this handles the population of the LookupCodes from the lookup cache, which has grown to include
        /// the detailed code descriptors in the Codes property.
        /// 
        /// It also handles the new UserCodeDescriptionForDisplay, allowing codescreens to switch their display
        /// to the description.  For tree damages, this allows for better usage. 
        /// </summary>
        private void SetFromLookupCodes()
        {
            // Codes is the cache's list object, so inserting the blank row below also changes it
            // for others sharing that lookup.
            Codes = this.LookupCodes.Codes;
            if (this.DropDownStyle == ComboBoxStyle.DropDownList)
            {
                // A drop-down list cannot be left blank by typing, so a blank code is added once
                // when none exists.
                if (!Codes.Any(c => c.Value.IsNullOrEmpty()))
                {
                    Codes.Insert(0, new Code
                    {
                        Value = string.Empty,
                        Description = string.Empty
                    });
                }
            }
            if (UseCodeDescriptionForDisplay)
            {
                DisplayMember = "Description";
                ValueMember = "Value";
                this.DataSource = Codes;
            }
            else
            {
                // Binding Values leaves DisplayMember and ValueMember unset, so the items
                // themselves are shown; the blank inserted in Codes appears here only if Values is
                // built from Codes.
                this.DataSource = LookupCodes.Values;
            }
            HotKeyMap = this.LookupCodes.HotKeyMap;
        }

        public override void SetMetadata(ControlMetadata metadata)
        {
            // base.SetMetadata must run first because the lookup below reads Metadata rather than
            // the argument.
            base.SetMetadata(metadata);
            UseCodeDescriptionForDisplay = metadata.UseCodeDescriptionForDisplay.IsTrue();
            LookupCodes = Injector.Resolve<IMetadataLookupCache>().Lookup(Metadata);
            SetFromLookupCodes();
        }
    }
}
