/*
 * Describes a reference feature with a type code, a tag number, an optional tree diameter and a
 * species code, linked to a ReferencePoint and a TiePoint. Each link has an object reference and a
 * nullable Guid key, so a feature can be stored with either parent, both, or neither; nothing here
 * enforces which. Setters pass values and property names to Set or SetObject, and GetProxy reads
 * each property back by name.
 */
#region

using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

#endregion

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("ReferenceFeature")]
    public class ReferenceFeature : IdSelfTracking
    {
        #region Fields

        private ReferencePoint _referencePoint;
        /// <summary>
        /// Nullable, unlike the Guid keys of most other entities here, so null rather than
        /// Guid.Empty means no reference point.
        /// </summary>
        private Guid? _referencePointId;
        /// <summary>
        /// A non-nullable int, so a feature whose tag was never set reads 0, which cannot be told
        /// apart from a real tag 0.
        /// </summary>
        private int _referenceTagNumber;
        private float? _referenceTreeDiameter;
        private TiePoint _tiePoint;
        private Guid? _tiePointId;
        private string _treeSpecies;
        private string _type;

        #endregion

        #region Properties

        /// <summary>
        /// Unmapped. Setting it leaves ReferencePointId unchanged, and only the key is marked for
        /// mapping.
        /// </summary>
        public ReferencePoint ReferencePoint
        {
            get => _referencePoint;
            set => SetObject(nameof(ReferencePoint), value, ref _referencePoint);
        }

        [EntityMap]
        public Guid? ReferencePointId
        {
            get => _referencePointId;
            set => Set(nameof(ReferencePointId), value, ref _referencePointId);
        }

        [EntityMap]
        public int ReferenceTagNumber
        {
            get => _referenceTagNumber;
            set => Set(nameof(ReferenceTagNumber), value, ref _referenceTagNumber);
        }

        [EntityMap]
        public float? ReferenceTreeDiameter
        {
            get => _referenceTreeDiameter;
            set => Set(nameof(ReferenceTreeDiameter), value, ref _referenceTreeDiameter);
        }

        /// <summary>
        /// Same pattern as ReferencePoint: the unmapped reference and TiePointId are set
        /// independently.
        /// </summary>
        public TiePoint TiePoint
        {
            get => _tiePoint;
            set => SetObject(nameof(TiePoint), value, ref _tiePoint);
        }

        [EntityMap]
        public Guid? TiePointId
        {
            get => _tiePointId;
            set => Set(nameof(TiePointId), value, ref _tiePointId);
        }

        [EntityMap]
        [LookupSource("TreeSpecies")]
        public string TreeSpecies
        {
            get => _treeSpecies;
            set => Set(nameof(TreeSpecies), value, ref _treeSpecies);
        }

        [EntityMap]
        [LookupSource("ReferenceFeatureType")]
        public string Type
        {
            get => _type;
            set => Set(nameof(Type), value, ref _type);
        }

        #endregion

        private static object GetProxy(object obj, string name)
        {
            object ret = null;
            if (obj != null)
            {
                var val = (ReferenceFeature) obj;
                switch (name)
                {
                    case "Id":
                        ret = val.Id;
                        break;
                    case "Type":
                        ret = val.Type;
                        break;
                    case "ReferencePoint":
                        ret = val.ReferencePoint;
                        break;
                    case "ReferencePointId":
                        ret = val.ReferencePointId;
                        break;
                    case "ReferenceTagNumber":
                        ret = val.ReferenceTagNumber;
                        break;
                    case "ReferenceTreeDiameter":
                        ret = val.ReferenceTreeDiameter;
                        break;
                    case "TiePoint":
                        ret = val.TiePoint;
                        break;
                    case "TiePointId":
                        ret = val.TiePointId;
                        break;
                    case "TreeSpecies":
                        ret = val.TreeSpecies;
                        break;
                    default:
                        // Reached for any name not listed, including a different casing such as
                        // "type", because string cases match exactly.
                        ProxyData.GetProxyOutOfRange(name, val);
                        break;
                }
            }

            // ReferenceTagNumber comes back as a boxed int, even when unset, while nullable and
            // string members come back as null when unset.
            return ret;
        }
    }
}
