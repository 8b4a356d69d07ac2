/*
 * Checks that no access note after the first has an odometer reading below the previous note's
 * reading. The instance is found in the converted AccessNote list and compared with the entry just
 * before it.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;
using System.Collections.Generic;
using System.Linq;
using RuleResult = SYDAFEN.Common.Processor.Validation.Rule.Core.RuleResult;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public class AccessNoteListOdometerReadingValid : ListRule
    {
        public override RuleResult Validate(ValidationData data, IEnumerable<ISelfTracking> enumerable, ISelfTracking instance)
        {
            string result = null;
            var accessNotes = enumerable.ConvertToList<AccessNote>();
            if (accessNotes.Any())
            {
                var accessNote = (AccessNote)instance;
                var index = accessNotes.IndexOf(accessNote);
                if (index > 0)
                {
                    var previousOdometerReading = accessNotes[index - 1].OdometerReading;

                    // The check is skipped when this reading is null or zero or the previous
                    // reading is null. Example: with a previous reading of 200, a current reading
                    // of 150 sets the message, while 200 or 250 passes.
                    if (accessNote.OdometerReading!=null && !accessNote.OdometerReading.EqualsZero() && previousOdometerReading!=null)
                    {
                        if (accessNote.OdometerReading < previousOdometerReading)
                        {
                            result = "The odometer reading is invalid and is greater than or equal to the one below.";
                        }
                    }
                }
            }

            return result;
        }
    }
}
