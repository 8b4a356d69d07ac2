/*
 * Holds the display state for one bound control on top of its property metadata: colors, font,
 * label, alignment, tooltip and visibility. The Enabled, ReadOnly and LookupSource setters each
 * change the lookup-tool flag, and Enabled also sets the colors, so the order of assignments
 * matters. The visibility filter is checked against a shared site-visit argument.
 */
namespace SYDAFEN.Common.Processor.View.Metadata.Core
{
  using Domain.Core;
  using Domain.Metadata.Core;
  using System.Drawing;
  using System.Windows.Forms;
  using Data;
  using Processor.View.Core;
  using ToolTip;
  using Utility.DependencyInjection;
  using Utility.Extensions;
  using Utility.Strings;

  public class ControlMetadata : PropertyMetadata, IControlMetadata
  {
    protected static readonly IDataGlobal _DataGlobal;
    protected static readonly IGlobal _Global;
    protected HorizontalAlignment? _Alignment;
    private bool _enabled;
    private bool? _hasTool;
    private bool? _isVisible;
    private string _label;
    private bool _readOnly;
    private SiteVisitFilter _visibilityFilter;

    /// <summary>
    /// Runs once, at the first use of this type or any subclass, so the injector must be able to
    /// resolve both services by then.
    /// </summary>
    static ControlMetadata()
    {
      _DataGlobal = Injector.Resolve<IDataGlobal>();
      _Global = Injector.Resolve<IGlobal>();
    }

    public ControlMetadata()
    {
      Initialize();
    }

    public ControlMetadata(PropertyMetadata metadata) : base(metadata)
    {
      Initialize();
    }

    protected ControlMetadata(ControlMetadata metadata) : base(metadata)
    {
      BackColor = metadata.BackColor;
      CanUndo = metadata.CanUndo;
      ForeColor = metadata.ForeColor;
      // The Enabled setter overwrites both colors with theme colors for the copied state, so the
      // BackColor and ForeColor copied just above do not survive.
      Enabled = metadata.Enabled;
      Font = metadata.Font;
      Format = metadata.Format;
      HasTool = metadata.HasTool;
      Label = metadata.Label ?? metadata.Name ?? metadata.Property;
      ReadOnly = metadata.ReadOnly;
      Tag = metadata.Tag;
      ToolTip = metadata.ToolTip;
      Section = metadata.Section;
      VisibilityFilter = metadata.VisibilityFilter;
      // With a filter, the source's IsVisible is not copied: visibility comes only from the filter
      // and stays null if no site-visit argument is set.
      if (VisibilityFilter == null)
        IsVisible = metadata.IsVisible;
    }

    public virtual HorizontalAlignment? Alignment
    {
      get
      {
        // Computed on first read and cached. For example, a non-button with NumericType set gets
        // Right and keeps it even if NumericType later changes.
        return _Alignment ?? (_Alignment = this is ButtonMetadata
                                             ? HorizontalAlignment.Center
                                             : NumericType.HasValue
                                               ? HorizontalAlignment.Right
                                               : HorizontalAlignment.Left);
      }
      set { _Alignment = value; }
    }

    public bool CanUndo { get; set; }

    public bool? IsVisible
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
      get
      {
        return _visibilityFilter;
      }
      set
      {
        _visibilityFilter = value;
        // The filter is evaluated only here, so a later change to the shared argument does not
        // update IsVisible until a filter is assigned again.
        if (_visibilityFilter != null && _DataGlobal.SiteVisitFilterArgument != null)
          _isVisible = _visibilityFilter.Matches(_DataGlobal.SiteVisitFilterArgument);
      }
    }

    private void Initialize()
    {
      BackColor = Theme.BackColor;
      Enabled = true;
      ForeColor = Theme.ForeColor;
      HasTool = !string.IsNullOrEmpty(LookupSource);
      ReadOnly = false;
    }

    public Color BackColor { get; set; }

    public virtual bool Enabled
    {
      get { return _enabled; }
      set
      {
        _enabled = value;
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
        // Disabling clears the tool flag; enabling does not restore it.
        if (!_enabled) _hasTool = false;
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
      // With no label set, Name is used and cached unless it too is blank; blank values given to
      // the setter are ignored.
      get { if (_label.IsNullOrWhiteSpace()) _label = Name; return _label; }
      set { if (!value.IsNullOrWhiteSpace()) _label = value; }
    }

    public override string LookupSource
    {
      get { return base.LookupSource; }
      set
      {
        base.LookupSource = value;
        // An existing tooltip is kept. The flag is recomputed, replacing any earlier HasTool: a
        // non-null source gives true on an enabled, editable control and false on a read-only one.
        if (value != null && ToolTip == null) ToolTip = new GenericCodeToolTip(LookupSource);
        _hasTool = value != null && _enabled && !_readOnly;
      }
    }

    public virtual bool ReadOnly
    {
      get { return _readOnly; }
      set
      {
        _readOnly = value;
        if (_readOnly) _hasTool = false;
      }
    }

    public string Tag { get; set; }

    public IToolTip ToolTip { get; set; }
  }
}
