/*
 * Extends the tagged grid with lazily resolved services and builds grid table styles from
 * GridMetadata column descriptions. Both SetMetadata methods walk the metadata columns in order,
 * copy widths onto the grid's custom columns one by one, and register a text column per accepted
 * entry through AddTextCol2 on a new DataGridTableStyle, which is then added to TableStyles.
 * DynamicView climbs the parent chain to the nearest IDynamicView container and hands view
 * navigation to it, passing this grid as the source.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Grid.Columns;
using SYDAFEN.Common.UI.Grid.Core;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.UI.View.Core;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Mobile.UI.Grids.Core
{
    internal class TaggedMetadataDataGrid : TaggedDataGrid
    {
        private IGlobal _global;
        private IViewManager _viewManager;

        protected IGlobal Global
        {
            // Resolved from Injector on first read and cached, so later reads reuse the same
            // instance.
            get { return _global ?? (_global = Injector.Resolve<IGlobal>()); }
        }

        public GridMetadata Metadata { get; set; }

        protected IViewManager ViewManager
        {
            get { return _viewManager ?? (_viewManager = Injector.Resolve<IViewManager>()); }
        }

        protected ViewInfo DynamicView(System.Type nextViewType, string nextViewName,
            System.Guid instanceId, System.Type instanceType)
        {
            Control c = Parent;

            // The search starts at Parent, so the grid itself is never tested; it stops at the
            // first ancestor that implements IDynamicView.
            while(!(c is IDynamicView))
            {
                c = c.Parent;
            }

            return ((IDynamicView) c).DynamicView(this, nextViewType, nextViewName,
                instanceId, instanceType);
        }

        public virtual void SetMetadata(GridMetadata metadata)
        {
            int index = 0;
            var columns = this.Columns as List<DataGridCustomColumnBase>;
            DataGridTableStyle dataGridTableStyle = new DataGridTableStyle();
            
            foreach (ColumnMetadata column in metadata.Columns)
            {
                // The index advances only for entries that have a width, so entries without one
                // don't consume a grid column; widths 80, null, 60 set columns 0 and 1.
                if(column.Width != null && index < columns.Count)
                {
                    columns[index++].Width = column.Width.Value;
                    AddTextCol2(dataGridTableStyle, column.Property, column.Label, null, column.Width.HasValue ? column.Width.Value : 0, true, column);
                }
            }

            // Nothing is cleared first, so each call adds one more table style to any already
            // present.
            TableStyles.Add(dataGridTableStyle);
        }

        public virtual void SetMetadata2(GridMetadata metadata)
        {
            // Clearing first makes repeated calls replace the table style instead of adding to it.
            TableStyles.Clear();

            int index = 0;
            var columns = this.Columns as List<DataGridCustomColumnBase>;
            DataGridTableStyle dataGridTableStyle = new DataGridTableStyle();

            foreach (ColumnMetadata column in metadata.Columns)
            {
                // Only an empty-string label is excluded here; a null label still passes this
                // check.
                if (column.Width != null && column.Label != string.Empty)
                {
                    AddTextCol2(dataGridTableStyle, column.Property, column.Label, null, column.Width.Value, true, column);
                    // AddTextCol2 has just added a custom column, so index stays within the
                    // custom columns.
                    columns[index++].Width = column.Width.Value;
                }
            }
            TableStyles.Add(dataGridTableStyle);
        }
    }
}
