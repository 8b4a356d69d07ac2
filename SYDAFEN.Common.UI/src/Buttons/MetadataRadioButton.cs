/*
 * A radio button takes its name, tag, colours, enabled state and tooltip text from a
 * RadioButtonMetadata object. The tooltip and wait-cursor services are resolved once, in the
 * constructor. SetMetadata stores the metadata and applies it. Focus and text changes then push
 * that metadata's tooltip text, but only while the button is enabled.
 */
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Utility.DependencyInjection;
using System;

namespace SYDAFEN.Common.UI.Buttons
{
    public class MetadataRadioButton : BaseRadioButton
    {
        protected readonly IToolTipChange _ToolTip;
        protected readonly IWaitCursor _WaitCursor;
        protected RadioButtonMetadata _Metadata;

        /// <summary>
        /// Resolution failures are ignored, so both services may be null and OnGotFocus would then
        /// throw.
        /// </summary>
        public MetadataRadioButton()
        {
            try
            {
                _ToolTip = Injector.Resolve<IToolTipChange>();
                _WaitCursor = Injector.Resolve<IWaitCursor>();
            }
            catch { }

            // Subscribed at construction, so text changes refresh the tooltip; before SetMetadata
            // the handler does nothing.
            TextChanged += OnTextChanged;
        }


        protected override void OnGotFocus(object sender, EventArgs e)
        {
            _WaitCursor.Default();

            if (_Metadata != null)
            {
                // A disabled button that has metadata leaves the current tooltip as it is, neither
                // set nor cleared.
                if (Enabled && _Metadata.ToolTip != null)
                    _ToolTip.Set(_Metadata.ToolTip.Text(Text, this));
            }
            else
                _ToolTip.Clear();
        }

        protected virtual void OnTextChanged(object sender, EventArgs eventArgs)
        {
            if (Enabled && _Metadata != null && _Metadata.ToolTip != null)
                _ToolTip.Set(_Metadata.ToolTip.Text(Text, this));
        }

        public virtual void SetMetadata(RadioButtonMetadata metadata)
        {
            _Metadata = metadata;

            // An empty Tag or Name in the metadata keeps the control's existing value.
            if (!string.IsNullOrEmpty(metadata.Tag))
                Tag = metadata.Tag;

            if (!string.IsNullOrEmpty(metadata.Name))
                Name = metadata.Name;

            // Back and fore colours are both taken from the metadata.
            BackColor = _Metadata.BackColor;
            ForeColor = _Metadata.ForeColor;
            Enabled = _Metadata.Enabled;

            // Disabled buttons replace the metadata colours with the theme's disabled colours.
            if (!Enabled)
            {
                BackColor = Theme.DisabledBackColor;
                ForeColor = Theme.DisabledForeColor;
            }
        }
    }
}
