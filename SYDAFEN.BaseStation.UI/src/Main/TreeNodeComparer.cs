/*
 * Orders tree nodes by their Tag: two (Guid, int) tags by the int alone, and two (Guid, string,
 * int) tags by the string in current culture, then by the int.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace SYDAFEN.BaseStation.UI.Main;

internal class TreeNodeComparer : IComparer
{
    public int Compare(
        object x,
        object y)
    {
        var tx = (TreeNode)x;
        var ty = (TreeNode)y;

        var ident = tx.Tag as Tuple<Guid, int>;
        var ident2 = ty.Tag as Tuple<Guid, int>;
        var result = 0;
        if (ident != null && ident2 != null)
        {
            // When both nodes are tagged by (Guid, int), they sort by the int alone.
            result = ident.Item2 - ident2.Item2;
        }
        else
        {
            var compId = tx.Tag as Tuple<Guid, string, int>;
            var compId2 = ty.Tag as Tuple<Guid, string, int>;

            if (compId != null && compId2 != null)
            {
                result = string.Compare(compId.Item2, compId2.Item2, StringComparison.CurrentCulture);
                if (result == 0)
                {
                    result = compId.Item3 - compId2.Item3;
                }
            }
            else
            {
                // Nodes with mismatched or other tags fall back to their Text; for example, a
                // (Guid, int) node compared against an untagged node sorts by Text.
                result = string.Compare(tx.Text, ty.Text, StringComparison.CurrentCulture);
            }
        }

        return result;
    }
}
