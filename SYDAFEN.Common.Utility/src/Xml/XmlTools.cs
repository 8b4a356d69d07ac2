/*
 * Merges the root children of one XML document into another. Unless allowDuplicates is set, it
 * skips each child that is structurally equal to a child already under the destination root.
 */
using System.Xml.Linq;

namespace SYDAFEN.Common.Utility.Xml
{
    public static class XmlTools
    {
        /// <summary>
        /// Two elements match when their Value is equal, their attribute sets match by name and
        /// value in both directions, and each child of e1 matches the first same-named child of e2.
        /// Children that only e2 has are not compared here, apart from the text they add to Value.
        /// </summary>
        private static bool ElementEqual(XElement e1, XElement e2)
        {
            if (e1.Value != e2.Value)
                return false;

            foreach (var a1 in e1.Attributes())
            {
                var a2 = e2.Attribute(a1.Name);
                if (a2 == null || a2.Value != a1.Value)
                    return false;
            }

            foreach (var a2 in e2.Attributes())
            {
                if (e1.Attribute(a2.Name) == null)
                    return false;
            }

            foreach (var c1 in e1.Elements())
            {
                var c2 = e2.Element(c1.Name);
                if (c2 == null || !ElementEqual(c1, c2))
                    return false;
            }

            return true;
        }

        private static bool HasElement(XElement root, XElement e)
        {
            foreach (var current in root.Elements())
            {
                if (ElementEqual(current, e))
                    return true;
            }

            return false;
        }

        public static void MergeXDocuments(XDocument dest, XDocument src, bool allowDuplicates)
        {
            foreach (var e in src.Root.Elements())
            {
                // dest is rechecked after each Add, so duplicates within src are also collapsed.
                // An element added while it still has a parent in src is copied by XContainer.Add,
                // which leaves src unchanged.
                if (allowDuplicates || !HasElement(dest.Root, e))
                    dest.Root.Add(e);
            }
        }
    }
}
