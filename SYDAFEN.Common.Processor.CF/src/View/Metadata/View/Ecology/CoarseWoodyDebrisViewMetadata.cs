/*
 * Describes the coarse woody debris transect form. The constructor sets its labels and its save
 * and error messages. Each property builds fresh metadata on every read: either a ControlMetadata
 * bound to a field of ClassMetadata, or a GridMetadata whose columns wrap piece or small-debris
 * field metadata. Grid columns take consecutive Index values from a local counter, and the Section
 * numbers set here run from 1 for azimuth, through 5 and 7 for the grids, to 10 for comments.
 */
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.ViewModel.Metadata.Ecology;
using CommentedTransectMetadata = SYDAFEN.Common.Domain.Metadata.Core.CommentedClassMetadata<SYDAFEN.Common.Domain.Data.Transect>;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
    public class CoarseWoodyDebrisViewMetadata : ClassViewMetadata<TransectMetadata>
    {
        public CoarseWoodyDebrisViewMetadata()
        {
            ErrorMsg = "Unable to save the Coarse Woody Debris data.";
            Label = "Coarse Woody Debris";
            // Tag and the form tooltip reuse Label, so renaming the form changes all three.
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Coarse Woody Debris ...";
        }

        public ControlMetadata Azimuth { get {
                // Name on the right side of an object initializer resolves to this view metadata's
                // Name, not the new control's. Every "Enter " tooltip built this way therefore
                // shows the same text.
                var labelConfig = new ControlMetadata(ClassMetadata.Azimuth)
                {
                    Label = "Azm.",
                    Section = 1,
                    ToolTip = new TextToolTip("Enter " + Name)
                };
                return labelConfig;
            } }

        /// <summary>
        /// Rebuilt on each read, so changes made to a returned grid are not seen on later reads.
        /// </summary>
        public GridMetadata CoarseWoodyDebrisGrid
        {
            get
            {              
                // Post-increment numbers the columns 0 to 11 in the order they are added.
                int indexCounter = 0;

                var gridMetadata = new GridMetadata {
                    MaxRows = 20,
                    Name = "Coarse Woody Debris",
                    Section = 5
                };

                // A new piece metadata instance is created on each read and supplies the field
                // metadata each column binds to.
                var piece = new CoarseWoodyDebrisPieceMetadata();

                gridMetadata.Columns.Add(new ColumnMetadata(piece.SequenceNumber) { ToolTip = new TextToolTip("The piece number (sequence)."), ReadOnly = true, Index = indexCounter++, Section = 1, Width = 55 });
                // Shape, IsMerchantable and WasLikelyRemoved are the three toggle CodeButton
                // columns.
                gridMetadata.Columns.Add(new ColumnMetadata(piece.Shape) { ColumnType = Metadata.Core.ColumnType.CodeButton, Index = indexCounter++, IsToggle = true, Section = 1, ToolTip = new TextToolTip("Enter the shape."), Width = 65 });
                gridMetadata.Columns.Add(new ColumnMetadata(piece.Species) { HasTool = true, ToolTip = new TextToolTip("Enter the species."), Index = indexCounter++, Section = 1, Width = 75 });
          
                // F1 shows one decimal place, so 12.34 displays as 12.3.
                gridMetadata.Columns.Add(new ColumnMetadata(piece.DiameterOrHorizontalLength) { ToolTip = new TextToolTip("Enter the Diameter (round) or H.Length O/W."), Format = "F1", Index = indexCounter++, Section = 1, Width = 90 });
                gridMetadata.Columns.Add(new ColumnMetadata(piece.Depth) { ToolTip = new TextToolTip("Enter the depth."), Format = "F1", Index = indexCounter++, Section = 1, Width = 65 });
                gridMetadata.Columns.Add(new ColumnMetadata(piece.Length) { ToolTip = new TextToolTip("Enter the length."), Format = "F1", Index = indexCounter++, Section = 1, Width = 70 });

                gridMetadata.Columns.Add(new ColumnMetadata(piece.SoundWoodPercent) { ToolTip = new TextToolTip("Enter the percent sound wood."), Index = indexCounter++, Section = 1, Width = 75 });
                gridMetadata.Columns.Add(new ColumnMetadata(piece.AtTransectDecayClass) { HasTool = true, ToolTip = new TextToolTip("Enter the decay class."), Index = indexCounter++, Section = 1, Width = 55 });
                gridMetadata.Columns.Add(new ColumnMetadata(piece.TiltAngle) { Index = indexCounter++, Section = 1, ToolTip = new TextToolTip("Enter the tilt angle."), Width = 45 });

                gridMetadata.Columns.Add(new ColumnMetadata(piece.IsMerchantable) { ColumnType = Metadata.Core.ColumnType.CodeButton, Index = indexCounter++, IsToggle = true, Section = 1, ToolTip = new TextToolTip("Indicate if merchantable."), Width = 60 });
                gridMetadata.Columns.Add(new ColumnMetadata(piece.WasLikelyRemoved) { ColumnType = Metadata.Core.ColumnType.CodeButton, Index = indexCounter++, IsToggle = true, Section = 1, ToolTip = new TextToolTip("Indicate if was likely removed."), Width = 60 });

                // The last column reads indexCounter without ++, which gives it index 11. A column
                // appended after it needs the increment added back here, or both columns share
                // index 11.
                gridMetadata.Columns.Add(new ColumnMetadata(piece.EntirePieceDecayClass) { Index = indexCounter, Section = 1, Width = 95, ToolTip = new TextToolTip("Enter the piece decay class.") });
               
                return gridMetadata;
            }
        }

        /// <summary>
        /// The cast through the CommentedTransectMetadata alias throws InvalidCastException if
        /// ClassMetadata is not a CommentedClassMetadata of Transect.
        /// </summary>
        public virtual ControlMetadata Comments
        {
            get
            {
                var labelConfig = new ControlMetadata(((CommentedTransectMetadata)ClassMetadata).Comments) { Label = "Transect Comments:", Multiline = true, Section = 10, ToolTip = new TextToolTip("Enter coarse woody debris transect comments.") };
                return labelConfig;
            }
        }

        public ControlMetadata CwdObservedLength
        {
            get
            {
                // Unlike Azimuth, the three length controls set no Section.
                var labelConfig = new ControlMetadata(ClassMetadata.CwdObservedLength)
                {
                    Format = "F1",
                    Label = "CWD Obs. Len.",
                    ToolTip = new TextToolTip("Enter " + Name)
                };
                return labelConfig;
            }
        }

        public ControlMetadata Length
        {
            get
            {
                var labelConfig = new ControlMetadata(ClassMetadata.Length)
                {
                    Format = "F1",
                    Label = "Tot. Len.",
                    ToolTip = new TextToolTip("Enter " + Name)
                };
                return labelConfig;
            }
        }

        public GridMetadata SmallWoodyDebrisGrid
        {
            get
            {
                int indexCounter = 0;

                // New rows and deletes are turned off and MaxRows is 1, so the tally is edited in
                // a single row.
                var gridMetadata = new GridMetadata {
                    AllowDeleteRows = false,
                    AllowNewRows = false,
                    Label = "Small Woody Debris Tally",
                    MaxRows = 1,
                    Name = "Small Woody Debris",
                    Section = 7
                };

                var sWoodyVm = new SmallWoodyDebrisVmMetadata();

                gridMetadata.Columns.Add(new ColumnMetadata(sWoodyVm.DecayClass) { ColumnVisibility = Metadata.Core.ColumnVisibility.Frozen, Index = indexCounter++, Section = 1, Width = 75, ToolTip = new TextToolTip("Enter the decay class.") });
                // "\r\n" splits the header over two lines. The three counts cover pieces of 1.1 to
                // 3.0, 3.1 to 5.0 and 5.1 to 7.5 cm.
                gridMetadata.Columns.Add(new ColumnMetadata(sWoodyVm.PieceCount1) { ColumnVisibility = Metadata.Core.ColumnVisibility.Frozen, Index = indexCounter++, Label = "1.1 to\r\n3.0 cm.", Section = 1, ToolTip = new TextToolTip("Enter the count (1.1 to 3.0 cm)."), Width = 75 });
                gridMetadata.Columns.Add(new ColumnMetadata(sWoodyVm.PieceCount2) { ColumnVisibility = Metadata.Core.ColumnVisibility.Frozen, Index = indexCounter++, Label = "3.1 to\r\n5.0 cm.", Section = 1, ToolTip = new TextToolTip("Enter the count (3.1 to 5.0 cm)."), Width = 75 });
                // As in the piece grid, the final column takes indexCounter without ++, so the
                // four columns get indexes 0 to 3.
                gridMetadata.Columns.Add(new ColumnMetadata(sWoodyVm.PieceCount3) { ColumnVisibility = Metadata.Core.ColumnVisibility.Frozen, Index = indexCounter, Label = "5.1 to\r\n7.5 cm.", Section = 1, ToolTip = new TextToolTip("Enter the count (5.1 to 7.5 cm)."), Width = 75 });

                return gridMetadata;
            }
        }

        /// <summary>
        /// Built like CwdObservedLength, with a one-decimal format and the shared Name-based
        /// tooltip.
        /// </summary>
        public ControlMetadata SwdObservedLength
        {
            get
            {
                var labelConfig = new ControlMetadata(ClassMetadata.SwdObservedLength)
                {
                    Format = "F1",
                    Label = "SWD Obs. Len.",
                    ToolTip = new TextToolTip("Enter " + Name)
                };
                return labelConfig;
            }
        }
    }
}
