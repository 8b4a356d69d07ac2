/*
 * Warns when an access note and the note just before it both have an odometer reading that passes
 * the EqualsZero test. The first note has no predecessor, and a note missing from the list has no
 * index, so neither is checked.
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
    public class AccessNoteListNoRepeatOdometerReadingZero : ListRule
    {
        public override RuleResult Validate(ValidationData data, IEnumerable<ISelfTracking> enumerable,
            ISelfTracking instance)
        {
            string result = null;
            var accessNotes = ListUtil.ConvertToList<AccessNote>(enumerable);
            if (accessNotes.Any())
            {
                var curNote = (AccessNote) instance;
                // IndexOf returns 0 for the first note and -1 for a note not in the list; both
                // fail the test below.
                var curIndex = accessNotes.IndexOf(curNote);
                if (curIndex > 0)
                {
                    var prevNote = accessNotes.ElementAt(curIndex - 1);
                    // Both readings must pass EqualsZero; for example, readings 0 then 0 warn,
                    // while 0 then 5 do not.
                    if (prevNote.OdometerReading.EqualsZero() && curNote.OdometerReading.EqualsZero())
                    {
                        result = "This and prior Odometer Reading are zero. Probably need only one of these.";
                    }
                }
            }
            return result;
        }
    }
}
