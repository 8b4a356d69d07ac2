/*
 * Checks that each access note's odometer reading equals the reading of the note before it in the
 * list plus this note's OdometerIncrement. When they differ, the note being validated gets a
 * message.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Domain.Validation;
    using Core;
    using Utility.Containers;
    using Utility.Extensions;
    using Utility.Numerics;
    using Utility.Tracking;
    using System.Collections.Generic;
    using System.Linq;

    public class AccessNoteListOdometerIncrementValid : ListRule
    {
        public override RuleResult Validate(ValidationData data, IEnumerable<ISelfTracking> enumerable, ISelfTracking instance)
        {
            string msg = null;
            var notes = ListUtil.ConvertToList<AccessNote>(enumerable);

            if (notes.Any())
            {
                var accessNote = (AccessNote) instance;
                int index = notes.IndexOf(accessNote);
                
                // Index 0 has no earlier note, and -1 means IndexOf did not find the instance, so
                // both skip the check.
                if (index > 0)
                {
                    // Notes with no reading or a zero reading are not checked.
                    if (accessNote.OdometerReading.HasValue && !accessNote.OdometerReading.EqualsZero())
                    {
                        // Example: a previous reading of 12.5 and an increment of 0.3 require a
                        // reading of 12.8, compared with FloatingPointEqual rather than exact ==.
                        if (!accessNote.OdometerReading.FloatingPointEqual(accessNote.OdometerIncrement + notes[index - 1].OdometerReading))
                            msg = "The odometer increment is invalid and would result in this odometer reading being greater or equal to the one below.";
                    }
                }
            }

            return (RuleResult)msg;
        }
    }
}
