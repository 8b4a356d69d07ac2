/*
 * Provides a label whose text, visibility and numeric formatting come from control metadata, and
 * which can be data-bound through a family of Bind overloads. SetMetadata must run first: it sets
 * the caption and hooks TextChanged so every new text is reformatted by ShowFormattedString. When
 * the metadata has a tool, it also switches the window to owner-draw so OnPaint can underline it.
 * The Bind overloads fill in defaults (Text as the control property, Metadata.Property as the data
 * member, an empty string as the null value) and lead into the two that call ControlExtension.Bind
 * and hook the binding's events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.UI.Core;

using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Lib;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.UI.Labels {
  public class MetadataLabel : BaseLabel, IBind {
    #region Fields (3) 

    private const string _DEFAULT_CONTROL_PROPERTY = "Text";
    /// <summary>
    /// This window style is passed to UpdateWindowStyle to make the label owner-drawn when its
    /// metadata has a tool.
    /// </summary>
    private const int _SS_OWNERDRAW = 0x0D;
    /// <summary>
    /// This is the null value for the overloads that take none, so a null source value shows as an
    /// empty string.
    /// </summary>
    private static readonly object _DefaultBindingNullValue = string.Empty;
    /// <summary>
    /// Holds the most recent binding whose events were hooked; UnBind clears DataBindings but does
    /// not reset this field.
    /// </summary>
    protected Binding _Binding;

    #endregion Fields 

    #region Properties (2) 

    public bool IsBound { get; private set; }

    public ControlMetadata Metadata { get; private set; }

    #endregion Properties 

    #region Methods (25) 

    // Private Methods (4) 

    private void AttachHandlers(Binding binding) {
      // Stores the binding and routes its completion, format and parse events to the virtual hooks
      // below, so subclasses can react without touching the binding setup.
      _Binding = binding;
      binding.BindingComplete += OnBindingComplete;
      binding.Format += OnBindingFormat;
      binding.Parse += OnBindingParse;
    }

    // Protected methods

    protected virtual void OnBindingComplete(object sender, BindingCompleteEventArgs e) {}

    protected virtual void OnBindingFormat(object sender, ConvertEventArgs e) {}

    protected virtual void OnBindingParse(object sender, ConvertEventArgs e) {}

    protected override void OnPaint(PaintEventArgs e) {
      base.OnPaint(e);

      // A one-pixel line along the bottom edge, in the theme's tool colour, marks labels that have
      // a tool.
      if (Metadata != null && Metadata.HasTool) {
        using (var toolmarkerPen = new Pen(Theme.ToolOwnerBackColor)) {
          e.Graphics.DrawLine(toolmarkerPen, 0, Height - 1, Width, Height - 1);
        }
      }
    }

    // Private Methods (2) 

    private void OnTextChanged(object sender, EventArgs e) {
      ShowFormattedString();
    }

    public void SetMetadata(ControlMetadata metadata) {
      // The caption is set before Metadata is stored and before TextChanged is hooked, so this
      // assignment is not reformatted.
      Text = metadata.Label; 
      Metadata = metadata;

      // A handler is added on every call rather than replaced.
      TextChanged += OnTextChanged;

      if(Metadata.HasTool) {
        Win32Api.UpdateWindowStyle(Handle, 0, _SS_OWNERDRAW);
      }

      // Visible may be taken from Metadata if it is defined
      Visible = metadata.IsVisible.IsNullableTrue();
    }

    public void ShowFormattedString() {
      // Formatting runs only when there is text and a Format string; a null NumericType leaves s
      // null, so the text stays as it is.
      if (!string.IsNullOrEmpty(Text) && Metadata != null && !string.IsNullOrEmpty(Metadata.Format)) {
        string s = null;

        if (Metadata.NumericType != null) {
          switch (Metadata.NumericType) {
            case Numeric.Decimal:
              // Text that does not parse as the chosen type makes Parse throw, so labels with a
              // Format need numeric text.
              decimal d = decimal.Parse(Text);
              s = d.ToString(Metadata.Format);
              break;

            case Numeric.Int:
            case Numeric.Integer:
              // Int and Integer accept thousands separators, e.g. '1,234' with Format 'N0' under a
              // comma-grouping culture parses to 1234 and shows as '1,234' again.
              int i = int.Parse(Text, System.Globalization.NumberStyles.Integer | System.Globalization.NumberStyles.AllowThousands);
              s = i.ToString(Metadata.Format);
              break;

            case Numeric.Double:
              double db = double.Parse(Text);
              s = db.ToString(Metadata.Format);
              break;

            case Numeric.Float:
              // Example: "3.14159" with Format "F2" becomes "3.14".
              float f = float.Parse(Text);
              s = f.ToString(Metadata.Format);
              break;

            default:
              // Any other NumericType value throws rather than leaving the text unformatted.
              throw new System.ArgumentOutOfRangeException();
          }
        }

        // Setting Text raises TextChanged and re-enters this method; the comparison stops that
        // loop once the formatted text is stable, e.g. '3.14' with 'F2' formats to itself.
        if (s != null && s != Text) {
          Text = s;
        }
      }
    }

    /// <summary>
    /// Creates a data binding for the dataProperty of the bindingSource to the specified controlProperty with the specified formattingEnabled,
    /// dataSourceUpdateMode and nullValue.
    /// </summary>
    public virtual void Bind(string controlProperty, object bindingSource, string dataProperty, bool formattingEnabled, DataSourceUpdateMode dataSourceUpdateMode, object nullValue) {
      AttachHandlers(ControlExtension.Bind(this, controlProperty, bindingSource, dataProperty, formattingEnabled, dataSourceUpdateMode, nullValue));
      // IsBound is set only after the binding is created, so it stays unchanged if
      // ControlExtension.Bind throws.
      IsBound = true;
    }

    /// <summary>
    /// Creates a data binding for the dataProperty of the bindingSource to the specified controlProperty.
    /// </summary>
    public virtual void Bind(string controlProperty, object bindingSource, string dataProperty, object nullValue) {
      // This shorter form always turns formatting on and updates the source on property change.
      AttachHandlers(ControlExtension.Bind(this, controlProperty, bindingSource, dataProperty, true, DataSourceUpdateMode.OnPropertyChanged, nullValue));
      IsBound = true;
    }

    public virtual void Bind(string controlProperty, object bindingSource, string dataProperty) {
      Bind(controlProperty, bindingSource, dataProperty, _DefaultBindingNullValue);
    }

    public virtual void Bind(object bindingSource, string dataProperty, object nullValue) {
      Bind(_DEFAULT_CONTROL_PROPERTY, bindingSource, dataProperty, nullValue);
    }

    public virtual void Bind(object bindingSource, string dataProperty) {
      Bind(bindingSource, dataProperty, _DefaultBindingNullValue);
    }

    /// <summary>
    /// Creates a data binding for Metadata.Property of the bindingSource to the specified controlProperty with the specified nullValue.
    /// </summary>
    public virtual void Bind(string controlProperty, object bindingSource, object nullValue) {
      // Uses Metadata.Property as the data member, so SetMetadata must already have run.
      Bind(controlProperty, bindingSource, Metadata.Property, nullValue);
    }

    public virtual void Bind(string controlProperty, object bindingSource) {
      Bind(controlProperty, bindingSource, Metadata.Property, _DefaultBindingNullValue);
    }

    public virtual void Bind(object bindingSource) {
      Bind(_DEFAULT_CONTROL_PROPERTY, bindingSource);
    }

    public virtual void Bind(object bindingSource, object nullValue) {
      Bind(_DEFAULT_CONTROL_PROPERTY, bindingSource, nullValue);
    }

    /// <summary>
    /// Removes data bindings from this control.
    /// </summary>
    public void UnBind() {
      // Clears every binding on the control, not just the ones made by Bind; handlers hooked on
      // those bindings are not removed.
      DataBindings.Clear();
      IsBound = false;
    }

    #endregion Methods 
  }
}
