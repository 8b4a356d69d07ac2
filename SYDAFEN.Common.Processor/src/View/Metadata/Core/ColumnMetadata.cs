/*
 * Describes one grid column: on top of the control settings it holds the column's kind, sizing,
 * visibility state, header style, divider width and position. Constructors copy from property,
 * control, button or other column metadata and fill the column defaults of all-cells sizing, width
 * 50 and normal visibility. An implicit conversion turns a column back into button metadata.
 */
namespace SYDAFEN.Common.Processor.View.Metadata.Core
{
  using Domain.Metadata.Core;
  using System.Drawing;
  using System.Windows.Forms;

  public class ColumnMetadata : ControlMetadata, Processor.View.Core.ISectionMember
  {
    private ColumnType _columnType;
    private int _dividerWidth;

    public ColumnMetadata()
    {
      Init();
    }

    public ColumnMetadata(PropertyMetadata metadata) : base(metadata)
    {
      Init();
    }

    /// <summary>
    /// Chains to the control copy constructor, which already runs Init, and then applies the button
    /// state; an empty Name falls back to the bound Property.
    /// </summary>
    public ColumnMetadata(ButtonMetadata metadata) : this((ControlMetadata)metadata)
    {
      Init();
      IsToggle = metadata.IsToggle;
      if (string.IsNullOrEmpty(Name))
        Name = Property;
      ColumnVisibility = ColumnVisibility.Normal;
      HasTool = false;
    }

    public ColumnMetadata(ColumnMetadata metadata) : this((ControlMetadata)metadata)
    {
      // Runs after the control copy and Init, so the copied column fields replace Init's defaults;
      // a null source Width still becomes 50.
      AutoSize = metadata.AutoSize;
      ColumnType = metadata.ColumnType;
      ColumnVisibility = metadata.ColumnVisibility;
      FirstSectionFirstFocus = metadata.FirstSectionFirstFocus;
      HasRightHandBorder = metadata.HasRightHandBorder;
      HeaderAlignment = metadata.HeaderAlignment;
      HeaderFont = metadata.HeaderFont;
      Index = metadata.Index;
      IsToggle = metadata.IsToggle;
      Width = metadata.Width ?? 50;
      if (metadata.DividerWidth != 0)
        DividerWidth = metadata.DividerWidth;
    }

    public ColumnMetadata(ControlMetadata metadata) : base(metadata)
    {
      Init();
    }

    public override HorizontalAlignment? Alignment
    {
      get
      {
        // The default is computed once and cached, so ColumnType must be set before the first
        // read. A CodeButton column gets Center; a text column gets the base rule: Right when
        // NumericType is set, otherwise Left.
        return _Alignment ?? (_Alignment =
                (ColumnType == ColumnType.CodeButton ||
                 ColumnType == ColumnType.TreeStanceButton)
                  ? HorizontalAlignment.Center
                  : base.Alignment);
      }
      set { _Alignment = value; }
    }

    public AutoSize AutoSize { get; set; }

    public ColumnType ColumnType
    {
      get { return _columnType; }
      set
      {
        _columnType = value;
        if (_columnType != ColumnType.Text) // text alignment
          if (!Alignment.HasValue)
            Alignment = HorizontalAlignment.Center;
      }
    }

    public ColumnVisibility ColumnVisibility { get; set; }

    public int DividerWidth
    {
      get
      {
        // An unset or zero width reads as 6.
        if (_dividerWidth == 0)
        {
          return 6;
        }
        return _dividerWidth;
      }
      set
      {
        _dividerWidth = value;
      }
    }

    public bool FirstSectionFirstFocus { get; set; }

    public bool HasRightHandBorder { get; set; }

    public HorizontalAlignment? HeaderAlignment { get; set; }

    public Font HeaderFont { get; set; }

    public int Index { get; set; }

    public bool IsFrozen { get { return ColumnVisibility == ColumnVisibility.Frozen; } }

    public bool IsHidden { get { return ColumnVisibility == ColumnVisibility.Hidden; } }

    public bool IsNormal { get { return ColumnVisibility == ColumnVisibility.Normal; } }

    public bool IsScrolling { get { return IsNormal; } }

    public bool IsToggle { get; set; }

    /// <summary>
    /// This is a separate member from the inherited nullable IsVisible: it follows ColumnVisibility
    /// only, and code holding a ControlMetadata reference still reads the inherited value.
    /// </summary>
    public bool IsVisible { get { return !IsHidden; } }

    public int? Width { get; set; }

    private void Init()
    {
      AutoSize = AutoSize.AllCells;
      Width = 50;
      ColumnVisibility = ColumnVisibility.Normal;
    }

    public static implicit operator ButtonMetadata(ColumnMetadata columnMetadata)
    {
      return new ButtonMetadata(columnMetadata)
      {
        IsToggle = columnMetadata.IsToggle
      };
    }
  }
}
