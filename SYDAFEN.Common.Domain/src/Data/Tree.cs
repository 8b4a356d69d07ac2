/*
 * Holds one tree record as a serializable entity whose mostly nullable properties each write
 * through the base class's Set or SetObject with their own property name, instead of assigning the
 * backing field directly. The static GetProxy reads any of those properties, plus Id, back by a
 * name string through the same getters. The Plot reference and the PlotId key live in separate
 * fields, and nothing here keeps them in step, so code that sets one must set the other.
 */
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("Tree")]
    [Table("Tree")]
    public class Tree : IdSelfTracking
    {
        #region Private Members

        /// <summary>
        /// Nullable flags and numbers use null for "not recorded", which stays distinct from false
        /// or zero.
        /// </summary>
        private bool? _isNetVolumeAdjustmentFactorTree;
        private int? _number;
        private Plot _plot;
        private string _isPlanted;
        private Guid _plotId;
        private bool? _wasAged;

        #endregion

        #region Public Properties

        [EntityMap]
        public bool? IsNetVolumeAdjustmentFactorTree
        {
            get { return _isNetVolumeAdjustmentFactorTree; }
            set
            {
                // The name string is typed by hand, so renaming a property means updating this
                // literal and the matching GetProxy case label as well.
                Set("IsNetVolumeAdjustmentFactorTree", value, ref _isNetVolumeAdjustmentFactorTree);
            }
        }

        [EntityMap]
        public string IsPlanted
        {
            get { return _isPlanted; }
            set
            {
                Set("IsPlanted", value, ref _isPlanted);
            }
        }

        [EntityMap]
        public int? Number
        {
            get { return _number; }
            set
            {
                Set("Number", value, ref _number);
            }
        }

        /// <summary>
        /// Unlike the scalar properties, this reference has no EntityMap attribute and is written
        /// through SetObject, and assigning it does not change PlotId.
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
            set
            {
                Set("PlotId", value, ref _plotId);
            }
        }

        [EntityMap]
        public bool? WasAged
        {
            get { return _wasAged; }
            set { Set("WasAged", value, ref _wasAged); }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Returns the value of the named property
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object definite = null;
            if (obj != null)
            {
                // The cast throws InvalidCastException if obj is not a Tree, while a null obj
                // skips the switch and yields null.
                var src = (Tree)obj;
                // Matching is exact and case-sensitive, so "WasAged" returns the flag but
                // "wasAged" falls to the default branch; a nullable property with no value boxes
                // to null, so a null result alone does not separate an unset property from an
                // unknown name.
                switch (name)
                {
                    case "Id":
                        definite = src.Id;
                        break;

                    case "IsNetVolumeAdjustmentFactorTree":
                        definite = src.IsNetVolumeAdjustmentFactorTree;
                        break;

                    case "IsPlanted":
                        definite = src.IsPlanted;
                        break;

                    case "Number":
                        definite = src.Number;
                        break;

                    case "Plot":
                        definite = src.Plot;
                        break;

                    case "PlotId":
                        definite = src.PlotId;
                        break;

                    case "WasAged":
                        definite = src.WasAged;
                        break;

                    default:
                        // Unknown names go to the shared out-of-range handler along with the
                        // instance; if that call returns, definite is still null.
                        SYDAFEN.Common.Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, src);
                        break;
                }
            }

            return definite;
        }

        #endregion
    }
}
