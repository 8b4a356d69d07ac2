/*
 * Grid of access notes in which column 0 holds a cumulative odometer reading and column 1 the
 * increment from the nearest earlier row that has a reading. Editing either column works out the
 * other one on that row, then the increment of the nearest later row with a reading; rows without
 * a reading are skipped when looking back or forward. A cleared reading clears its increment and
 * re-derives the next reading row through AdjustForNull. Adding or deleting rows renumbers
 * SequenceNumber, and SetCurrentRowToZero and SetOdometerReadings recompute all increments from
 * the readings alone.
 */
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Utility.Numerics;
using DataGridViewCellEventArgs = SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewCellEventArgs;
using DataGridViewCellCollection = SYDAFEN.Mobile.Grid.Cells.DataGridViewCellCollection;

namespace SYDAFEN.Common.Grid.Site
{
    public class AccessNotesGrid : SelfTrackingGridView<SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.AccessNote>, SYDAFEN.Common.Domain.Data.AccessNote>    {

        public bool _IsLoading = true;

        /// <summary>
        /// Only rows with a reading take part. The first of them keeps its increment, and a row
        /// reading zero keeps its increment but is still the previous value for the next row.
        /// Example: readings 10, none, 15, 0, 22 give 15 an increment of 5 and 22 an increment of
        /// 22.
        /// </summary>
        private void CalculateAllOdometerReadings()
        {
            AccessNote[] accessNotes = (from an in Collection
                                        where an.OdometerReading.HasValue
                                        select an).ToArray();

            for (int accessNoteIndex = 1; accessNoteIndex < accessNotes.Count(); accessNoteIndex++)
            {
                AccessNote accessNote = accessNotes[accessNoteIndex];
                if (!accessNote.OdometerReading.EqualsZero())
                    accessNote.OdometerIncrement = accessNote.OdometerReading - accessNotes[accessNoteIndex - 1].OdometerReading;
            }
            Invalidate();
        }

        /// <summary>
        /// Handles an edit of column 1: derives this row's reading from its increment, then
        /// corrects the increment of the next row that has a reading. It does nothing past the end
        /// of the collection or when the increment is null.
        /// </summary>
        private void CalculateOdometerIncrementChange(int rowIndex)
        {
            if (rowIndex < Collection.Count)
            {
                if (Collection[rowIndex].OdometerIncrement != null)
                {
                    AccessNote accessNote = Collection[rowIndex];

                    if (accessNote.OdometerIncrement != null)
                    {
                        // A zero increment copies the reading of the row just before (null if that
                        // row has none), or 0 on the first row. It then recalculates all
                        // increments instead of taking the forward step below.
                        if (accessNote.OdometerIncrement.EqualsZero())
                        {
                            if (rowIndex > 0)
                            {
                                accessNote.OdometerReading = Collection[rowIndex - 1].OdometerReading;
                            }
                            else accessNote.OdometerReading = 0;

                            SetOdometerReadings();
                            return;
                        }
                        else
                        {
                            int indexPrevious = rowIndex - 1;

                            // Walks back to the nearest earlier row with a reading, stopping at
                            // row 0; if none has one, the reading is left as it was. Example: an
                            // earlier reading of 40 and an increment of 12 give 52.
                            if (indexPrevious >= 0)
                            {
                                float? odometerReading = Collection[indexPrevious].OdometerReading;

                                while (odometerReading == null && indexPrevious != 0)
                                {
                                    odometerReading = Collection[indexPrevious -= 1].OdometerReading;
                                }

                                if (odometerReading != null)
                                {
                                    accessNote.OdometerReading = accessNote.OdometerIncrement + odometerReading;
                                }
                            }
                            else accessNote.OdometerReading = accessNote.OdometerIncrement;


                            int rowCount = Collection.Count - 1;

                            // Walks forward to the nearest later row with a reading and sets its
                            // increment to the distance from this row; a later reading of zero is
                            // left alone. Example: this reading 52 and a next reading of 60 give
                            // that row an increment of 8.
                            if (rowIndex < rowCount)
                            {
                                indexPrevious = rowIndex + 1;

                                float? odometerReading = Collection[indexPrevious].OdometerReading;

                                while (odometerReading == null && indexPrevious < rowCount)
                                {
                                    odometerReading = Collection[indexPrevious += 1].OdometerReading;
                                }

                                if (odometerReading != null && !odometerReading.EqualsZero())
                                {
                                    Collection[indexPrevious].OdometerIncrement = odometerReading - accessNote.OdometerReading;
                                }
                            }
                        }
                    }
                    else
                    {
                        accessNote.OdometerReading = null;
                        AdjustForNull(accessNote);
                    }
                }
            }
        }

