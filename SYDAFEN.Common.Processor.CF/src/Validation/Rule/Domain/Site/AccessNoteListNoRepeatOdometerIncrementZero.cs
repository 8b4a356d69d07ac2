/*
 * Warns when an access note and the note just before it in the list both have a zero odometer
 * increment, unless the earlier note has a positive odometer reading.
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
      public override RuleResult Validate(ValidationData data, System.Collections.Generic.IEnumerable<ISelfTracking> enumerable, ISelfTracking instance)
      {
         string message = null;
         var accessNotes = ListUtil.ConvertToList<AccessNote>(enumerable);
         if (accessNotes.Any())
         {
            var accessNote = (AccessNote)instance;
            // IndexOf returns -1 if the instance is not in the list. Both that case and the first
            // note (index 0) are skipped, because only notes with a predecessor are compared.
            var index = accessNotes.IndexOf(accessNote);
            if (index > 0)
            {
               if (accessNote.OdometerIncrement != null)
               {
                  var previousAccessNote = accessNotes.ElementAt(index - 1);
                   // Example: the previous note has a null or 0 reading and increment 0, and this
                   // note has increment 0, so the warning is set. If the previous reading were 5,
                   // there would be no warning.
                   if (!(previousAccessNote.OdometerReading != null && previousAccessNote.OdometerReading > 0) && previousAccessNote.OdometerIncrement != null && previousAccessNote.OdometerIncrement.EqualsZero() && accessNote.OdometerIncrement.EqualsZero())
                  {
                     message = "This and prior Odometer Increment are zero.  Probably need only one of these.";
                  }
               }
            }
         }

         return message;
      }
   }
}
