/*
 * A label driven by ControlMetadata and WinForms data binding. SetMetadata must run first: it sets
 * the caption and stores the metadata that OnPaint, ShowFormattedString and the
 * Metadata.Property-based Bind overloads read. It also hooks TextChanged, so each later text
 * change is reformatted by the metadata's numeric type and format. Every Bind overload ends in one
 * of two that call ControlExtension.Bind, keep the binding in _Binding with its events wired to
 * virtual hooks, and set IsBound; UnBind clears the bindings and resets IsBound.
 */
namespace SYDAFEN.Common.UI.Labels
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Core;
    using Domain.Metadata.Core;
    using Extensions;
    using Utility.Extensions;
    using Utility.Numerics;
    using Processor.View.Core;
    using Processor.View.Metadata.Core;
    using Lib;

    public class MetadataLabel : BaseLabel, IBind
    {
        private const string _DEFAULT_CONTROL_PROPERTY = "Text";

        /// <summary>
        /// Style bits ORed into the window style by SetMetadata for metadata that has a tool.
        /// </summary>
        private const int _SS_OWNERDRAW = 13; // found in Win32 Resource Edit

        /// <summary>
        /// Null value used by the overloads that take none, so a null data value shows as empty
        /// text.
        /// </summary>
        private static readonly object _DefaultBindingNullValue = string.Empty;

        #region Fields

        /// <summary>
        /// Binding from the most recent Bind call; each call replaces it.
        /// </summary>
        protected Binding _Binding;

        #endregion Fields

        #region IBindableControl Implementations

        public bool IsBound { get; private set; }
        public ControlMetadata Metadata { get; private set; }

        public void UnBind()
        {
            this.ClearBindings();
            IsBound = false;
        }

        #endregion IBindableControl Implementations

        /// <summary>
        /// Routes the binding's complete, format and parse events to the virtual hooks below, which
        /// do nothing here so subclasses can override them.
        /// </summary>
        private void AttachHandlers( Binding binding )
        {
            _Binding = binding;
            binding.BindingComplete += OnBindingComplete;
            binding.Format += OnBindingFormat;
            binding.Parse += OnBindingParse;
        }
        
        #region Event Handlers

        protected virtual void OnBindingComplete( object sender, BindingCompleteEventArgs e )
        {
        }

        protected virtual void OnBindingFormat( object sender, ConvertEventArgs e )
        {
        }

        protected virtual void OnBindingParse( object sender, ConvertEventArgs e )
        {
        }

        #endregion Event Handlers

        #region Overrides

        protected override void OnPaint( PaintEventArgs e )
        {
            base.OnPaint( e );

            // draw a bar on the bottom line for special control
            if( Metadata != null &&
                Metadata.HasTool )
            {
                // A one-pixel line on the last row, y = Height - 1, across the full width marks
                // metadata that has a tool.
                using( Pen pen = new Pen( Theme.ToolOwnerBackColor ) )
                {
                    e.Graphics.DrawLine( pen, 0, Height - 1, Width, Height - 1 );
                }
            }
        }
        private void OnTextChanged( object sender, EventArgs e )
        {
            ShowFormattedString();
        }
        #endregion Overrides

        #region Methods

        public void SetMetadata( ControlMetadata metadata )
        {
            // Text is set before Metadata is assigned and before TextChanged is hooked, so this
            // caption is not passed through ShowFormattedString.
            Text = metadata.Label;
            Metadata = metadata;
            TextChanged += OnTextChanged;

            if( Metadata.HasTool )
            {
                // Reading Handle creates the window if needed, so the style applies at once.
                Win32Api.UpdateWindowStyle( this.Handle, 0, _SS_OWNERDRAW );
            }

            Visible = metadata.IsVisible.IsNullableTrue();
        }

        public void ShowFormattedString()
        {
            // Without text, metadata or a format string, nothing is reformatted.
            if( string.IsNullOrEmpty( Text ) ||
                null == Metadata ||
                string.IsNullOrEmpty( Metadata.Format ) )
            {
                return;
            }

            if( Metadata.NumericType.HasValue )
            {
                string formattedStr = null;

                switch( Metadata.NumericType.Value )
                {
                    case Numeric.Decimal:
                    {
                        var dbl = decimal.Parse( Text );
                        formattedStr = dbl.ToString( Metadata.Format );
                        break;
                    }
                    case Numeric.Integral:
                    case Numeric.PosIntegral:
                    {
                        // AllowThousands lets grouped text parse, e.g. 1,234 gives 1234 where
                        // commas group digits.
                        var num = int.Parse( Text, System.Globalization.NumberStyles.Integer | System.Globalization.NumberStyles.AllowThousands );
                        formattedStr = num.ToString( Metadata.Format );
                        break;
                    }
                    case Numeric.FloatingPoint:
                    case Numeric.PosFloatingPoint:
                    {
                        var num = float.Parse( Text );
                        formattedStr = num.ToString( Metadata.Format );
                        break;
                    }
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // Setting Text raises TextChanged, which calls this method again; the second pass
                // yields the same string, so this check ends it. With F2 and a floating-point
                // type, 7 becomes 7.00, then 7.00 reformats to 7.00 and stops.
                if( null != formattedStr && formattedStr != Text )
                {
                    Text = formattedStr;
                }
            }
        }

        #region Binding Methods

        public virtual void Bind( string controlProperty, object bindingSource, string dataProperty, bool formattingEnabled, DataSourceUpdateMode dataSourceUpdateMode, object nullValue )
        {
            var binding = ControlExtension.Bind( this, controlProperty, bindingSource, dataProperty, formattingEnabled, dataSourceUpdateMode, nullValue );

            AttachHandlers( binding );

            IsBound = true;
        }

        public virtual void Bind( string controlProperty, object bindingSource, string dataProperty, object nullValue )
        {
            // Formatting is on and the source updates on each property change; every shorter
            // overload ends here.
            var binding = ControlExtension.Bind( this, controlProperty, bindingSource, dataProperty, true, DataSourceUpdateMode.OnPropertyChanged, nullValue );

            AttachHandlers( binding );

            IsBound = true;
        }

        public virtual void Bind( string controlProperty, object bindingSource, string dataProperty )
        {
            Bind( controlProperty, bindingSource, dataProperty, _DefaultBindingNullValue );
        }

        public virtual void Bind( object bindingSource, string dataProperty, object nullValue )
        {
            Bind( _DEFAULT_CONTROL_PROPERTY, bindingSource, dataProperty, nullValue );
        }

        public virtual void Bind( object bindingSource, string dataProperty )
        {
            Bind( bindingSource, dataProperty, _DefaultBindingNullValue );
        }

        public virtual void Bind( string controlProperty, object bindingSource, object nullValue )
        {
            // Reads Metadata.Property, so SetMetadata must come first. Example: Bind(source) goes
            // to Bind("Text", source), then arrives here with string.Empty as the null value.
            Bind( controlProperty, bindingSource, Metadata.Property, nullValue );
        }

        public virtual void Bind( string controlProperty, object bindingSource )
        {
            Bind( controlProperty, bindingSource, Metadata.Property, _DefaultBindingNullValue );
        }

        public virtual void Bind( object bindingSource )
        {
            Bind( _DEFAULT_CONTROL_PROPERTY, bindingSource );
        }

        public virtual void Bind( object bindingSource, object nullValue )
        {
            Bind( _DEFAULT_CONTROL_PROPERTY, bindingSource, nullValue );
        }

        #endregion Binding Methods

        #endregion Methods
    }
}