        /// <summary>
        /// Handles an edit of column 0 and is also called by AdjustForNull and OnItemDeleted. It
        /// derives this row's increment from its reading, fixes the next reading row's increment
        /// and repaints.
        /// </summary>
        private void CalculateOdometerReadingChange(int rowIndex)
        {
            if (rowIndex < Collection.Count)
            {
                if (Collection[rowIndex] != null)
                {
                    AccessNote accessNote = Collection[rowIndex];

                    if (accessNote.OdometerReading != null)
                    {
                        // A zero reading starts the count over: its increment becomes 0, and when
                        // at least two rows follow it, the next row's increment becomes that row's
                        // full reading.
                        if (accessNote.OdometerReading.EqualsZero())
                        {
                            accessNote.OdometerIncrement = 0;

                            if (rowIndex < Collection.Count - 2)
                            {
                                AccessNote accessNoteNext = Collection[rowIndex + 1];
                                accessNoteNext.OdometerIncrement = accessNoteNext.OdometerReading;
                            }
                        }

                        else
                        {
                            int indexPrevious = rowIndex - 1;

                            // The increment is the reading minus the nearest earlier reading, or
                            // the reading itself on row 0. On a later row with no earlier reading,
                            // the increment is left as it was. Example: readings 10, none, 25 give
                            // row 2 an increment of 15.
                            if (indexPrevious >= 0)
                            {
                                float? odometerReading = Collection[indexPrevious].OdometerReading;

                                while (odometerReading == null && indexPrevious != 0)
                                {
                                    odometerReading = Collection[indexPrevious -= 1].OdometerReading;
                                }

                                if (odometerReading != null)
                                {
                                    accessNote.OdometerIncrement = accessNote.OdometerReading - odometerReading;
                                }
                            }
                            else accessNote.OdometerIncrement = accessNote.OdometerReading;


                            int rowCount = Collection.Count - 1;

                            // Same forward step as for an increment edit: the next reading row's
                            // increment is measured from this reading.
                            if (rowIndex < rowCount)
                            {
                                indexPrevious = rowIndex + 1;

                                float? odometerReading = Collection[indexPrevious].OdometerReading;

                                while (odometerReading == null && indexPrevious < rowCount)
                                {
                                    odometerReading = Collection[indexPrevious += 1].OdometerReading;
                                }

                                if (odometerReading != null && !odometerReading.EqualsZero())
                                {
                                    Collection[indexPrevious].OdometerIncrement = odometerReading - accessNote.OdometerReading;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A cleared reading clears its increment and passes the next reading row
                        // to AdjustForNull, because that row's increment may have been measured
                        // from this one.
                        accessNote.OdometerIncrement = null;
                        AdjustForNull(accessNote);
                    }

                    Invalidate();
                }
            }
        }

        private void AdjustForNull(AccessNote accessNote)
        {
            // Re-derives the first later row that has a reading through
            // CalculateOdometerReadingChange, which looks back past the cleared row. That row has
            // a reading, so the call does not come back here.
            AccessNote next = Collection.Skip(Collection.IndexOf(accessNote) + 1).FirstOrDefault(an => an.OdometerReading.HasValue);

            if (next != null)
            {
                CalculateOdometerReadingChange(Collection.IndexOf(next));

                // If no row before it has a reading, its increment becomes its full reading.
                // Example: readings none, none, 30 give row 2 an increment of 30.
                if (Collection.TakeWhile(an => an != next).All(an => an.OdometerReading == null))
                {
                    next.OdometerIncrement = next.OdometerReading;
                }
            }
        }

        protected override void OnCellEnter(object sender,  DataGridViewCellEventArgs e)
        {
            base.OnCellEnter(sender, e);

            this.NotifyCurrentCellDirty(true);
        }

        protected override void OnCellValueChanged(object sender,  DataGridViewCellEventArgs e)
        {
            // The recalculation is posted with BeginInvoke, so it runs after the current
            // value-changed event has returned. Column 0 edits take the reading path and column 1
            // edits the increment path; the base handler runs last, inside the same posted call.
            BeginInvoke(new System.Action(() =>
            {
                switch (e.ColumnIndex)
                {
                    case 0:
                        CalculateOdometerReadingChange(e.RowIndex);
                        break;
                    case 1:
                        CalculateOdometerIncrementChange(e.RowIndex);
                        break;
                }

                base.OnCellValueChanged(sender, e);
            }));
        }

        /// <summary>
        /// New rows are marked as placeholders, and their SiteId ends as the current site visit's
        /// SiteId; all rows are renumbered after the base call.
        /// </summary>
        protected override void OnItemAdded(int index,  AccessNote item)
        {
            item.SiteId = DataGlobal.SiteId.Value;
            item.SiteId = Global.SiteVisit.SiteId;

            item.IsPlaceHolder = true;

            base.OnItemAdded(index, item);

            RenumberCollection();
        }

        protected override void OnItemDeleted(int index)
        {
            RenumberCollection();

            base.OnItemDeleted(index);

            // After the base call, the first row at or after the deleted position that has a
            // reading is re-derived against the nearest earlier reading. Example: readings 10, 20,
            // 35 with row 1 deleted give 35 an increment of 25.
            int rowCount = Collection.Count - 1;

            if (index <= rowCount)
            {
                float? odometerReading = Collection[index].OdometerReading;

                while (odometerReading == null && index < rowCount)
                {
                    odometerReading = Collection[index += 1].OdometerReading;
                }

                if (odometerReading != null && index <= rowCount)
                {
                    CalculateOdometerReadingChange(index);
                }
            }

        }

        /// <summary>
        /// SequenceNumber runs 1, 2, 3 and on in collection order, so it has to be rerun after
        /// every add or delete.
        /// </summary>
        private void RenumberCollection()
        {
            int sequenceNumber = 1;

            Collection.ForEach(an => an.SequenceNumber = sequenceNumber++);
        }

        /// <summary>
        /// Acts on the current cell's row, or on row 0 when there is no current row, and only after
        /// the user answers Yes. Both bound values and both cells become zero, then all increments
        /// are recomputed, so the next reading row is measured from zero. Example: readings 10, 20,
        /// 35 with row 1 reset give 35 an increment of 35.
        /// </summary>
        public void SetCurrentRowToZero()
        {
            int currentRowIndex = 0;

            if (CurrentRow != null)
            {
                currentRowIndex = CurrentCell.RowIndex;
            }

            if (DialogResult.Yes == MessageBox.Show(null, @"Are you sure you want to reset the current row to zero?", @"Reset to Zero?", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                DataGridViewCellCollection cells = Rows[currentRowIndex].Cells;

                AccessNote accessNote = (AccessNote)Rows[currentRowIndex].DataBoundItem;

                if (accessNote != null)
                {
                    accessNote.OdometerReading = accessNote.OdometerIncrement = 0;
                }

                cells[0].Value = cells[1].Value = 0f;

                CalculateAllOdometerReadings();
            }
        }

        private void SetOdometerReading(int rowIndex, float odometerReading)
        {
            this[0, rowIndex].Value = odometerReading;
            MessageBox.Show(this, "The cumulative distance must be greater than or equal to the previous records cumulative distance.","Cumulative Distance Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Recalculates everything only when a cell is current and the collection reports changes.
        /// </summary>
        public void SetOdometerReadings()
        {
            if (CurrentCell != null && Collection.IsDirty)
            {
                CalculateAllOdometerReadings();
            }
        }
    }
}
