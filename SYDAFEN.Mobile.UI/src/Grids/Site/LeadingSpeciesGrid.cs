/*
 * Shows the bound LeadingSpeciesVm items as rows of a seven-column DataTable. InitGrid sets a
 * table style mapped to the name LeadingSpecies, and LoadGrid builds a fresh table from the
 * collection, assigns it as DataSource and sets every column to width 50. Remove changes only the
 * collection, so the grid shows the change after LoadGrid runs again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using SYDAFEN.Mobile.UI.Grids.Core;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Processor.Core;


namespace SYDAFEN.Mobile.UI.Grids.Site
{
    class LeadingSpeciesGrid : DataGridCollection<IdSelfTrackingCollection<LeadingSpeciesVm>, LeadingSpeciesVm>
    {
        private DataTable Table
        {
            // A new table with the seven column names is built on each read; LoadGrid clones it
            // for an empty copy.
            get { return new DataTable { Columns = { "Quadrant", "Type", "Sector", "Tree#", "Species", "DBH", "CC" } }; }
        }

        #region Methods

       
        internal void InitGrid()
        {
            TableStyles.Clear();
            var tableStyle = new DataGridTableStyle();            
            AddTextCol(tableStyle, "Quadrant", "Quadrant", string.Empty, 185, false);
            AddTextCol(tableStyle, "Type", "Type", string.Empty, 45, false);
            AddTextCol(tableStyle, "Sector", "Sector", string.Empty, 60, false);
            AddTextCol(tableStyle, "Tree#", "Tree#", string.Empty, 50, false);
            AddTextCol(tableStyle, "Species", "Species", string.Empty, 60, false);
            AddTextCol(tableStyle, "DBH", "DBH", string.Empty, 50, false);
            AddTextCol(tableStyle, "CC", "CC", string.Empty, 40, false);
            tableStyle.MappingName = "LeadingSpecies";
            TableStyles.Add(tableStyle);
        }

        internal void LoadCollection(ref DataTable dt)
        {
            // One row per item in collection order, so row i matches Collection[i].
            for (int i = 0; i < Collection.Count; i++)
            {
                LeadingSpeciesVm leading = Collection[i];
                // A missing or infinite diameter shows as a dash; e.g. null or positive infinity
                // both give "-", while 12.5 stays 12.5.
                object dia = "-";
                if (leading.Diameter != null && !float.IsInfinity(leading.Diameter.Value))
                {
                    dia = leading.Diameter;
                }
                // Values stay in the same order as the columns of Table.
                var row = new object[]
					{
						leading.QuadrantLabel, 
                        leading.LeadingCode,
						leading.Sector,
                        leading.TreeNumber,
                        leading.Species,
						dia,
						leading.CrownClass
					};
                dt.Rows.Add(row);
            }
        }

        internal void LoadGrid()
        {
            DataTable dt = Table.Clone();
            LoadCollection(ref dt);
            DataSource = dt;
            // Seven entries, one per column in Table order; the lambda reads them by a counter
            // that advances once per column.
            var widths = new[] { 50, 50, 50, 50, 50, 50, 50 };
            var colIndex = 0;
            Columns.ForEach(col =>
            {
                var width = widths[colIndex];
                col.Width = width;
                colIndex++;
            });
        }


        public void Remove(int index)
        {
            Collection.RemoveAt(index);
        }

        public void Remove(LeadingSpeciesVm item)
        {
            Collection.Remove(item);
        }
        #endregion
    }
}
