/*
 * List rule that flags an access note when its odometer reading and that of the note just before
 * it in the list are both zero. In that case one of the two entries is probably redundant.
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
    public override RuleResult Validate(ValidationData data, IEnumerable<ISelfTracking> enumerable, ISelfTracking instance)
    {
      string message = null;
      var list = ListUtil.ConvertToList<AccessNote>(enumerable);
      // An empty list yields no message.
      if (list.Any())
      {
        var element = (AccessNote)instance;
        // Index 0 has no predecessor to compare with. Index -1 means the note is not in the list.
        // Both skip the check.
        var index = list.IndexOf(element);
        if (index > 0)
        {
          var previousElement = list.ElementAt(index - 1);

          // With readings 5, 0, 0, the note at index 2 is flagged and the one at index 1 is not,
          // because its predecessor read 5.
          if (previousElement.OdometerReading.EqualsZero() && element.OdometerReading.EqualsZero())
          {
            message = "This and prior Odometer Reading are zero. Probably need only one of these.";
          }
        }
      }

      return message;
    }
  }
}
