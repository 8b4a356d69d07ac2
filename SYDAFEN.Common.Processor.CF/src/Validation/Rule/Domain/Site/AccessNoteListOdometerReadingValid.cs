/*
 * Checks that an access note's odometer reading is not lower than the reading of the note just
 * before it in the list. The first note is skipped, and so are notes with no reading or a zero
 * reading and notes whose predecessor has no reading.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public class AccessNoteListOdometerReadingValid : ListRule
    {
        public override RuleResult Validate(ValidationData data, System.Collections.Generic.IEnumerable<ISelfTracking> enumerable, ISelfTracking instance)
        {
            string result = null;
            var accessNotes = ListUtil.ConvertToList<AccessNote>(enumerable);
            if (accessNotes.Any())
            {
                var accessNote = (AccessNote)instance;
                // IndexOf gives -1 when the instance is not in the list, and the index > 0 test
                // then skips it as well.
                int index = accessNotes.IndexOf(accessNote);
                if (index > 0)
                {
                    var prevReading = accessNotes[index - 1].OdometerReading;
                    if (accessNote.OdometerReading.HasValue && accessNote.OdometerReading.EqualsZero() == false && prevReading.HasValue)
                    {
                        // Equal readings pass; only a strictly lower reading produces the message.
                        if (accessNote.OdometerReading < prevReading)
                            result = "The odometer reading is invalid and is greater than or equal to the one below.";
                    }
                }
            }
            return result;
        }
    }

}
