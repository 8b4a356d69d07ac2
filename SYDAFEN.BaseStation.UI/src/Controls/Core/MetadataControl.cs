/*
 * Base control driven by view metadata, which is looked up by the control's runtime type when it
 * is constructed and supplies the label and tooltip. Enabled edit controls that implement
 * ISectionMember with a non-null Section are grouped into numbered sections. F4 moves focus
 * forward to the next section and wraps round to the first, while Alt+F4 moves back. Painting
 * draws tool borders around child controls that have tools, and a change in visibility clears the
 * tooltip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.UI;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.UI.Core;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Forms.Command;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Grid.Core;
using SYDAFEN.Common.UI.Tools;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using System.Drawing;
using SYDAFEN.Common.Processor;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;

namespace SYDAFEN.BaseStation.UI.Controls.Core
{
    public class MetadataControl : BaseControl, ISectionContainer, IView, IEditControlContainer
    {
        protected readonly IViewMetadata _Metadata;
        protected readonly IViewMetadataProvider _ViewMetadataProvider;

        protected MetadataControl()
        {}

        protected MetadataControl(
          IDomainProcessor domainProcessor,
          IDataGlobal dataGlobal,
          IGlobal global,
          IWaitCursor waitCursor,
          IToolTipChange toolTip,
          ILookupCache lookupCache,
          IViewMetadataProvider viewMetadataProvider)
          : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache)
        {
            _ViewMetadataProvider = viewMetadataProvider;
            // Keyed by GetType(), so each derived control gets its own metadata.
            _Metadata = viewMetadataProvider[GetType()];
            // SetMetadata is virtual and runs here, before the constructor bodies of derived
            // classes.
            SetMetadata();
        }

        private int SectionMax
        {
            // Returns 0 when there are no sections.
            get { return SectionNumbers.LastOrDefault(); }
        }

        private IEnumerable<ISectionMember> SectionMembers
        {
            // Only enabled edit controls whose Section is not null take part in section
            // navigation.
            get
            {
                return EnabledEditControls.OfType<ISectionMember>()
                    .Where(sm =>
                        sm.Section != null);
            }
        }

        private int? SectionMin
        {
            // FirstOrDefault over int returns 0, not null, when there are no sections.
            get { return SectionNumbers.FirstOrDefault(); }
        }

        private IEnumerable<int> SectionNumbers
        {
            // Distinct section numbers in ascending order.
            get { return SectionMembers.Select(sm => sm.Section.Value).Distinct().OrderBy(sm => sm); }
        }

        /// <summary>
        /// Set by ReverseToPriorSection; AdvanceToNextSection reads it but does not update it.
        /// </summary>
        public int? CurrentSection { get; set; }

        /// <summary>
        /// As on MetadataForm: set while F4 moves between sections.
        /// </summary>
        public bool AllowF4 { get; set; }

        public int CurrentSequence { get; set; }

        public bool AdvanceToNextSection(bool fromParent, object cell)
        {
            return AdvanceToNextSection(fromParent, cell, null);
        }

        public bool AdvanceToNextSection(bool fromParent, object cell, int? fromSection)
        {
            if (SectionMembers.Any())
            {
                int? nextSectionNumber = NextSectionNumber(fromSection);
                // When the chosen section has no member, the first section member is used, and
                // then the first edit control.
                Control control = nextSectionNumber != null
                    ? (Control)SectionMembers.FirstOrDefault(sm => sm.Section == nextSectionNumber)
                    : (Control)SectionMembers.FirstOrDefault();

                Control focus = control ?? EditControls.First();
                // Focus is deferred with BeginInvoke until the current message has been handled.
                BeginInvoke(new Action(() => focus.Focus()));
            }
            // Always reports the key as handled, even when there are no sections.
            return true;
        }

        /// <summary>
        /// With sections {1,3,5}: from 3, skipping numbers up to 3 leaves [5], so the result is 5;
        /// from 5, which is the maximum, or from null, it wraps to 1; with the single section {2},
        /// the else branch is skipped and the final fallback gives 2.
        /// </summary>
        private int? NextSectionNumber(int? fromSection)
        {
            int? nextSec = null;

            if (SectionMin != null)
            {
                int? curSection = fromSection ?? CurrentSection;

                if (curSection != null &&
                    curSection < SectionMax)
                {
                    List<int> list = SectionNumbers.SkipWhile(s => s <= curSection.Value).ToList();

                    if (list.Any())
                    {
                        nextSec = list.First();
                    }
                }
                else if (SectionMin != SectionMax)
                {
                    nextSec = SectionMin;
                }
                if (nextSec == null)
                {
                    nextSec = SectionMin;
                }
            }
            return nextSec;
        }

        protected override bool OnAltF4()
        {
            ReverseToPriorSection(false);
            return true;
        }
        protected override bool OnEsc()
        {
            ViewManager.ShowHomeView();
            return true;
        }
        protected override bool OnF4()
        {
            AdvanceToNextSection(false, null, null);
            return true;
        }

        /// <summary>
        /// Tooltip text is built by the metadata's tooltip from the control's Text and the sender.
        /// </summary>
        protected override void OnGotFocus(object sender, EventArgs args)
        {
            base.OnGotFocus(sender, args);
            if (_Metadata != null &&
                _Metadata.ToolTip != null)
            {
                _ToolTip.Set(_Metadata.ToolTip.Text(Text, sender));
            }
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);
            // Subscribed at load, so it fires only for visibility changes after loading.
            VisibleChanged += OnVisibleChanged;
        }

        protected override void OnPaint(object sender, PaintEventArgs e)
        {
            // Tool borders are drawn before the base paint runs.
            Controls.OfType<IToolOwner>()
                .Where(ito => ito.HasTool)
                .Cast<Control>()
                .ForEach(ctrl => ctrl.PaintToolBorder(e.Graphics));
            base.OnPaint(sender, e);
        }
        protected virtual void OnVisibleChanged(object sender, EventArgs e)
        {
            _ToolTip.Clear();
        }

        public bool ReverseToPriorSection(bool fromParent)
        {
            if (SectionMembers.Any())
            {
                if (CurrentSection != null)
                {
                    // Takes the last visible member in control order whose section is lower; when
                    // there is none it wraps to the highest section, so with {1,3,5} going back
                    // from 1 gives 5.
                    ISectionMember member = SectionMembers.LastOrDefault(sm => sm.Section < CurrentSection && ((Control)sm).Visible);
                    CurrentSection = member != null ? member.Section : SectionMax;
                    ((Control)SectionMembers.First(sm => sm.Section == CurrentSection)).Focus();
                }
            }
            return true;
        }

        protected virtual void SetMetadata()
        {
            if (_Metadata != null)
            {
                // The metadata must be a ControlMetadata, or the cast throws; its label becomes
                // both Text and the tooltip.
                Text = ((ControlMetadata)_Metadata).Label;
                _ToolTip.Set(Text);
            }
        }
    }
}
