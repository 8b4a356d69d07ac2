/*
 * Checks that when plot measurements exist, the tree details held in the injected global contain
 * at least one tree in layer "1" or "D". The verdict is attached to the first tree detail, and
 * every other tree gets a result with a null message on the same Layer property. The metadata
 * object is built once per rule and only supplies that property name.
 */
using System.Linq;

using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Metadata.TreeDetail;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class GroundCallMustHave1OrDLayerTree : InstanceRule
    {
        private readonly IGlobal _global;
        private readonly TreeDetailVmMetadata _metadata;

        public GroundCallMustHave1OrDLayerTree(IGlobal global)
        {
            _global = global;
            _metadata = new TreeDetailVmMetadata();
        }

        public override RuleResult Validate(Common.Domain.Validation.ValidationData validation, ISelfTracking instance)
        {
            var collection = (IIdSelfTrackingCollection<Common.Domain.Data.PlotMeasurement>) instance;
            // A null or empty measurement collection starts the rule as satisfied, so the tree
            // layers are never checked in that case.
            var isOk = collection == null || !collection.Any();

            var treeDetails = _global.TreeDetails;
            var isTreeDetailsNotEmpty = treeDetails != null && treeDetails.Any();
            // For example, trees in layers "2" and "1" give true; layers "2" and "3" give false.
            if (isTreeDetailsNotEmpty && !isOk)
                isOk = treeDetails.Any(td =>td.Layer == "1" || td.Layer == "D");

            var ruleResults = new System.Collections.Generic.List<RuleResult>();
            // With no tree details nothing is added and an empty list is returned, even when
            // measurements exist and isOk is still false.
            if (isTreeDetailsNotEmpty)
            {
                var detailVm = treeDetails.FirstOrDefault();
                if (detailVm != null)
                {
                    ruleResults.Add(new RuleResult
                    {
                        Instance = detailVm,
                        Message = isOk ? null : "Need layer 1 or layer D tree.",
                        Properties = new[] {_metadata.Layer.Property}
                    });

                    // Skip(1) leaves out the first tree, which already carries the verdict, so
                    // each remaining tree gets exactly one entry.
                    treeDetails.Skip(1).ForEach(otherDetailVm => ruleResults.Add(new RuleResult
                    {
                        Instance = otherDetailVm,
                        Message = null,
                        Properties = new[] { _metadata.Layer.Property }
                    }));
                }
            };
            return ruleResults;
        }
    }
}
