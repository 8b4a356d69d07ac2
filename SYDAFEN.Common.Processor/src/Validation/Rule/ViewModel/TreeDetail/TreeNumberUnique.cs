/*
 * Reports a duplicate tree Number among one plot measurement's trees for the same site visit,
 * returning a message string or null.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
  public class TreeNumberUnique : InstanceRule
  {
    private readonly IDomainProcessor _domainProcessor;

    public TreeNumberUnique(IDomainProcessor domainProcessor)
    {
      _domainProcessor = domainProcessor;
    }

    public override RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData validation, ISelfTracking instance)
    {
      // Any instance other than a TreeDetailVm makes this cast throw.
      var tree = (TreeDetailVm)instance;
      // Compares only trees of the same plot measurement and site visit, excluding placeholders
      // and the tree itself by reference.
      var message = _domainProcessor.PlotMeasurement(tree.PlotMeasurementId).TreeDetailVms
        .Where(td => (td.SiteVisitId == tree.SiteVisitId)
          && (!td.IsPlaceHolder) && (td != tree)).Any(td => tree.Number != null && td.Number == tree.Number)
            ? string.Format("There 2+ trees with the same Number {0}.", tree.Number) : null;
      // A tree with a null Number always passes. When trees A and B both carry Number 5,
      // validating either one finds the other and returns the message.
      return message;
    }
  }
}
