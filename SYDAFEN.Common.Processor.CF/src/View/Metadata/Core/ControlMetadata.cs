/*
 * Describes how one bound control is shown: colors, font, format, label, alignment, visibility,
 * enabled and read-only state, tool-tip and whether a lookup tool is offered. The Enabled,
 * ReadOnly and LookupSource setters all write the shared _hasTool flag, so whichever is assigned
 * last decides it. VisibilityFilter likewise overwrites IsVisible from the global site-visit
 * argument.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Metadata.Core;

using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;


namespace SYDAFEN.Common.Processor.View.Metadata.Core
{
  public class ControlMetadata : PropertyMetadata, IControlMetadata
  {
    /// <summary>
    /// Resolved once, when the type is first used, and shared by every instance.
    /// </summary>
    protected static readonly IDataGlobal _DataGlobal = Injector.Resolve<IDataGlobal>();
    protected static readonly IGlobal _Global = Injector.Resolve<IGlobal>();
    
    protected HorizontalAlignment?                _Alignment;
    private bool                             _enabled;
    private bool?                            _hasTool;
    private bool?                            _isVisible;
    private string                           _label;
    private bool                             _readOnly;
    private SiteVisitFilter _visibilityFilter;


    #region Constructors

    public ControlMetadata()
    {
      Initialize();
    }

    public ControlMetadata(PropertyMetadata metadata) : base(metadata)
    {
      Initialize();
    }

    /// <summary>
    /// Copy order matters here. Enabled false clears the tool flag and HasTool then restores the
    /// source value. ReadOnly true clears it again, so a read-only copy never offers a tool.
    /// </summary>
    protected ControlMetadata(ControlMetadata metadata) : base(metadata)
    {
      BackColor     = metadata.BackColor;
      CanUndo       = metadata.CanUndo;
      ForeColor     = metadata.ForeColor;
      Enabled       = metadata.Enabled;
      Font          = metadata.Font;
      Format        = metadata.Format;
      HasTool       = metadata.HasTool;
      Label         = metadata.Label ?? metadata.Name ?? metadata.Property;
      ReadOnly      = metadata.ReadOnly;
      Tag           = metadata.Tag;
      ToolTip       = metadata.ToolTip;
      Section       = metadata.Section;
      VisibilityFilter = metadata.VisibilityFilter;

      // With a filter set, the VisibilityFilter setter has already computed IsVisible, so the
      // source's value is copied only when there is no filter.
      if (VisibilityFilter == null)
      {
        IsVisible   = metadata.IsVisible;
      }
    }

    #endregion

    #region Properties

    public virtual HorizontalAlignment? Alignment
    {
      // Computed once and cached: buttons centre, numeric properties right-align and everything
      // else left-aligns. A later change to NumericType does not alter a cached value.
      get { return _Alignment ?? (_Alignment = this is ButtonMetadata ? HorizontalAlignment.Center : NumericType != null ? HorizontalAlignment.Right : HorizontalAlignment.Left); }
      set { _Alignment = value; }
    }

    public bool CanUndo { get; set; }

    public new bool? IsVisible 
    {
      get { return _isVisible; }
      set { _isVisible = value; } 
    }

    public bool Multiline { get; set; }

    public int? Section { get; set; }

    public bool? UseCodeDescriptionForDisplay { get; set; }

    public bool UseDoesNotApplyForNull { get; set; }

    public SiteVisitFilter VisibilityFilter 
    {
      get { return _visibilityFilter; }
      set 
      {
        _visibilityFilter = value;
        // Without a current site-visit argument, IsVisible is left as it was.
        if (_visibilityFilter != null && _DataGlobal.SiteVisitFilterArgument != null)
        {
          _isVisible  = _visibilityFilter.Matches(_DataGlobal.SiteVisitFilterArgument);
        }
      } 
    }
    #endregion

    #region Private Methods

    private void Initialize()
    {
      BackColor   = Theme.BackColor;
      Enabled     = true;
      ForeColor   = Theme.ForeColor;
      // Uses whatever LookupSource is present at construction and, unlike the LookupSource setter,
      // does not check Enabled or ReadOnly.
      HasTool     = !String.IsNullOrEmpty(LookupSource);
      ReadOnly    = false;
    }

    #endregion

    #region IControlMetadata Implementation

    public Color BackColor { get; set; }

   public virtual bool Enabled 
    {
      get { return _enabled; }
      set 
      {
        _enabled    = value;

        // Each assignment resets both colors to the theme, so colors assigned before Enabled are
        // replaced.
        if (_enabled)
        {
          ForeColor = Theme.ForeColor;
          BackColor = Theme.BackColor;
        }
        else
        {
          ForeColor = Theme.DisabledForeColor;
          BackColor = Theme.DisabledBackColor;          
        }

        // Disabling removes the tool, but enabling again does not bring it back; only the HasTool
        // or LookupSource setters turn it on.
        if (!_enabled)
        {
          _hasTool  = false;
        }
      }
    }

    public Font Font { get; set; }

    public Color ForeColor { get; set; }
    
    public string Format { get; set; }

    public bool HasTool 
    {
      get { return _hasTool.IsTrue(); }
      set { _hasTool = value; }
    }

    public string Label 
    {
      get 
      {
        // A blank label falls back to Name, and that value is kept.
        if (_label.IsNullOrWhiteSpace())
        {
          _label  = base.Name;
        }

        return _label; 
      }
      // Blank values are ignored, so this setter cannot clear a label.
      set { if (!value.IsNullOrWhiteSpace()) { _label = value; } }
    }

    public override string LookupSource 
    {
      get { return base.LookupSource; }
      set 
      {
        base.LookupSource = value;

        // An existing tool-tip is kept; only a missing one gets a code tool-tip for the lookup.
        if (value != null && ToolTip == null)
        {
          ToolTip = new GenericCodeToolTip(base.LookupSource);
        }

        // For example, with Enabled true and ReadOnly false, a non-null source turns the tool on
        // and a null source turns it off.
        _hasTool  = value != null && _enabled && !_readOnly;
      }
    }

    public virtual bool ReadOnly 
    {
      get { return _readOnly; }
      set 
      {
        _readOnly = value;

        if (_readOnly)
        {
          _hasTool  = false;
        }
      }
    }

    public string Tag { get; set; }

    public IToolTip ToolTip { get; set; }
    #endregion
  }
}
