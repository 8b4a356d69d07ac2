/*
 * Hosts metadata-described edit controls and moves keyboard focus between numbered sections of
 * them. The constructor looks up metadata by the runtime type and calls the virtual Initialize,
 * which sets the caption and tooltip. Section numbers come from enabled, visible edit controls
 * that implement ISectionMember, sorted and deduplicated. F4 moves forward through them via
 * NextSectionNumber, wrapping to the lowest section, and Alt+F4 moves back, wrapping to the
 * highest. Focus also reports the view and instance ids to the active-view aggregator, and Esc
 * clears any open grid context menus.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.UI.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.UI.Grid.Core;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.Processor.View.Metadata.Core;

namespace SYDAFEN.Common.UI.Forms
{
    public class MetadataForm : BaseForm, Processor.View.Core.ISectionContainer, IView, SYDAFEN.Common.UI.View.IEditControlContainer
    {
        // Local variables.
        protected readonly IViewMetadataProvider _ViewMetadataProvider;
        protected IViewMetadata _Metadata;
        protected readonly IActiveView _ActiveView;

        // Public constructor(s);
        public MetadataForm()
        {            
        }

        // Private properties; 
        private int? SectionMin { get { return SectionNumbers.FirstOrDefault(); } }
        /// <summary>
        /// LastOrDefault over the sorted numbers gives the highest section; with no section members
        /// both this and SectionMin yield 0.
        /// </summary>
        private int SectionMax { get { return SectionNumbers.LastOrDefault(); } }

        // Protected constructor(s).
        protected MetadataForm(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, ILookupCache lookupCache, IActiveView activeView, IViewMetadataProvider viewMetadataProvider)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache)
        {
            _ActiveView = activeView;
            _ViewMetadataProvider = viewMetadataProvider;
            // GetType returns the most derived type, so each subclass receives its own metadata
            // entry.
            _Metadata = viewMetadataProvider[GetType()];
            // Virtual call from the constructor: overrides run before the derived constructor
            // body, so their own fields are not yet assigned.
            Initialize();
        }

        // Public properties.
        public virtual string View { get; protected set; }
        public int? CurrentSection { get; set; }
        public bool AllowF4 { get; set; }
        public int CurrentSequence { get; protected set; }
        public IEnumerable<Control> EnabledEditControls { get { return EditControls.Where(ctrl => ctrl.Enabled && ctrl.Visible); } }
        /// <summary>
        /// Only members with a section number take part in section navigation; unnumbered controls
        /// are skipped.
        /// </summary>
        private IEnumerable<Processor.View.Core.ISectionMember> SectionMembers { get { return EnabledEditControls.OfType<Processor.View.Core.ISectionMember>().Where(sm => sm.Section.HasValue); } }
        private IEnumerable<int> SectionNumbers { get { return SectionMembers.Select(sm => sm.Section.Value).Distinct().OrderBy(sm => sm); } }

        public bool AdvanceToNextSection(bool fromParent, object cell)
        {
            return AdvanceToNextSection(fromParent, cell, null);
        }

        public bool AdvanceToNextSection(bool fromParent, object cell, int? fromSection)
        {
            var nextMembers = SectionMembers.Where(sm => ((Control)sm).Visible).ToList();
            if (nextMembers.Any())
            {
                // A null fromSection makes NextSectionNumber start from CurrentSection.
                var nextSectionNumber = NextSectionNumber(fromSection);
                // The chosen editor is the first enabled, visible member of the target section, in
                // edit-control order.
                Control nextEditor = nextSectionNumber != null
                    ? (Control)nextMembers.FirstOrDefault(sm => sm.Section == nextSectionNumber && ((Control)sm).Enabled && ((Control)sm).Visible)
                    : (Control)nextMembers.FirstOrDefault(sm => ((Control)sm).Enabled && ((Control)sm).Visible);
                if (nextEditor == null)
                {
                    // If the target section has no usable editor, CurrentSection is moved to it
                    // and the search restarts from there.
                    if (nextSectionNumber != null)
                    {
                        CurrentSection = nextSectionNumber.Value;
                        AdvanceToNextSection(fromParent, cell);
                    }
                    else nextEditor = EditControls.First();
                }
                if (nextEditor != null) nextEditor.Focus();
            }
            // Returns true whether or not focus moved.
            return true;
        }

        public bool ReverseToPriorSection(bool fromParent)
        {
            var reversed = false;
            if (fromParent)
            {
                // A focused control that is itself a section container is first given the chance
                // to step back within its own sections.
                var ctrl = EnabledEditControls.FirstOrDefault(control => control.Focused);
                var ctrlAsSectionParent = ctrl as Processor.View.Core.ISectionContainer;
                if (ctrlAsSectionParent != null) reversed = ctrlAsSectionParent.ReverseToPriorSection(true);
            }
            if (!reversed && SectionMembers.Any())
            {
                // Without a current section nothing is reversed and the method returns false.
                if (CurrentSection != null)
                {
                    var priorMembers = SectionMembers.Where(sm => ((Control)sm).Visible).ToList();
                    // This picks the last member, in control order, whose section is below the
                    // current one; if none exists it wraps to SectionMax, so from the lowest
                    // section focus goes to the highest.
                    var priorSection = priorMembers.LastOrDefault(sm => sm.Section < CurrentSection);
                    var priorSectionNumber = priorSection != null ? priorSection.Section : SectionMax;
                    Control priorSectionEditor = (Control)priorMembers.First(sm => sm.Section == priorSectionNumber && ((Control)sm).Enabled && ((Control)sm).Visible);
                    if (priorSectionEditor == null)
                    {
                        if (priorSectionNumber != null)
                        {
                            CurrentSection = priorSectionNumber.Value;
                            ReverseToPriorSection(fromParent);
                        }
                        else priorSectionEditor = EditControls.First();
                    }
                    if (priorSectionEditor != null) priorSectionEditor.Focus();
                    // Any reversal at form level reports true so callers treat the key as
                    // consumed.
                    reversed = true;
                }
            }
            return reversed;
        }

        // Protected methods
        protected void GetFormEditControls()
        {
            GetEditControlsFromContainer(this);
        }
        
        // Virtual functions
        protected override bool OnEnterKey()
        {
            var handled = false;
            var ctrls = EditControls;
            // Enter is forwarded to a focused metadata text box, or else to a focused grid; any
            // other control leaves it unhandled.
            var editControl = ctrls.SingleOrDefault(control => control.Focused);
            var focusedTextbox = editControl as Textboxes.MetadataTextBox;
            if (focusedTextbox != null)
            {
                handled = focusedTextbox.OnEnterKey();
            }
            else
            {
                var focusedDataGridView = editControl as IDataGridView;
                if (focusedDataGridView != null) handled = focusedDataGridView.OnEnterKey();
            }
            return handled;
        }

        protected override bool OnAltF4()
        {
            ReverseToPriorSection(true);
            return true;
        }
        
        protected override bool OnF4()
        {
            // When AllowF4 is false, one F4 press only re-enables F4 without advancing; OnLoad
            // sets it true.
            if (AllowF4) AdvanceToNextSection(false, null);
            else AllowF4 = true;
            return true;
        }

        public new virtual IEnumerable<System.Guid> InstanceIds
        {
            // Returns an empty list by default; `new` hides the base member, so callers using a
            // base type reference do not see this value.
            get { return new List<System.Guid>(); }
        }
        protected override void OnGotFocus(object sender, System.EventArgs args)
        {
            base.OnGotFocus(sender, args);
            // Each focus gain tells the active-view aggregator which view, instances and form are
            // active.
            _ActiveView.Active(View, InstanceIds, this);
            // The tooltip text is built from the metadata tooltip using the sender's text, so
            // sender is expected to be a Control.
            if (_Metadata != null && ((IControlMetadata)_Metadata).ToolTip != null) _ToolTip.Set(((IControlMetadata)_Metadata).ToolTip.Text(((Control)sender).Text, sender));
        }

        // Virtual protected methods.
        protected virtual void Initialize()
        {
            SetMetadata();
        }

        protected override void OnLoad(object sender, System.EventArgs e)
        {
            AllowF4 = true;
            base.OnLoad(sender, e);
        }

        protected override void OnPaint(object sender, PaintEventArgs e)
        {
            // Only direct child controls that own a tool get their border drawn, and this is done
            // before the base paint.
            Controls.OfType<Tools.IToolOwner>().Where(ito => ito.HasTool).Cast<Control>().ForEach(ctrl => ctrl.PaintToolBorder(e.Graphics));
            base.OnPaint(sender, e);
        }

        protected virtual void OnVisibleChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void SetMetadata()
        {
            if (_Metadata != null)
            {
                Text = ((ControlMetadata)_Metadata).Label;
                // The form caption becomes the tooltip text too.
                _ToolTip.Set(Text);
            }
        }

        public override void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (!e.Handled)
            {
                int keyEvent = e.KeyValue;

                switch (keyEvent)
                {
                    case (int)Keys.Escape:
                        // Esc closes every grid whose context menu is open: each one is refreshed
                        // and its flag is cleared.
                        var dataGridViews = EditControls.OfType<IDataGridView>().Where(dgv => dgv.ContextMenuShowing);
                        dataGridViews.ForEach(dgv =>
                            {
                                dgv.Refresh();
                                dgv.ContextMenuShowing = false;
                            });
                        break;
                }
                // The switch never sets Handled, so any key that arrives unhandled also reaches
                // the base handler.
                if (!e.Handled) base.OnKeyUp(sender, e);
            }

        }

        public IMetadataGridView FocusedMetadataGridView { get; set; }

        private int? NextSectionNumber(int? fromSection)
        {
            int? nextSectionNumber = default(int?);
            if (SectionMin != null)
            {
                // Example with sections 10, 20, 30: from 20 the next is 30; from 30 it wraps to
                // 10; from null it gives 10.
                var curSection = fromSection ?? CurrentSection;
                if (curSection != null && curSection < SectionMax)
                {
                    // SkipWhile drops sections up to and including the current one, leaving the
                    // higher ones in ascending order.
                    var greatestSections = SectionNumbers.SkipWhile(s => s <= curSection.Value).ToList();
                    if (greatestSections.Any()) nextSectionNumber = greatestSections.First();
                }
                else if (SectionMin != SectionMax) nextSectionNumber = SectionMin;
                // With a single section, say 5, the wrap branch is skipped and this fallback
                // returns 5.
                if (nextSectionNumber == null) nextSectionNumber = SectionMin;
            }
            return nextSectionNumber;
        }

    }
}
