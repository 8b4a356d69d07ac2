/*
 * Shows validation results in a grid whose schema comes from the shared "Validation" table in
 * Program._Data, always through an empty clone of it. InitGrid sets up four column styles and then
 * calls LoadGrid to bind a fresh clone. InsertRow keeps the bound table and Collection in step at
 * the same index. Insert and both Remove overloads change only Collection, not the displayed rows.
 */
using System.Data;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.UI.Main;

namespace SYDAFEN.Mobile.UI.Grids.Site
{
    internal class ValidationResultsGrid : ValidationResultsCollection<IdSelfTrackingCollection<ValidationResult>, ValidationResult>
    {
        /// <summary>
        /// The table is looked up by name on every access, so it follows whatever Program._Data
        /// holds at that moment.
        /// </summary>
        private DataTable Table { get { return Program._Data.Tables["Validation"]; } }

        internal void InitGrid()
        {
            TableStyles.Clear();

            var style = new DataGridTableStyle();
            AddTextCol(style, "Status", "Status", null, 45, false);
            AddTextCol(style, "Problem", "Problem", null, 795, false);
            AddTextCol(style, "Form", "Form", null, 80, false);
            AddTextCol(style, "Id", "Id", null, 100, false);
            // This must match the bound table's TableName for the styles to apply. A clone keeps
            // the name "Validation".
            style.MappingName = "Validation";
            TableStyles.Add(style);

            LoadGrid();            
            Focus();

        }

        public void Insert(int index, ValidationResult item)
        {
            Collection.Insert(index, item);
        }

        public void InsertRow(int index, ValidationResult validationResult)
        {
            // Requires DataSource to already be a DataTable, which means LoadGrid or
            // LoadCollection must have run first. Otherwise the cast throws.
            var row = ((DataTable)DataSource).NewRow();

            object[] ticketData = { validationResult.ErrorType, validationResult.Message, validationResult.ViewName, validationResult.ValidationId };
            // ItemArray assigns values by position, so the table's columns must follow this same
            // order: ErrorType, Message, ViewName, ValidationId.
            row.ItemArray = ticketData;

            var dataTable = (DataTable)DataSource;
            dataTable.Rows.InsertAt(row, index);

            Collection.Insert(index, validationResult);
        }

        internal void LoadGrid()
        {
            // Cloning copies only the schema, so the shared table's rows are never touched or
            // shown.
            DataTable dt = Table.Clone();

            LoadCollection(ref dt);

            DataSource = dt;
        }

        /// <summary>
        /// Rows are built from the argument alone, and Collection is left unchanged.
        /// </summary>
        public void LoadCollection(IIdSelfTrackingCollection<ValidationResult> validations)
        {
            DataTable dt = Table.Clone();

            validations.ForEach(v => {
                object[] values = { v.ErrorType, v.Message, v.ViewName, v.ValidationId };
                dt.Rows.Add(values);
            });

            DataSource = dt;
        }

        public void Remove(int index)
        {
            Collection.RemoveAt(index);
        }

        public void Remove(ValidationResult item)
        {
            Collection.Remove(item);
        }
    }
}
