/*
 * Provides a base form whose look and keyboard navigation come from view metadata looked up by the
 * concrete form type. The constructor stores the active-view tracker and the metadata, then runs
 * Initialize, which sets the caption and tooltip. Enabled, visible edit controls that belong to a
 * numbered section make up the section list. F4 and Alt+F4 use that list to move focus forward or
 * back one section, wrapping at the ends. Focus, load, paint and visibility overrides report the
 * form as the active view, re-arm F4, draw tool borders and reset the cursor and tooltip.
 */
using SYDAFEN.Common.Domain;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Grid.Core;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.Tools;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace SYDAFEN.Common.UI.Forms
{
    public class MetadataForm : BaseForm, ISectionContainer, IView, IEditControlContainer
    {
        #region Fields

        protected readonly IViewMetadataProvider _ViewMetadataProvider;
        protected IViewMetadata _Metadata;

        protected readonly IActiveView _ActiveView;
        #endregion

        #region Constructors

        /// <summary>
        /// Sets none of the fields and does not call Initialize, so _Metadata stays null and
        /// SetMetadata is never run for forms built this way.
        /// </summary>
        public MetadataForm()
        {
            
        }

        protected MetadataForm(IDomainProcessor domainProcessor,
                               IDataGlobal dataGlobal,
                               IGlobal global,
                               IWaitCursor waitCursor,
                               IToolTipChange toolTip,
                               ILookupCache lookupCache,
                               IActiveView activeView,
                               IViewMetadataProvider viewMetadataProvider):base(domainProcessor, 
                                                           dataGlobal, 
                                                           global,
                                                           waitCursor,
                                                           toolTip,
                                                           lookupCache)
        {
            
            
            _ActiveView = activeView;
            _ViewMetadataProvider = viewMetadataProvider;
            // GetType() returns the runtime subclass, so each derived form gets its own metadata
            // entry rather than one for MetadataForm.
            _Metadata = viewMetadataProvider[GetType()];


            
            
            // Must come after the field assignments, because the default Initialize calls
            // SetMetadata, which reads _Metadata.
            Initialize();
        }
        #endregion

        #region IView Members
        [ReadOnly(true)]
        [Browsable(false)]
        public virtual string View { get; protected set; }
        [ReadOnly(true)]
        [Browsable(false)]
        public int? CurrentSection { get; set; }
        [ReadOnly(true)]
        [Browsable(false)]
        public bool AllowF4 { get; set; }
        [ReadOnly(true)]
        [Browsable(false)]
        public int CurrentSequence { get; protected set; }
        [ReadOnly(true)]
        [Browsable(false)]
        public IMetadataGridView FocusedMetadataGridView { get; set; }
        #endregion
        #region IEditControlContainer Members
        [ReadOnly(true)]
        [Browsable(false)]
        public IEnumerable<Control> EnabledEditControls
        {
            // Later section logic builds only on this filter, so disabled or hidden edit controls
            // are never navigation targets.
            get { return EditControls.Where(ctrl => ctrl.Enabled && ctrl.Visible); }
        }

        IEnumerable<ISectionMember> SectionMembers
        {
            // Controls whose Section is null are left out, so they take no part in F4 or Alt+F4
            // navigation.
            get { return EnabledEditControls.OfType<ISectionMember>().Where( sm => sm.Section.HasValue); }
        }

        IEnumerable<int> SectionNumbers
        {
            get
            {
                // Sorted ascending with duplicates removed; members in sections 3, 1, 3 and 2 give
                // 1, 2, 3.
                return
                    SectionMembers.Select(sm => sm.Section.Value).Distinct().OrderBy(sm => sm);
            }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        int? SectionMin
        {
            get
            {
                // FirstOrDefault on a sequence of int gives 0, not null, when there are no
                // sections, so this value is never null in practice.
                return SectionNumbers.FirstOrDefault();
            }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        int SectionMax
        {
            get
            {
                return SectionNumbers.LastOrDefault();
            }
        }
        protected void GetFormEditControls()
        {
            // Uses the form itself as the root container passed to GetEditControlsFromContainer.
            GetEditControlsFromContainer(this);
        }

        public bool AdvanceToNextSection(bool fromParent, object cell)
        {
            return AdvanceToNextSection(fromParent, cell, null);
        }

        public bool AdvanceToNextSection(bool fromParent, object cell, int? fromSection)
        {
            var list = SectionMembers.Where(sm => ((Control)sm).Visible).ToList();

            if (list.Any())
            {
                // Example with sections 1, 2 and 5 and no fromSection: CurrentSection 2 gives 5,
                // and CurrentSection 5 wraps to 1.
                int? nextSectionNumber = NextSectionNumber(fromSection);

                // With no next section number, focus falls back to the first enabled, visible
                // section member in control order.
                Control c = nextSectionNumber != null
                    ? (Control)list.FirstOrDefault(sm => sm.Section == nextSectionNumber && ((Control)sm).Enabled && ((Control)sm).Visible)
                    : (Control)list.FirstOrDefault(sm => ((Control)sm).Enabled && ((Control)sm).Visible);
                if (c == null)
                {
                    if (nextSectionNumber != null)
                    {
                        CurrentSection = nextSectionNumber.Value;
                        // section could be hidden, recurse till the one list not empty
                        AdvanceToNextSection(fromParent, cell, null);
                    }
                    else
                    {
                        // end of the line, go to the first control
                        c = EditControls.First();
                    }
                }
                if (c != null)
                {
                    c.Focus();
                }
            }
            // Always reports the key as handled, whether or not focus moved.
            return true;

        }

        public bool ReverseToPriorSection(bool fromParent)
        {
            bool ret = false;
            // If a nested section container holds focus, it is asked to step back first; this form
            // only moves when the nested one does not.
            if (fromParent)
            {
                ISectionContainer ownerContainer =
                    this.EnabledEditControls.FirstOrDefault(ctrl => ctrl.Focused) as ISectionContainer;

                if (ownerContainer != null)
                {
                    ret = ownerContainer.ReverseToPriorSection(true);
                }
            }
            // With CurrentSection null nothing moves and false is returned.
            if (!ret && SectionMembers.Any())
            {
                if (CurrentSection != null)
                {
                    var list = SectionMembers.Where(sm => ((Control)sm).Visible).ToList();
                    // Takes the last match in control order, not the highest section number; with
                    // controls in sections 1, 2, 3 and CurrentSection 3 this picks section 2.
                    ISectionMember priorSection =
                        list.LastOrDefault(sm => sm.Section < CurrentSection);
                    // When no member lies before the current section, navigation wraps to the
                    // highest section, so going back from section 1 with sections 1 to 3 lands on
                    // 3.
                    int? priorSectionNumber = priorSection != null ? priorSection.Section : SectionMax;
                    Control c = (Control)list.First(
                        sm => sm.Section == priorSectionNumber && ((Control)sm).Enabled && ((Control)sm).Visible);
                    if (c == null)
                    {
                        if (priorSectionNumber != null)
                        {
                            CurrentSection = priorSectionNumber.Value;
                            // section could be hidden, recurse till the one list not empty
                            ReverseToPriorSection(fromParent);
                        }
                        else
                        {
                            // end of the line, go to the first control
                            c = EditControls.First();
                        }
                    }

                    if (c != null)
                    {
                        c.Focus();
                    }

                    ret = true;
                }
                
            }
            return ret;
        }

        [ReadOnly(true)]
        [Browsable(false)]
        private int? NextSectionNumber(int? fromSection)
        {
            int? nextSectionNumber = null;
            if (SectionMin.HasValue)
            {
                // An explicit fromSection takes precedence over CurrentSection.
                int? curSection = fromSection != null ? fromSection : CurrentSection;
                if (curSection != null)
                {
                    if (curSection < SectionMax)
                    {
                        // SkipWhile works here because SectionNumbers is sorted, so the first
                        // number left is the smallest one above the current section.
                        var list = SectionNumbers.SkipWhile(s => (s <= curSection.Value)).ToList();
                        if (list.Any())
                        {
                            nextSectionNumber = list.First();
                        }
                    }
                    else
                        if (SectionMin != SectionMax)
                            nextSectionNumber = SectionMin;
                }

                if (nextSectionNumber == null)
                {
                    // Also covers a null current section, so navigation starts at the lowest
                    // section.
                    nextSectionNumber = SectionMin;
                }
            }

            return nextSectionNumber;
        }
        #endregion


        protected override bool OnEnterKey()
        {
            bool returnValue = false;
            // Only a focused MetadataTextBox gets the key; otherwise false is returned and the key
            // is not handled here.
            MetadataTextBox tb = (from ctrl in this.EditControls
                                  where ctrl.Focused == true
                                  select ctrl).SingleOrDefault() as MetadataTextBox;
            if (tb != null)
            {
                returnValue = tb.OnEnterKey();
            }

            return returnValue;
        }

        protected override bool OnAltF4()
        {
            // Passes true so a focused nested section container steps back before the form does;
            // the key counts as handled whatever the outcome.
            ReverseToPriorSection(true);
            return true;

        }

        protected override bool OnF4()
        {
            if (AllowF4)
            {
                // Passes no fromSection, so the next section is worked out from CurrentSection.
                AdvanceToNextSection(false, null);
            }
            else
            {
                // When AllowF4 has been cleared, one press only turns it back on, and the next
                // press advances.
                AllowF4 = true;
            }

            return true;
        }

        #region Event Handlers

        #region Protected Methods

        protected override void OnGotFocus(Object sender, EventArgs args)
        {
            base.OnGotFocus(sender, args);
            // Reports this form, its view name and its instance ids to the active-view tracker
            // every time it gets focus.
            _ActiveView.Active(View, InstanceIds, this);
            if (_Metadata != null && _Metadata.ToolTip != null)
            {
                // The tooltip text is built from the focused control's Text, and the control
                // itself is passed along with it.
                _ToolTip.Set(_Metadata.ToolTip.Text(((Control)sender).Text, sender));
            }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        public  virtual IEnumerable<Guid> InstanceIds
        {
            // Returns a new, empty list on each read; forms that track instances override this.
            get { return new List<Guid>(); }
        }

        protected virtual void Initialize()
        {
           
            SetMetadata();
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            // Set before base.OnLoad, so F4 works from the first press.
            AllowF4 = true;
            base.OnLoad(sender, e);
            VisibleChanged += OnVisibleChanged;
        }

        protected override void OnPaint(Object sender, PaintEventArgs e)
        {
            // Only direct child controls are checked, and only those whose HasTool is true get a
            // tool border, drawn before the base paint.
            this.Controls.OfType<IToolOwner>()
                .Where(ito => ito.HasTool)
                .Cast<Control>().ForEach(ctrl => ctrl.PaintToolBorder(e.Graphics));

            base.OnPaint(sender, e);
        }

        protected virtual void OnVisibleChanged(object sender, EventArgs e)
        {
            // Runs only when the form becomes visible; hiding it leaves the cursor and tooltip as
            // they are.
            if (Visible)
            {
                _WaitCursor.Default();
                _ToolTip.Clear();
            }
        }

        protected virtual void SetMetadata()
        {
            if (_Metadata != null)
            {
                // The cast requires the provider's metadata for this form to be a ControlMetadata;
                // its Label becomes the caption and the tooltip.
                Text = ((ControlMetadata)_Metadata).Label;
                _ToolTip.Set(Text);
            }
        }

        #endregion Protected Methods

        #endregion Event Handlers

    }
}
