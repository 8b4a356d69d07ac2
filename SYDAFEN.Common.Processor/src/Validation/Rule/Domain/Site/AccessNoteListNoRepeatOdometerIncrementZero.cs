/*
 * Checks each access note against the note before it in the list. It warns when both have a zero
 * odometer increment and the earlier note has no positive odometer reading to set the two apart.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public class AccessNoteListNoRepeatOdometerIncrementZero : ListRule
    {
        public override RuleResult Validate(ValidationData data, IEnumerable<ISelfTracking> enumerable,
            ISelfTracking instance)
        {
            string result = null;
            // Converts the list so that position lookup by IndexOf is available.
            var accessNotes = ListUtil.ConvertToList<AccessNote>(enumerable);
            if (accessNotes.Any())
            {
                var curNote = (AccessNote) instance;
                // IndexOf returns -1 for a note not in the list, so such a note, like the first
                // note, is never checked.
                var curIndex = accessNotes.IndexOf(curNote);
                if (curIndex > 0)
                {
                    // A current note with no increment is never flagged.
                    if (curNote.OdometerIncrement != null)
                    {
                        var prevNote = accessNotes.ElementAt(curIndex - 1);
                        // For example, if the previous note has a null reading and an increment of
                        // 0, and the current increment is 0, the warning is raised. A previous
                        // reading of 12 suppresses it, as does a previous increment that is null
                        // or nonzero.
                        if (!(prevNote.OdometerReading != null && prevNote.OdometerReading > 0) &&
                            prevNote.OdometerIncrement != null && prevNote.OdometerIncrement.EqualsZero() &&
                            curNote.OdometerIncrement.EqualsZero())
                        {
                            result = "This and prior Odometer Increment are zero.  Probably need only one of these.";
                        }
                    }
                }
            }
            // A null result means no warning.
            return result;
        }
    }
}
