/*
 * Names a tree damage record by the tree it belongs to and its sequence number, in full, normal
 * and short forms. Each method finds the owning tree detail in Global.TreeDetails by the damage's
 * TreeMeasurementId. It then lets the display registered for TreeDetailVm name the tree, so the
 * tree's naming carries into every form.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.TreeDetail
{
    public class TreeDamageDisplay : Display<TreeDamage>
    {
        public TreeDamageDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            var treeDamage = (TreeDamage) instance;
            // Single throws when no tree detail, or more than one, has this id; the same lookup is
            // repeated in Name and ShortName.
            var treeDetail = Global.TreeDetails.Single(td => td.Id == treeDamage.TreeMeasurementId);
            return string.Format("{0}, {1}", DisplayProvider[typeof(TreeDetailVm)].FullName(treeDetail), Name(instance));
        }

        public override string Name(ISelfTracking instance)
        {
            var treeDamage = (TreeDamage) instance;
            var treeDetail = Global.TreeDetails.Single(td => td.Id == treeDamage.TreeMeasurementId);
            // Sequence number 2 gives the tree's name followed by " Damage 2"; ShortName uses
            // "Dmg" with the tree's short name instead.
            return string.Format("{0} Damage {1}", DisplayProvider[typeof(TreeDetailVm)].Name(treeDetail), treeDamage.SequenceNumber);
        }

        public override string ShortName(ISelfTracking instance)
        {
            var treeDamage = (TreeDamage) instance;
            var treeDetail = Global.TreeDetails.Single(td => td.Id == treeDamage.TreeMeasurementId);
            return string.Format("{0} Dmg {1}", DisplayProvider[typeof(TreeDetailVm)].ShortName(treeDetail), treeDamage.SequenceNumber);
        }
    }
}
