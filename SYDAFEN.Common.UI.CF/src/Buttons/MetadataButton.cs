using System;
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Tools;
using SYDAFEN.Common.UI.Undo;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;

namespace SYDAFEN.Common.UI.Buttons
{
  /// <summary>
  ///   Base Button
  /// </summary>
  public class BaseButton : Button
  {
    #region Fields

    /// <summary>
    /// Colours saved on focus so that losing focus restores whatever was shown before.
    /// </summary>
    private Color _backColor;
        private Color _foreColor;

        #endregion Fields

    #region Constructors

    /// <summary>
    ///   Creates a new instance of the <see cref = "BaseButton" /> class.
    /// </summary>
    public BaseButton()
    {
      GotFocus += OnGotFocus;
      LostFocus += OnLostFocus;
    }

        #endregion Constructors

        #region Properties

    /// <summary>
    /// HotKey Row
    /// </summary>
    protected int HotKeyRow { get; set; }

        /// <summary>
    ///   Gets or sets the text associated with this control.
    /// </summary>
    /// <returns>
    ///   The text associated with this control.
    /// </returns>
    /// <PermissionSet>
    /// // <IPermission class="System.Security.Permissions.FileIOPermission, System, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Unrestricted="true"/> // // <IPermission class="System.Diagnostics.PerformanceCounterPermission, System, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Unrestricted="true"/> // // <IPermission class="System.Security.Permissions.RegistryPermission, mscorlib, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Create="true" Read="HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows
    /// CE Services" Write="HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows CE Services"/> // // <Permission class="Microsoft.WindowsCE.Forms.LoaderLockPermission, System.Windows.Forms, Version=3600.0.0.0, Culture=neutral, PublicKeyToken=969db8053d3322ac" version="1" Unrestricted="true"/>
    /// </PermissionSet>
    public override string Text
    {
      get
      {
        return base.Text;
      }
      set
      {
        // Skipped when unchanged, so the binding is not written again for an identical value.
        if (value != base.Text)
        {
          base.Text = value;
          // Checks only the first binding, and only if it targets Text. It writes the new value to
          // the data source at once instead of waiting for validation.
          if (DataBindings.Count > 0 && this.DataBindings[0].PropertyName == "Text")
          {
            this.DataBindings[0].WriteValue();
          }
        }
      }
    }
    #endregion Properties

    #region Methods

    /// <summary>
    ///   Called when [got focus].
    /// </summary>
    /// <param name = "sender">The sender.</param>
    /// <param name = "e">The <see cref = "System.EventArgs"></see> instance containing the event data.</param>
    protected virtual void OnGotFocus(object sender, EventArgs e)
    {
      // Captured before SetFocusColor overwrites them.
      _backColor = BackColor;
      _foreColor = ForeColor;
      this.SetFocusColor();
    }

        /// <summary>
        ///   Called when [lost focus].
        /// </summary>
        /// <param name = "sender">The sender.</param>
        /// <param name = "e">The <see cref = "System.EventArgs"></see> instance containing the event data.</param>
        protected virtual void OnLostFocus(object sender, EventArgs e)
    {
      this.SetNormalColor(_backColor, _foreColor);
    }

    #endregion Methods
  }

  /// <summary>
  /// Base Metadata Button
  /// </summary>
  public class MetadataButton : BaseButton, IToolOwner, IUndoable, ISectionMember, IBind, IAllowFocus
  {

    #region Members

    /// <summary>
    ///   The default control property
    /// </summary>
    private const string _DEFAULT_CONTROL_PROPERTY = "Text";
    /// <summary>
    /// The _ tool tip service
    /// </summary>
    protected readonly IToolTipChange _ToolTip;
    /// <summary>
    /// The _wait cursor service
    /// </summary>
    protected readonly IWaitCursor _WaitCursor;
    /// <summary>
    /// The _ binding
    /// </summary>
    protected Binding _Binding;
    /// <summary>
    /// The _ metadata
    /// </summary>
    protected ButtonMetadata _Metadata;

    /// <summary>

    /// The _undo service
    /// </summary>
    private IUndo _undo;

    /// <summary>
    /// The _ undoing
    /// </summary>
    protected bool _Undoing;

    /// <summary>
    /// The _ undo value
    /// </summary>
    protected string _UndoValue;

