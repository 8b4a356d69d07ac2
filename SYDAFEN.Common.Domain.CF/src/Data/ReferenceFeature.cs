/*
 * Defines a serializable, entity-mapped feature that can link to a reference point and to a tie
 * point. Each link is an optional Guid id plus a navigation object. The feature also records a tag
 * number, an optional tree diameter, a species code and a type code. Mapped scalar properties
 * carry EntityMap, and the species and type also carry LookupSource, which names the list their
 * codes come from. Every write goes through the inherited Set or SetObject helper with the backing
 * field passed by ref, and GetProxy gives name-based read access to the same properties.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System.Diagnostics.CodeAnalysis;
namespace SYDAFEN.Common.Domain.Data
{

    [System.Serializable()]
    [EntityMap("ReferenceFeature")]
    public class ReferenceFeature : IdSelfTracking
    {
        private ReferencePoint _referencePoint;
        private Guid? _referencePointId;
        private int _referenceTagNumber;
        private float? _referenceTreeDiameter;
        private TiePoint _tiePoint;
        private Guid? _tiePointId;
        private string _treeSpecies;
        private string _type;


        /// <summary>
        /// This navigation object is not marked EntityMap; ReferencePointId carries the mapped key.
        /// </summary>
        public ReferencePoint ReferencePoint
        {
            get { return _referencePoint; }
            set { SetObject(() => ReferencePoint, value, ref _referencePoint); }
        }


        /// <summary>
        /// Nullable, so a feature can be stored with no reference point; TiePointId below follows
        /// the same rule.
        /// </summary>
        [EntityMap]
        public Guid? ReferencePointId
        {
            get { return _referencePointId; }
            set { Set(() => ReferencePointId, value, ref _referencePointId); }
        }


        [EntityMap]
        public int ReferenceTagNumber
        {
            get { return _referenceTagNumber; }
            set { Set(() => ReferenceTagNumber, value, ref _referenceTagNumber); }
        }


        [EntityMap]
        public float? ReferenceTreeDiameter
        {
            get { return _referenceTreeDiameter; }
            set { Set(() => ReferenceTreeDiameter, value, ref _referenceTreeDiameter); }
        }


        public TiePoint TiePoint
        {
            get { return _tiePoint; }
            set { SetObject(() => TiePoint, value, ref _tiePoint); }
        }


        [EntityMap]
        public Guid? TiePointId
        {
            get { return _tiePointId; }
            set { Set(() => TiePointId, value, ref _tiePointId); }
        }


        [EntityMap]
        [LookupSource("TreeSpecies")]
        public string TreeSpecies
        {
            get { return _treeSpecies; }
            set { Set(() => TreeSpecies, value, ref _treeSpecies); }
        }


        [EntityMap]
        [LookupSource("ReferenceFeatureType")]
        public string Type
        {
            get { return _type; }
            set { Set(() => Type, value, ref _type); }
        }


        /// <summary>
        /// Maps a property name to its value boxed as object; for example, ReferenceTagNumber 7
        /// returns a boxed int 7, and an unset TreeSpecies returns null. A null obj returns null,
        /// and an obj of another type throws InvalidCastException at the cast. An unknown name is
        /// handed to ProxyData.GetProxyOutOfRange, and null is returned if that call returns. The
        /// SuppressMessage attribute silences the excessive-complexity analysis rule for this long
        /// switch.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private static object GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                var entity = (ReferenceFeature)obj;
                switch (name)
                {
                    case "Id":
                        result = entity.Id;
                        break;
                    case "Type":
                        result = entity.Type;
                        break;
                    case "ReferencePoint":
                        result = entity.ReferencePoint;
                        break;
                    case "ReferencePointId":
                        result = entity.ReferencePointId;
                        break;
                    case "ReferenceTagNumber":
                        result = entity.ReferenceTagNumber;
                        break;
                    case "ReferenceTreeDiameter":
                        result = entity.ReferenceTreeDiameter;
                        break;
                    case "TiePoint":
                        result = entity.TiePoint;
                        break;
                    case "TiePointId":
                        result = entity.TiePointId;
                        break;
                    case "TreeSpecies":
                        result = entity.TreeSpecies;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }
            return result;
        }

    }
}
