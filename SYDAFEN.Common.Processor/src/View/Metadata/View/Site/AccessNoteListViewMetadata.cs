/*
 * Describes the list form of access notes: captions set in the constructor, a two-column grid and
 * four buttons in section 10. It extends the single-note metadata, using that class's odometer
 * controls as the sources of the grid columns and replacing its reset button. Every property
 * builds a new metadata object on each read, so changes made to a returned object do not carry
 * over to the next read.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Site
{
  /// <summary>
  /// Summary description for AccessNoteListView.
  /// </summary>
  public class AccessNoteListViewMetadata : AccessNoteViewMetadata
  {
    #region Constructors (1) 

    /// <summary>
    /// Label is assigned first because Tag and the tooltip are both taken from it; moving those
    /// lines above it would copy "Access Note", the value left by the base constructor.
    /// </summary>
    protected AccessNoteListViewMetadata()
    {
      Label = "Access Notes";
      Tag = Label;
      ToolTip = new TextToolTip(Label);
      SaveMsg = "Saving Access Notes...";
      ErrorMsg = "Unable to save Access Notes.";
    }

    #endregion Constructors 

    #region Properties (5) 

    public GridMetadata AccessNotesGrid
    {
      get
      {
        // Running column counter: the first column takes 0 through i++, leaving i at 1, and the
        // second column takes that 1, so the columns are indexed 0 and 1.
        var i = 0;

        return new GridMetadata
               {
                 Name = "Access Notes",
                 Section = 5,
                 Columns = {
                             new ColumnMetadata(OdometerReading)
                             {
                               Index = i++,
                               Section = 5,
                               ColumnVisibility = ColumnVisibility.Frozen,
                               Width = 100,
                             },
                             new ColumnMetadata(OdometerIncrement)
                             {
                               Index = i,
                               Section = 5,
                               ColumnVisibility = ColumnVisibility.Frozen,
                               Width = 75,
                             }
                           },
               };
      }
    }

    /// <summary>
    /// The insert, reset and delete buttons all sit in section 10, set CanUndo to false and show
    /// their function key in the caption.
    /// </summary>
    public ButtonMetadata BtnInsertBelow
    {
      get
      {
        return new ButtonMetadata
               {
                 CanUndo = false,
                 Label = "Ins. Below F5",
                 Name = "_btnInsertBelow",
                 Section = 10,
               };
      }
    }

    public ButtonMetadata BtnInsertAbove
    {
      get
      {
        return new ButtonMetadata
               {
                 CanUndo = false,
                 Label = "Ins. Above F3",
                 Name = "_btnPhoto",
                 Section = 10,
               };
      }
    }

    /// <summary>
    /// Replaces the base button without calling base, so this version has F2 in its caption, sits
    /// in section 10 and carries no tooltip, while the base version shows F8 with a tooltip.
    /// </summary>
    public override ButtonMetadata BtnResetToZero
    {
      get
      {
        return new ButtonMetadata
               {
                 CanUndo = false,
                 Label = "Reset to 0 F2",
                 Name = "_btnResetToZero",
                 Section = 10,
               };
      }
    }

    public ButtonMetadata BtnDelete
    {
      get
      {
        return new ButtonMetadata
               {
                 CanUndo = false,
                 Label = "Delete F6",
                 Name = "_btnDelete",
                 Section = 10,
               };
      }
    }

    #endregion Properties 
  }
}
