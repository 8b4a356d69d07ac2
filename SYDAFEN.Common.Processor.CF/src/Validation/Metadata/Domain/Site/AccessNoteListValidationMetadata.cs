/*
 * Builds list-level validation metadata for collections of AccessNote. A static factory produces
 * the critical rule that the access note list is not empty, and the constructor registers that
 * rule first. The constructor then adds four list rules on odometer values: two warnings against
 * repeated zero readings or increments, and two critical validity checks.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Site;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Site
{
  public class AccessNoteListValidationMetadata : ListValidationMetadata
  {
    /// <summary>
    /// Public and static, so the not-empty rule can be built without an instance. Each call creates
    /// a new AccessNoteListMetadata and a new rule that targets AccessNoteGrid under AllIncludeQa.
    /// </summary>
    public static PropertyValidation AccessNotesRequiredBr()
    {
      return PropertyValidation.Correctable("BR001.9", ErrorType.Critical, new AccessNoteListMetadata().AccessNoteGrid, SiteVisitFilter.AllIncludeQa, "Access Notes", Injector.Resolve<AccessNoteListNotEmpty>());
    }


    public AccessNoteListValidationMetadata() : base(typeof(IdSelfTrackingCollection<AccessNote>))
    {
      AccessNoteMetadata accessNoteMetadata = new AccessNoteMetadata();
      this.Add(AccessNotesRequiredBr());
      // Unlike BR001.9, the odometer rules use the All filter rather than AllIncludeQa.
      this.Add(ListValidation.Correctable("BR002", ErrorType.Warning, accessNoteMetadata.OdometerReading, SiteVisitFilter.All, "Access Notes", "Access Notes", Injector.Resolve<AccessNoteListNoRepeatOdometerReadingZero>()));
      this.Add(ListValidation.Correctable("BR3002", ErrorType.Warning, accessNoteMetadata.OdometerIncrement, SiteVisitFilter.All, "Access Notes", "Access Notes", Injector.Resolve<AccessNoteListNoRepeatOdometerIncrementZero>()));
      // BR002.3 passes BR002.4, the reading rule registered next, as a trailing argument, so the
      // two codes have to be kept in step.
      this.Add(ListValidation.Correctable("BR002.3", ErrorType.Critical, accessNoteMetadata.OdometerIncrement, SiteVisitFilter.All, "Access Notes", "Access Notes", Injector.Resolve<AccessNoteListOdometerIncrementValid>(), "BR002.4"));
      this.Add(ListValidation.Correctable("BR002.4", ErrorType.Critical, accessNoteMetadata.OdometerReading, SiteVisitFilter.All, "Access Notes", "Access Notes", Injector.Resolve<AccessNoteListOdometerReadingValid>()));
    }
  }
}
