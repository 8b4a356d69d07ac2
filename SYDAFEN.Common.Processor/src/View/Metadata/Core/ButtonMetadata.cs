/*
 * Describes how a button control is shown. It starts from column, control or property metadata and
 * then applies button defaults: the theme's button back color, editable state and centered text.
 */
namespace SYDAFEN.Common.Processor.View.Metadata.Core
{
  using Domain.Metadata.Core;
  using System.Windows.Forms;
  using Processor.View.Core;

  public class ButtonMetadata : ControlMetadata
  {
    public ButtonMetadata()
    {
      Init();
    }

    public ButtonMetadata(ColumnMetadata metadata) : base(metadata)
    {
      Init();
      IsToggle = metadata.IsToggle;
    }

    public ButtonMetadata(ControlMetadata metadata) : base(metadata)
    {
      Init();
    }

    public ButtonMetadata(PropertyMetadata metadata) : base(metadata)
    {
      Init();
    }

    public override HorizontalAlignment? Alignment
    {
      get { return _Alignment ?? (_Alignment = HorizontalAlignment.Center); }
      set { _Alignment = value; }
    }

    public override bool Enabled
    {
      get
      {
        return base.Enabled;
      }
      set
      {
        base.Enabled = value;
        // base.Enabled first sets both theme colors, and this line then replaces the back color,
        // so an enabled button keeps the button color instead of the plain one.
        BackColor = value ? Theme.ButtonBackColor : Theme.DisabledBackColor;
      }
    }

    public bool IsToggle { get; set; }

    private void Init()
    {
      BackColor = Theme.ButtonBackColor;
      ReadOnly = false;
      if (!Alignment.HasValue)
        Alignment = HorizontalAlignment.Center;
    }
  }
}
