/*
 * Labels a tree damage record under its tree. The owning TreeDetailVm is looked up in
 * Global.TreeDetails by TreeMeasurementId. Its label from the TreeDetailVm display is then
 * extended with the damage sequence number.
 */
using System.Linq;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.TreeDetail
{
    public class TreeDamageDisplay : Display<TreeDamage>
    {
        public TreeDamageDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            var treeDamage = (TreeDamage) instance;

            // Single requires exactly one tree detail with a matching Id and throws otherwise.
            // Each method repeats the same lookup.
            var td = Global.TreeDetails.Single(td => td.Id == treeDamage.TreeMeasurementId);

            return $"{DisplayProvider[typeof (TreeDetailVm)].FullName(td)}, {Name(instance)}";
        }

        public override string Name(ISelfTracking instance)
        {
            var treeDamage = (TreeDamage) instance;

            var td = Global.TreeDetails.Single(td => td.Id == treeDamage.TreeMeasurementId);

            return $"{DisplayProvider[typeof (TreeDetailVm)].Name(td)} Damage {treeDamage.SequenceNumber}";
        }

        public override string ShortName(ISelfTracking instance)
        {
            var treeDamage = (TreeDamage)instance;

            var td = Global.TreeDetails.Single(td => td.Id == treeDamage.TreeMeasurementId);

            // The short form shortens 'Damage' to 'Dmg'. For example, sequence 2 gives the tree's
            // short name followed by 'Dmg 2'.
            return $"{DisplayProvider[typeof(TreeDetailVm)].ShortName(td)} Dmg {treeDamage.SequenceNumber}";
        }
    }
}
