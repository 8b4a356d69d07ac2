/*
 * Represents a tree tied to a plot, holding an optional number, a planted marker, and two optional
 * flags for aging and net volume adjustment factor status. Every setter hands the property name
 * and value to the base Set, or to SetObject for the Plot object. GetProxy returns a property
 * value chosen by name.
 */
using System;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
    /// <summary>
    ///
    ///The Tree entity
    ///
    /// </summary>
    [Serializable]
    [Table("Tree",1,SqlOperationMode.Insert,SqlOperationMode.Update)]
    [EntityMap("Tree")]
    public class Tree : IdSelfTracking
    {
        // fields
        private bool? _isNetVolumeAdjustmentFactorTree;
        private int? _number;
        private Plot _plot;
        /// <summary>
        /// Unlike the two flags, IsPlanted is held as a string rather than a bool?, so it keeps
        /// whatever text is assigned.
        /// </summary>
        private string _isPlanted;
        private Guid _plotId;
        private bool? _wasAged;

        /// <summary>
        ///boolean to indicate whether or not the tree is net volume adjustment factor tree or not.
        ///
        /// </summary>
        [EntityMap]
        public bool? IsNetVolumeAdjustmentFactorTree
        {
            get { return _isNetVolumeAdjustmentFactorTree; }
            set { Set("IsNetVolumeAdjustmentFactorTree", value, ref _isNetVolumeAdjustmentFactorTree); }
        }

        [EntityMap]
        public string IsPlanted
        {
            get { return _isPlanted; }
            set { Set("IsPlanted", value, ref _isPlanted); }
        }

        [EntityMap]
        public int? Number
        {
            get { return _number; }
            set { Set("Number", value, ref _number); }
        }

        /// <summary>
        /// Plot carries no EntityMap attribute, unlike PlotId. Nothing in this class keeps Plot and
        /// PlotId in step, so setting one leaves the other unchanged.
        /// </summary>
        public Plot Plot
        {
            get { return _plot; }
            set { SetObject("Plot", value, ref _plot); }
        }

        [EntityMap]
        public Guid PlotId
        {
            get { return _plotId; }
            set { Set("PlotId", value, ref _plotId); }
        }

        /// <summary>
        ///boolean to indicate whether or not the tree was aged or not.
        ///
        /// </summary>
        [EntityMap]
        public bool? WasAged
        {
            get { return _wasAged; }
            set { Set("WasAged", value, ref _wasAged); }
        }

        /// <summary>
        /// Looks up a Tree property by exact, case-sensitive name and returns it boxed, and a null
        /// obj returns null before any cast. A nullable property with no value, such as Number,
        /// also comes back as null. So does an unknown name when GetProxyOutOfRange returns, which
        /// means null alone does not tell these cases apart.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object retout = null;
            if (obj != null)
            {
                var objTree = (Tree)obj;

                switch (name)
                {
                    // Id is inherited rather than declared here, but it is readable by name like
                    // the others.
                    case "Id":
                        {
                            retout = objTree.Id;
                            break;
                        }

                    case "IsNetVolumeAdjustmentFactorTree":
                        {
                            retout = objTree.IsNetVolumeAdjustmentFactorTree;
                            break;
                        }

                    case "IsPlanted":
                        {
                            retout = objTree.IsPlanted;
                            break;
                        }

                    case "Number":
                        {
                            retout = objTree.Number;
                            break;
                        }

                    case "Plot":
                        {
                            retout = objTree.Plot;
                            break;
                        }

                    case "PlotId":
                        {
                            retout = objTree.PlotId;
                            break;
                        }

                    case "WasAged":
                        {
                            retout = objTree.WasAged;
                            break;
                        }

                    default:
                        {
                            Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, objTree);
                            break;
                        }
                }
            }

            return retout;
        }
    }
}
