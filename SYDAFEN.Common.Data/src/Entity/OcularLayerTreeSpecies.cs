/*
 * Holds one tree species entry within an ocular layer as a database entity. It has the parent
 * OcularLayerId, a Sequence number, a Species code tagged with the TreeSpecies lookup source and a
 * nullable SpeciesPercent. Map reads the stored columns after the EntityData base ones. The proxy
 * methods get and set properties by name, including the OcularLayer reference that Map leaves
 * unset.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.Entity
{
    /// <summary>
    /// UniqueAttribute marks the pair OcularLayerId and Sequence as unique together. Nothing in
    /// this class enforces it, and ORM_SetProxy sets whatever Sequence it is given.
    /// </summary>
    [Serializable]
    [UniqueAttribute("OcularLayerId", "Sequence")]
    [EntityAttribute]
    class OcularLayerTreeSpecies : EntityData
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the OcularLayer
        /// </summary>
        [ReferenceAttribute]
        public OcularLayer OcularLayer { get; set; }

        /// <summary>
        /// Gets or sets the OcularLayerId
        /// </summary>
        [FieldAttribute]
        public Guid OcularLayerId { get; set; }

        /// <summary>
        /// Gets or sets the Sequence
        /// </summary>
        [FieldAttribute]
        public Int32 Sequence { get; set; }

        /// <summary>
        /// Gets or sets the Species
        /// </summary>
        [LookupSource("TreeSpecies")]
        [FieldAttribute(Length = 10)]
        public String Species { get; set; }

        /// <summary>
        /// Gets or sets the SpeciesPercent
        /// </summary>
        [FieldAttribute]
        public Int32? SpeciesPercent { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Reads OcularLayerId, Sequence, Species and SpeciesPercent in that order, starting at the
        /// index base.Map returns. With a base index of 3, indexes 3 to 6 are read and 7 is
        /// returned.
        /// </summary>
        public override int Map(object[] results)
        {
            int i = base.Map(results);
            OcularLayerId = (Guid)results[i++];
            // Sequence is a non-nullable int unboxed without DbNullable, so the column must hold
            // an int value. A null, a DBNull or a wider type such as a long throws here.
            Sequence = (Int32)results[i++];
            Species = (String)results[i++].DbNullable();
            SpeciesPercent = (Int32?)results[i++].DbNullable();
            return i;
        }

        #region ProxyMethods
        private static object ORM_GetProxy(object obj, string name)
        {
            object result = null;

            if (obj != null)
            {
                var entity = (OcularLayerTreeSpecies)obj;
                switch (name)
                {
                    case "Id":
                        result = entity.Id;
                        break;
                    case "OcularLayer":
                        result = entity.OcularLayer;
                        break;
                    case "OcularLayerId":
                        result = entity.OcularLayerId;
                        break;
                    case "Sequence":
                        result = entity.Sequence;
                        break;
                    case "Species":
                        result = entity.Species;
                        break;
                    case "SpeciesPercent":
                        result = entity.SpeciesPercent;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }

            return result;
        }

        private static object ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            // A null obj yields a new entity whose Sequence is 0 and OcularLayerId is Guid.Empty
            // until pairs for them arrive. For these two value types, a null Value throws
            // NullReferenceException when unboxed.
            var entity = obj != null ? (OcularLayerTreeSpecies)obj : new OcularLayerTreeSpecies();
            nameValues.ForEach(nameValue =>
                {
                    switch (nameValue.Name)
                    {
                        case "Id":
                            entity.Id = (Guid)nameValue.Value;
                            break;
                        case "OcularLayer":
                            entity.OcularLayer = (OcularLayer)nameValue.Value;
                            break;
                        case "OcularLayerId":
                            entity.OcularLayerId = (Guid)nameValue.Value;
                            break;
                        case "Sequence":
                            entity.Sequence = (Int32)nameValue.Value;
                            break;
                        case "Species":
                            entity.Species = (String)nameValue.Value;
                            break;
                        case "SpeciesPercent":
                            entity.SpeciesPercent = (Int32?)nameValue.Value;
                            break;
                        default:
                            ProxyData.SetProxyOutOfRange(nameValue, entity);
                            break;
                    }
                });

            return entity;
        }
        #endregion
        #endregion

    }
}
