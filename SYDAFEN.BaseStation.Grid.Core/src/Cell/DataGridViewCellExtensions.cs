using System;
using System.Windows.Forms;

using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.BaseStation.Grid.Core.Cell
{
    public static class DataGridViewCellExtensions
    {
        #region Methods
        /// <summary>
        /// Ctrl+period handler: commits the edit, then writes the metadata default straight into
        /// the bound item. Returns false when no default exists.
        /// </summary>
        internal static bool HandleDefaultValueKey(this DataGridViewCell cell, PropertyMetadata metadata)
        {
            var handled = false;

            if (metadata.HasDefaultValue)
            {
                // Numeric text cells other than date, month or year take the default only when
                // they are empty, so a typed number is not overwritten.
                handled =
                            // Handle all non-text box cells.
                            !(cell is DataGridViewTextBoxCell) ||

                            // Handle all non-numeric columns.
                            !metadata.NumericType.HasValue ||

                            // Handle date.
                            metadata.NumericType == Numeric.D ||

                            // Handle month.
                            metadata.NumericType == Numeric.M ||

                            // Handle year.
                            metadata.NumericType == Numeric.Y ||

                            // Handle empty cells.
                            cell.Value == null ||
                            ((string)cell.FormattedValue).IsNullOrWhiteSpace();

                if (handled)
                {
                    cell.DataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    cell.DataGridView.NotifyCurrentCellDirty(true);
                    // The write is posted to run after the commit so the commit cannot replace the
                    // default with the old edited text.
                    cell.DataGridView.BeginInvoke(new Action(() =>
                    {
                        cell.OwningRow.DataBoundItem.SetValue(cell.OwningColumn.DataPropertyName, metadata.DefaultValue);
                    }));
                }
            }

            return handled;
        }

        /// <summary>
        /// Validates numeric for a datagridview cell.
        /// </summary>
        /// <param name="dgvC">DataGridViewCell.</param>
        /// <param name="ky">Keys</param>
        /// <param name="allowDecimals">Whether the value allows decimal input</param>
        /// <returns>Whether the input was not valid (based on whether the adding of the character would break validation</returns>
        internal static bool ValidateNumeric(this DataGridViewCell dgvC, Keys ky, bool allowDecimals)
        {
            // Get the text value of the cell.
            var cellText = dgvC.EditedFormattedValue.ToString();

            // Is the input a back space, delete, arrow, Home, End or Tab key?
            bool controlKey = ky ==
                              Keys.Back ||
                              ky == Keys.Delete ||
                              ky == Keys.Left ||
                              ky == Keys.Right ||
                              ky == Keys.End ||
                              ky == Keys.Home ||
                              ky == Keys.Tab ||
                              ky == Keys.Return
            ;

            // Is the input a number
            bool isNumber = ky ==
                            Keys.NumPad0 ||
                            ky == Keys.NumPad1 ||
                            ky == Keys.NumPad2 ||
                            ky == Keys.NumPad3 ||
                            ky == Keys.NumPad4 ||
                            ky == Keys.NumPad5 ||
                            ky == Keys.NumPad6 ||
                            ky == Keys.NumPad7 ||
                            ky == Keys.NumPad8 ||
                            ky == Keys.NumPad9 ||
                            ky >= Keys.D0 && ky <= Keys.D9;

            // is the character a decimal point
            bool isDecimal = ky == Keys.Decimal;

            // is there already a decimal point in the cell
            bool decimalInCell = dgvC.Value != null && cellText.Contains(".");

            // Returns true to reject the key; a decimal point is accepted only once and only when
            // decimals are allowed.
            return !(controlKey || isNumber || (isDecimal && allowDecimals && !decimalInCell));
        }

        /// <summary>
        /// Same check, but with a limit on decimal places instead of a yes/no flag.
        /// </summary>
        internal static bool ValidateNumeric(this DataGridViewCell dgvC, Keys ky, int maximumDecimals)
        {
            // Get the text value of the cell.
            var cellText = dgvC.EditedFormattedValue.ToString();

            // Is the input a back space, delete, arrow, Home, End or Tab key?
            bool controlKey = ky ==
                              Keys.Back ||
                              ky == Keys.Delete ||
                              ky == Keys.Left ||
                              ky == Keys.Right ||
                              ky == Keys.End ||
                              ky == Keys.Home ||
                              ky == Keys.Tab ||
                              ky == Keys.Return
            ;

            // Is the input a number
            bool isNumber = ky ==
                            Keys.NumPad0 ||
                            ky == Keys.NumPad1 ||
                            ky == Keys.NumPad2 ||
                            ky == Keys.NumPad3 ||
                            ky == Keys.NumPad4 ||
                            ky == Keys.NumPad5 ||
                            ky == Keys.NumPad6 ||
                            ky == Keys.NumPad7 ||
                            ky == Keys.NumPad8 ||
                            ky == Keys.NumPad9 ||
                            ky >= Keys.D0 && ky <= Keys.D9;

            // is the character a decimal point
            bool isDecimal = ky == Keys.Decimal;

            // is there already a decimal point in the cell
            bool decimalInCell = dgvC.Value != null && cellText.Contains(".");

            // Digits after the point, e.g. "12.345" gives 3.
            int decimalsPresent = !decimalInCell ? 0 : cellText.Substring(1 + cellText.IndexOf('.')).Length;

            // A digit typed after the point is accepted only while fewer than the limit are
            // present, and a point only when the limit allows decimals.
            return !(controlKey || (isNumber && (!decimalInCell || decimalsPresent < maximumDecimals || !dgvC.TypesAfterDecimal(cellText))) || (isDecimal && decimalsPresent < maximumDecimals && !decimalInCell));
        }

        /// <summary>
        /// True when a digit typed now lands after the decimal point: the editing text box's caret
        /// is past the point and no selected text is replaced.
        /// </summary>
        private static bool TypesAfterDecimal(this DataGridViewCell dgvC, string text)
        {
            return dgvC.DataGridView?.EditingControl is TextBoxBase box && box.SelectionLength == 0 && box.SelectionStart > text.IndexOf('.');
        }

        /// <summary>
        /// Character version for KeyPress; any control character is accepted, not only the keys
        /// listed in the key versions.
        /// </summary>
        internal static bool ValidateNumeric(this DataGridViewCell dgvC, char ch, bool allowDecimals)
        {
            // Get the text value of the cell.
            var cellText = dgvC.EditedFormattedValue.ToString();

            // Is the input a back space, delete, arrow, Home, End or Tab key?
            bool controlKey = Char.IsControl(ch);

            // Is the input a number
            bool isNumber = Char.IsDigit(ch);

            // is the character a decimal point
            bool isDecimal = ch == '.';

            // is there already a decimal point in the cell
            bool decimalInCell = dgvC.Value != null && cellText.Contains(".");

            return !(controlKey || isNumber || (isDecimal && allowDecimals && !decimalInCell));
        }

        /// <summary>
        /// Returns true to reject the character; control characters always pass, digits while within the decimal limit.
        /// </summary>
        internal static bool ValidateNumeric(this DataGridViewCell dgvC, char ch, int maximumDecimals)
        {
            // Get the text value of the cell.
            var cellText = dgvC.EditedFormattedValue.ToString();

            // Is the input a back space, delete, arrow, Home, End or Tab key?
            bool controlKey = Char.IsControl(ch);

            // Is the input a number
            bool isNumber = Char.IsDigit(ch);

            // is the character a decimal point
            bool isDecimal = ch == '.';

            // is there already a decimal point in the cell
            bool decimalInCell = dgvC.Value != null && cellText.Contains(".");

            // how many decimals are in the cell currently
            int decimalsPresent = !decimalInCell ? 0 : cellText.Substring(1 + cellText.IndexOf('.')).Length;

            bool invalid = !controlKey && !isNumber && (!isDecimal || decimalInCell);

            if (invalid)
            {
                return invalid; // not a control key or number, and not the first decimal point in the cell
            }
            else if (!controlKey && !isNumber)
            {
                // Reached only for the first decimal point.
                return !isDecimal || decimalsPresent >= maximumDecimals || decimalInCell;
            }
            else
            {
                return isNumber && decimalInCell && decimalsPresent >= maximumDecimals && dgvC.TypesAfterDecimal(cellText); // control key, or number within the decimal limit
            }
        }
        #endregion Methods
    }
}