    /// <summary>
    /// Focus handling is on unless turned off.
    /// </summary>
    private bool _allowFocus = true;

    /// <summary>
    ///   The default binding null value
    /// </summary>
    private static readonly object _DefaultBindingNullValue = string.Empty;

    #endregion Members

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="MetadataButton"/> class.
    /// </summary>
    public MetadataButton()
    {
      // If resolution fails, both services stay null and KeyDown is never attached, but the
      // handlers below are still wired.
      try
      {
        _ToolTip = Injector.Resolve<IToolTipChange>();
        _WaitCursor = Injector.Resolve<IWaitCursor>();
        KeyDown += OnKeyDown;
      }
      catch (Exception ex)
      {
        Log.Warning("Injector unable to resolve either ToolTip or WaitCursor for MetaButton in Constructor", ex);
      }
      TextChanged += OnTextChanged;
      EnabledChanged += OnEnabled;
      Click += OnClick;
    }

    /// <summary>
    /// Gets the undo value.
    /// </summary>
    /// <value>The undo value.</value>
    public string UndoValue
    {
      get
      {
        return _UndoValue;
      }
    }
    /// <summary>
    /// Called when [key down].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs" /> instance containing the event data.</param>
    protected virtual void OnKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Control)
      {
        switch (e.KeyCodeValue())
        {
          // Key values 110 and 190 are the keypad and main-keyboard period keys, as the inline
          // notes say; only Ctrl with either triggers the default-value action.
          case 110: // Numpad period
          case 190: // Regular period
            // True from HandleDefaultValueKey marks the key as consumed.
            e.Handled = OnCtrlPeriodKey();
            break;
          default:
            break;
        }
      }
    }

        /// <summary>
    /// Handles Ctrl+Period (default value) for the specified control.
    /// </summary>
    /// <returns></returns>
    public virtual bool OnCtrlPeriodKey()
    {
      return this.HandleDefaultValueKey(Metadata);
    }
    #endregion Constructors


    #region Properties

    /// <summary>
    /// Gets or sets a value indicating whether the control reacts when it receives focus.
    /// </summary>
    public bool AllowFocus
    {
      get
      {
        return _allowFocus;
      }
      set
      {
        _allowFocus = value;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="T:System.Windows.Forms.Control"></see> is enabled.
    /// </summary>
    /// <returns>
    ///   <b>true</b> if the control is enabled; otherwise, <b>false</b>.
    /// </returns>
    /// <PermissionSet>
    /// </PermissionSet>
    public new bool Enabled { get
      {
        return base.Enabled;
      }
      set
      {
        base.Enabled = value;
        // This setter hides the base one, so code that sets Enabled through a Control or Button
        // reference skips the colour change. It also uses theme colours, while OnEnabled uses
        // metadata colours.
        BackColor = value ? Theme.ButtonBackColor : Theme.DisabledBackColor;
      }
    }

    /// <summary>
    /// Determines whether this instance has tool.
    /// </summary>
    /// <value><c>true</c> if this instance has tool; otherwise, <c>false</c>.</value>
    public bool HasTool { get { return false; } }
    /// <summary>
    ///   Gets the metadata or null if this control is not Metadata driven.
    /// </summary>
    /// <remarks>
    /// </remarks>
    public ControlMetadata Metadata
    {
      get
      {
        return _Metadata;
      }
      private set
      {
        // Throws InvalidCastException if the value is not a ButtonMetadata.
        _Metadata = (ButtonMetadata)value;
      }
    }

    /// <summary>
    /// Gets the section that the control belongs to.
    /// </summary>
    /// <value>The section.</value>
    public int? Section { get { return _Metadata == null ? (int?)null : _Metadata.Section; } }

    /// <summary>
    /// Gets the undo service.
    /// </summary>
    protected IUndo Undo
    {
      get
      {
        // Resolved on first use, not in the constructor.
        return _undo ?? (_undo = Injector.Resolve<IUndo>());
      }
    }

        #endregion Properties

        #region Methods

    /// <summary>
    ///   Binds the control property to the data property using the binding source and the specified parameters.
    /// </summary>
    /// <param name = "controlProperty">controlProperty</param>
    /// <param name = "bindingSource">bindingSource</param>
    /// <param name = "dataProperty">Data property</param>
    /// <param name = "formattingEnabled">If <see langword = "true" /> perform formatting; if <see langword = "false" /> bind as is without formatting.</param>
    /// <param name = "dataSourceUpdateMode">One of the <see cref = "DataSourceUpdateMode" />.</param>
    /// <param name = "nullValue">Value to use if value is null</param>
    public void Bind(string controlProperty, object bindingSource, string dataProperty, bool formattingEnabled,
      DataSourceUpdateMode dataSourceUpdateMode, object nullValue)
    {
      // The handlers are attached to the Binding object that ControlExtension.Bind returns.
      AttachHandlers(ControlExtension.Bind(this, controlProperty, bindingSource, dataProperty, formattingEnabled,
        dataSourceUpdateMode, nullValue));
      this.IsBound = true;
    }

    /// <summary>
    ///   Binds the control property to the data property using the binding source and the specified parameters.
    /// </summary>
    /// <param name = "controlProperty">controlProperty</param>
    /// <param name = "bindingSource">bindingSource</param>
    /// <param name = "dataProperty">Data property</param>
    /// <param name = "nullValue">Value to use if value is null</param>
    public virtual void Bind(string controlProperty, object bindingSource, string dataProperty, object nullValue)
    {
      // Passes the virtual format, parse and complete hooks so subclasses can convert values.
      this.Bind(controlProperty, bindingSource, dataProperty, true,
        DataSourceUpdateMode.OnPropertyChanged, nullValue, OnBindingFormat, OnBindingParse,
               OnBindingComplete);
      this.IsBound = true;
    }

    /// <summary>
    ///   Binds the control property to the data property using the binding source and the specified parameters.
    /// </summary>
    /// <param name = "controlProperty">controlProperty</param>
    /// <param name = "bindingSource">bindingSource</param>
    /// <param name = "dataProperty">Data property</param>
    public virtual void Bind(string controlProperty, object bindingSource, string dataProperty)
    {
      Bind(controlProperty, bindingSource, dataProperty, _DefaultBindingNullValue);
    }

    /// <summary>
    /// Binds the control property to the data property using the binding source and the specified parameters.
    /// </summary>
    /// <param name="bindingSource">bindingSource.</param>
    /// <param name="dataProperty">Data property.</param>
    /// <param name="nullValue">Value to use if value is null.</param>
    public virtual void Bind(object bindingSource, string dataProperty, object nullValue)
    {
      Bind(_DEFAULT_CONTROL_PROPERTY, bindingSource, dataProperty, nullValue);
    }

    /// <summary>
    /// Binds the control property to the data property using the binding source and the specified parameters.
    /// </summary>
    /// <param name="bindingSource">bindingSource.</param>
    /// <param name="dataProperty">Data property.</param>
    public virtual void Bind(object bindingSource, string dataProperty)
    {
      Bind(bindingSource, dataProperty, _DefaultBindingNullValue);
    }

        /// <summary>
        /// Binds the control property to the data property using the binding source and the specified parameters. The data property is 
        /// determined by the metadata property.
        /// </summary>
        /// <param name="controlProperty"></param>
        /// <param name="bindingSource">bindingSource.</param>
        /// <param name="nullValue">Value to use if value is null.</param>
        public virtual void Bind(string controlProperty, object bindingSource, object nullValue)
    {
            // SetMetadata must be called first; with no metadata, _Metadata.Property throws
            // NullReferenceException.
            Bind(controlProperty, bindingSource, _Metadata.Property, nullValue);
    }

        /// <summary>
        /// Binds the control property to the data property using the binding source and the specified parameters. The data property is 
        /// determined by the metadata property.
        /// </summary>
        /// <param name="controlProperty"></param>
        /// <param name="bindingSource">bindingSource.</param>
        public virtual void Bind(string controlProperty, object bindingSource)
    {
            Bind(controlProperty, bindingSource, _Metadata.Property, _DefaultBindingNullValue);
    }

        /// <summary>
        /// Binds the control property to the data property using the binding source and the specified parameters. The data property is 
        /// determined by the metadata property.
        /// </summary>
        /// <param name="bindingSource">bindingSource.</param>
        public virtual void Bind(object bindingSource)
    {
            Bind(_DEFAULT_CONTROL_PROPERTY, bindingSource);
    }

    /// <summary>
    /// Binds the control property to the data property using the binding source and the specified parameters.
    /// </summary>
    /// <param name="bindingSource">bindingSource.</param>
    /// <param name="nullValue">Value to use if value is null.</param>
    public void Bind(object bindingSource, object nullValue)
    {
      Bind(_DEFAULT_CONTROL_PROPERTY, bindingSource, nullValue);
    }

    /// <summary>
    /// Generates a Click event for the control.
    /// </summary>
    public void PerformClick()
    {
      // Raises the Click event as Button does, only when the button can be selected, so every
      // Click subscriber is notified.
      base.PerformClick();
    }

    /// <summary>
    /// Called when [click].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
    protected virtual void OnClick(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Called when [enabled].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
    protected virtual void OnEnabled(object sender, EventArgs e)
    {
      if (_Metadata != null)
      {
        if (Enabled)
        {
          BackColor = _Metadata.BackColor;
          ForeColor = _Metadata.ForeColor;
        }
        else
        {
          BackColor = Theme.DisabledBackColor;
          ForeColor = Theme.DisabledForeColor;
        }
      }
    }

        /// <summary>
    /// Called when [got focus].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"></see> instance containing the event data.</param>
    protected override void OnGotFocus(object sender, EventArgs e)
    {
      // A disabled control, or one with AllowFocus false, keeps its colours and tooltip unchanged.
      if (Enabled)
      {
        if( AllowFocus )
        {
          // The wait cursor service is used only if it resolved in the constructor.
          if (_WaitCursor != null) _WaitCursor.Default();
          if( _Metadata != null )
          {
            this.SetContainersCurrentSection();
            if( _Metadata.CanUndo )
            {
              // Snapshot taken at focus; OnTextChanged pushes it as an undo entry when the text
              // later differs.
              _UndoValue = Text;
            }
            if( _Metadata.ToolTip != null )
            {
              SetToolTip(_Metadata.ToolTip.Text( Text, this ));
            }
            else if (_ToolTip != null)
            {
              _ToolTip.Clear();
            }
            BackColor = Theme.FocusBackColor;
            ForeColor = Theme.FocusForeColor;
          }
          else if (_ToolTip != null)
          {
            _ToolTip.Clear();
          }
        }
      }
    }

    /// <summary>
    ///   Raises an undo event
    /// </summary>
    protected virtual void OnUndo()
    {
      // Pushes the previous value, then advances the snapshot, so each change adds one undo step.
      // For example, "A" to "B" to "C" pushes "A", then "B".
      this.Undo.Push(new UndoData{Undo = this, Value = _UndoValue});
      _UndoValue = Text;
    }

    /// <summary>
    /// Called when [text changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="eventArgs">The <see cref="System.EventArgs" /> instance containing the event data.</param>
    protected virtual void OnTextChanged(object sender, EventArgs eventArgs)
    {
      if (IsBound && Visible && _Metadata != null && IsBound)
      {
        // _UndoValue is null while unfocused (OnLostFocus clears it), so changes made then are not
        // recorded. _Undoing stops a restored value from being pushed back as a new entry.
        if (_Metadata.CanUndo && _UndoValue != null && _UndoValue != Text && !_Undoing)
        {
          OnUndo();
        }

        if (Enabled && AllowFocus && _Metadata.ToolTip != null)
        {
          SetToolTip(_Metadata.ToolTip.Text( Text, this ));
        }
      }
    }

    /// <summary>
    ///   Called when undoing is trigger on a control.
    /// </summary>
    /// <param name = "data"></param>
    public virtual void OnUndo(ControlData data)
    {
      if (_Metadata.CanUndo)
      {
        // The flag brackets the Text assignment because that assignment raises TextChanged before
        // it returns.
        _Undoing = true;
        Text = (string) data.Value;
        this.Focus();
        _Undoing = false;
      }
    }

    /// <summary>
    ///   Bind this control or not.
    /// </summary>
    public bool IsBound { get; private set; }

    /// <summary>
    ///   Sets the Metadata.
    /// </summary>
    /// <param name = "metadata">metadata</param>
    public virtual void SetMetadata(ButtonMetadata metadata)
    {
            _Metadata = metadata;
            // Changes the metadata object passed in, not a copy.
            _Metadata.HasTool = false;

      if (metadata.Multiline)
      {
        this.MakeMultiLine();
      }

            // A ToggleButton keeps its own text instead of the label.
            if (!(this is ToggleButton))
            {
                Text = _Metadata.Label;
            }
            if (!string.IsNullOrEmpty(metadata.Tag))
            {
                Tag = metadata.Tag;
            }
            if (!string.IsNullOrEmpty(metadata.Name))
            {
                Name = metadata.Name;
            }

            // Setting Enabled applies theme colours first; the block below then overrides them.
            Enabled = _Metadata.Enabled && !_Metadata.ReadOnly;
      if (Enabled)
      {
        BackColor = _Metadata.BackColor;
        ForeColor = _Metadata.ForeColor;
      }
      else
      {
        BackColor = Theme.DisabledBackColor;
        ForeColor = Theme.DisabledForeColor;
      }
      Visible = _Metadata.IsVisible.IsNullableTrue();
    }

    /// <summary>
    ///   Unbinds all databindings.
    /// </summary>
    public void UnBind()
    {
      // Removes the bindings but keeps the _Binding reference and its handlers.
      this.ClearBindings();
      IsBound = false;
            }

    /// <summary>
    ///   Called when [lost focus].
    /// </summary>
    /// <param name = "sender">The sender.</param>
    /// <param name = "e">The <see cref = "System.EventArgs"></see> instance containing the event data.</param>
    // ReSharper disable RedundantNameQualifier
    protected override void OnLostFocus(object sender, EventArgs e)
    {
      if (_Metadata != null)
      {
        if (IsBound && _Metadata.CanUndo)
        {
          // Stops undo tracking until the next focus.
          _UndoValue = null;
        }
        BackColor = _Metadata.BackColor;
        ForeColor = _Metadata.ForeColor;
      }
    }
    #endregion Methods

    #region Helper Methods

    /// <summary>
    ///   Sets the tooltip given the string value.
    /// </summary>
    /// <param name = "text"></param>
    protected void SetToolTip(string text)
    {
      if (_ToolTip != null)
      {
        _ToolTip.Set(text);
      }
    }

    /// <summary>
    ///   Wires up handlers associated with a Binding object.
    /// </summary>
    /// <param name = "binding">Binding</param>
    private void AttachHandlers(Binding binding)
    {
      _Binding = binding;
      binding.BindingComplete += OnBindingComplete;
      binding.Format += OnBindingFormat;
      binding.Parse += OnBindingParse;
    }

        /// <summary>
        /// Occurs when after a binding has been made to a control property.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        protected virtual void OnBindingParse(object sender, ConvertEventArgs e)
        { }

        /// <summary>
        /// Occurs just before a binding is going to be made to a control property.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        protected virtual void OnBindingFormat(object sender, ConvertEventArgs e)
        { }

        /// <summary>
        /// Occurs when after a binding has been made to a control property.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        protected virtual void OnBindingComplete(object sender, BindingCompleteEventArgs e)
        { }
        /// <summary>
        /// Indicates whether the button's Parent has been arrow-key blocking panel that has
        /// taken the place of the button as a child of the original parent.
        /// </summary>
        public bool IsArrowTabbingBocked { get; private set; }

    /// <summary>
    ///   Overrides the default arrow-key tabbing that a Button control has with a panel, then putting the button in
    ///   that panel (so normally left, up, right and down arrow tabbing is not blocked)...
    /// </summary>
    /// <returns>Modified parent panel containing the button or null if nothing was done.</returns>
    public Panel PreventArrowTabbing()
    {
      if( !IsArrowTabbingBocked )
      {
        // The panel takes the button's bounds, tab slot and parent. Parent must not be null, or
        // the removal below throws.
        var parent = new Panel
        {
          Size = new Size( Size.Width, Size.Height ),
          Location = new Point( Location.X, Location.Y ),
          TabIndex = TabIndex,
          Parent = Parent
        };
        // The button is moved into the panel, so the panel replaces it among the original parent's
        // children.
        Parent.Controls.Remove( this );
        parent.Controls.Add( this );
        parent.Name = (Name != null) ? Name + "_arrowTabBlocked" : Name;
        // The location is now relative to the panel.
        Location = new Point( 0, 0 );
        parent.Visible = parent.Enabled = true;
        IsArrowTabbingBocked = true;
        return parent;
      }
      // Repeated calls return null, not the panel created earlier.
      return null;
    }
    #endregion Helper Methods
  }
}
