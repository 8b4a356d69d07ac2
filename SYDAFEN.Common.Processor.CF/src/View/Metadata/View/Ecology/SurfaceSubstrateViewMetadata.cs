/*
 * Describes the surface substrate screen for a transect. The constructor sets title, tooltip and
 * messages. Each property builds new metadata on every read: single controls for azimuth, total
 * and observed length and comments, bound to the transect's ClassMetadata, plus a four-column grid
 * whose columns bind to a separate SurfaceSubstrateMetadata. Nothing is cached, so a change to a
 * returned object is not seen by later reads.
 */
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using DomainTransectMetadata = SYDAFEN.Common.Domain.Metadata.Ecology.TransectMetadata;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
    public class SurfaceSubstrateViewMetadata : ClassViewMetadata<DomainTransectMetadata>
    {
        public SurfaceSubstrateViewMetadata()
        {
            ErrorMsg = "Unable to save the surface substrate data.";
            Label = "Surface Substrates";
            Tag = Label;
            this.ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Surface Substrates ...";
        }

        public ControlMetadata Azimuth
        {
            get
            {
                var result = new ControlMetadata(ClassMetadata.Azimuth)
                {
                    Label = "Azm.",
                    Section = 1,
                    ToolTip = new TextToolTip("Enter " + Name)
                };
                return result;
            }
        }

        /// <summary>
        /// Virtual, so a derived screen can replace the comment box, unlike the other properties
        /// here.
        /// </summary>
        public virtual ControlMetadata Comments
        {
            get
            {
                var result = new ControlMetadata(ClassMetadata.Comments)
                {
                    Label = "Transect Comments:",
                    Multiline = true,
                    Section = 10,
                    ToolTip = new TextToolTip("Enter surface substrate transect comments.")
                };
                return result;
            }
        }

        public ControlMetadata Length
        {
            get
            {
                var result = new ControlMetadata(ClassMetadata.Length)
                {
                    Format = "F1",
                    Label = "Tot. Len.",
                    ToolTip = new TextToolTip("Enter " + Name)
                };
                return result;
            }
        }

        public ControlMetadata ObservedLength
        {
            get
            {
                // Binds to the SubstrateObservedLength member of the transect metadata, not to the
                // grid's metadata.
                var result = new ControlMetadata(ClassMetadata.SubstrateObservedLength)
                {
                    Format = "F1",
                    Label = "Obs. Len.",
                    ToolTip = new TextToolTip("Enter " + Name)
                };
                return result;
            }
        }

        public GridMetadata SurfaceSubstrateGrid
        {
            get
            {
                int i = 0;
                // The grid's columns take their members from this new SurfaceSubstrateMetadata
                // rather than from ClassMetadata, which is the transect metadata.
                var md = new SurfaceSubstrateMetadata();
                var result = new GridMetadata { Name = "Surface Substrate", Section = 5 };
                // i++ gives the columns indexes 0 to 3 in Add order. All four are frozen in
                // section 1, and their widths total 60 + 55 + 55 + 65 = 235.
                result.Columns.Add(new ColumnMetadata(md.StationNumber)
                {
                    ColumnVisibility = ColumnVisibility.Frozen,
                    Index = i++,
                    Section = 1,
                    ToolTip = new TextToolTip("Enter the station number."),
                    Width = 60
                });
                result.Columns.Add(new ColumnMetadata(md.SubstrateType)
                {
                    ColumnVisibility = ColumnVisibility.Frozen,
                    Index = i++,
                    Section = 1,
                    ToolTip = new TextToolTip("Enter the type."),
                    Width = 55
                });
                result.Columns.Add(new ColumnMetadata(md.Limit)
                {
                    ColumnVisibility = ColumnVisibility.Frozen,
                    Index = i++,
                    Section = 1,
                    ToolTip = new TextToolTip("Enter the limit."),
                    Width = 55
                });
                result.Columns.Add(new ColumnMetadata(md.Depth)
                {
                    ColumnVisibility = ColumnVisibility.Frozen,
                    Index = i++,
                    Section = 1,
                    ToolTip = new TextToolTip("Enter the depth."),
                    Width = 65
                });
                return result;
            }
        }
    }
}
