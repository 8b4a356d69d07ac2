/*
 * A radio button that takes its name, tag, colours, enabled state and tool tip from a
 * RadioButtonMetadata object. The constructor resolves the tool tip and wait cursor services from
 * the injector. SetMetadata stores the metadata, and OnGotFocus and OnTextChanged later read it to
 * push tool tip text. That text is built by the metadata's tool tip from the button's current Text
 * and the button itself.
 */
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.UI.Buttons
{
    public class MetadataRadioButton : BaseRadioButton
    {
        #region Fields

        protected readonly IToolTipChange _ToolTip;
        protected readonly IWaitCursor _WaitCursor;
        protected RadioButtonMetadata _Metadata;

        #endregion Fields

        #region Constructors

        public MetadataRadioButton() 
        {
            try
            {
                _ToolTip = Injector.Resolve<IToolTipChange>();
                _WaitCursor = Injector.Resolve<IWaitCursor>();
            }
            catch { }
        
            TextChanged += OnTextChanged;
        }

        #endregion Constructors

        #region Methods

        protected override void OnGotFocus(object sender, System.EventArgs e)
        {
            _WaitCursor.Default();

            // When metadata is present, the tool tip is replaced only if the button is enabled and
            // has a tool tip; otherwise it is left as it was. Only a button with no metadata
            // clears it.
            if (_Metadata != null)
            {
                if (Enabled && _Metadata.ToolTip != null)
                {
                    _ToolTip.Set(_Metadata.ToolTip.Text(Text, this));
                }
            }
            else
            {
                _ToolTip.Clear();
            }
        }

        protected virtual void OnTextChanged(object sender, System.EventArgs eventArgs)
        {
            if (Enabled && _Metadata != null && _Metadata.ToolTip != null)
            {
                _ToolTip.Set(_Metadata.ToolTip.Text(Text, this));
            }
        }

        public virtual void SetMetadata(RadioButtonMetadata metadata)
        {
            _Metadata = metadata;

            if (!string.IsNullOrEmpty(metadata.Tag))
            {
                Tag = metadata.Tag;
            }

            if (!string.IsNullOrEmpty(metadata.Name))
            {
                Name = metadata.Name;
            }

            // Back and fore colours are both taken from the metadata.
            BackColor = _Metadata.BackColor;
            ForeColor = _Metadata.ForeColor;
            Enabled = _Metadata.Enabled;

            // A disabled button replaces the metadata colours with the theme's disabled colours,
            // so Enabled must be assigned before this check.
            if (!Enabled)
            {
                BackColor = Theme.DisabledBackColor;
                ForeColor = Theme.DisabledForeColor;
            }
        }

        #endregion Methods
    }
}
