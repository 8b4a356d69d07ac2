using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.UI.Grid.Columns;

namespace SYDAFEN.Common.UI.Grid.Core
{
  /// <summary>
  /// Wraps the <see cref="DataGridTableStyle"/> class and provides for a more concise definition
  /// of <see cref="DataGrid"/> <see cref="DataGridColumnStyle"/> items.
  /// </summary>
  internal class Grid
  {
    /// <summary>
    /// The <see cref="Color"/> of the row that has conditional painting.
    /// </summary>
    public static Color _AltRowColor = System.Drawing.Color.Green;

    /// <summary>
    /// The base mapping name for the grid styles.
    /// </summary>
    private readonly string _mapping;

    /// <summary>
    /// The owning wrapped <see cref="DataGridBase"/>.
    /// </summary>
    private readonly DataGridBase _owner;

    /// <summary>
    /// Initializes a new instance of the <see cref="Grid"/> class.
    /// </summary>
    /// <param name="owner">The owner.</param>
    /// <param name="mapping">The mapping.</param>
    public Grid(DataGridBase owner, string mapping)
    {
      // The style is created here, but it only reaches the grid when FinalizeColumns runs.
      _owner = owner;
      Styles = new DataGridTableStyle();
      _mapping = mapping;
    }

    /// <summary>
    /// The DataGrid's internal <see cref="DataGridTableStyle"/>.
    /// </summary>
    /// <value>The styles.</value>
    public DataGridTableStyle Styles { get; private set; }

    /// <summary>
    /// Adds a read-only text column to the <see cref="Styles"/>.
    /// </summary>
    public void AddTextCol(string field, string caption, string format, int width, bool enabled)
    {
      DataGridCustomTextBoxColumn dgtc = new DataGridCustomTextBoxColumn();
      dgtc.DataGrid = _owner;
      dgtc.Format = format;
      dgtc.FormatInfo = null;
      dgtc.HeaderText = caption;
      dgtc.MappingName = field;
      dgtc.NullText = string.Empty;
      dgtc.Width = Width(width);
      // Columns added through this wrapper are always read-only; the enabled parameter is ignored.
      dgtc.ReadOnly = true;
      Styles.GridColumnStyles.Add(dgtc);
    }

    /// <summary>
    /// Indicates that discrete text column addition is done and the <see cref="Styles"/> will be
    /// added to the grid's collection.
    /// </summary>
    public void FinalizeColumns()
    {
      // The mapping name must match the bound table's name, or the grid ignores this style.
      Styles.MappingName = _mapping;
      _owner.TableStyles.Add(Styles);
    }

    /// <summary>
    /// Indicates that discreet text column addition is begining and that the grid's existing
    /// <see cref="DataGridTableStyle"/> collection will be cleared.
    /// </summary>
    public void StartColumns()
    {
      // Removes every existing table style, including styles added through other Grid instances
      // for the same owner.
      _owner.TableStyles.Clear();
    }

    /// <summary>
    /// Transform the desired pixel width to the width property of the discrete <see cref="DataGridColumnStyle"/>.
    /// </summary>
    /// <remarks>
    /// At some point, this will need to be changed to accommodate zoom percentages that are
    /// greater than 100.  It will be a complicated task that will require padding intuition and
    /// character size predictability.  It might however be easier and more effective to create a
    /// new UI component.
    /// </remarks>
    /// <param name="w">The desired pixels for the column.</param>
    /// <returns>The transformed pixel width number.</returns>
    public static int Width(int w)
    {
      // For decent viewing of data in p8, doubling the pixels helped a lot.
      return w * 2;
    }
  }
}
