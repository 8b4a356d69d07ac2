/*
 * Holds one damage record of a tree measurement and converts it to and from the data layer's
 * generic forms. Map reads the record's columns from a result row after the base class's leading
 * columns. ORM_GetProxy reads one property by name, and ORM_SetProxy writes name/value pairs onto
 * a given or new instance. Of the properties declared here, only DamageAgentSeverityRating has no
 * ORM attribute, and only the proxies or direct assignment reach it.
 */
using System;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Data.Entity
{
    [ORM.Attribute.EntityAttribute]
    internal class TreeDamage : ORM.Entity.EntityData
    {
        [ORM.Attribute.FieldAttribute]
        [LookupSource("DamageAgent")]
        public String DamageAgent { get; set; }

        /// <summary>
        /// Map does not fill this related object; it reads only its key,
        /// DamageAgentSeverityRatingId.
        /// </summary>
        public DamageAgentSeverityRating DamageAgentSeverityRating { get; set; }

        /// <summary>
        /// The key is nullable and is read through DbNullable, so a row without a severity rating
        /// maps to null.
        /// </summary>
        [ORM.Attribute.FieldAttribute(Ordinal = 2)]
        public Guid? DamageAgentSeverityRatingId { get; set; }

        [ORM.Attribute.FieldAttribute]
        public Single? Height { get; set; }

        [ORM.Attribute.FieldAttribute]
        public Int32 SequenceNumber { get; set; }

        /// <summary>
        /// Length 3 with Ordinal 3. Together with Ordinals 1 and 2 on the two keys, this gives the
        /// order in which Map reads its first three columns.
        /// </summary>
        [ORM.Attribute.FieldAttribute(Length = 3, Ordinal = 3)]
        public String SeverityRatingValue { get; set; }

        [ORM.Attribute.ReferenceAttribute]
        public TreeMeasurement TreeMeasurement { get; set; }

        [ORM.Attribute.FieldAttribute(Ordinal = 1)]
        public Guid TreeMeasurementId { get; set; }

        /// <summary>
        /// Reads six columns starting where base.Map stopped. If base.Map returns n, this reads
        /// indexes n to n+5 and returns n+6.
        /// </summary>
        public override Int32 Map(Object[] results)
        {
            Int32 iter = base.Map(results);

            TreeMeasurementId = (Guid)results[iter++];
            // The next four columns may be DBNull and pass through DbNullable. TreeMeasurementId
            // and SequenceNumber are cast directly, so they need non-null Guid and Int32 values.
            DamageAgentSeverityRatingId = (Guid?)((Object)results[iter++]).DbNullable();
            SeverityRatingValue = (String)((Object)results[iter++]).DbNullable();
            DamageAgent = (String)((Object)results[iter++]).DbNullable();
            Height = (Single?)((Object)results[iter++]).DbNullable();
            SequenceNumber = (Int32)results[iter++];

            return iter;
        }

        /// <summary>
        /// A null obj gives null. Names are matched exactly and case-sensitively. An unmatched name
        /// goes to ProxyData.GetProxyOutOfRange, and if that call returns, the result is null.
        /// </summary>
        private static Object ORM_GetProxy(
            Object obj, String name)
        {
            Object retVal = null;

            if (obj != null)
            {
                TreeDamage entity = (TreeDamage)obj;
                switch (name)
                {
                    case "Id":
                        retVal = entity.Id;
                        break;

                    case "DamageAgent":
                        retVal = entity.DamageAgent;
                        break;

                    case "DamageAgentSeverityRating":
                        retVal = entity.DamageAgentSeverityRating;
                        break;

                    case "DamageAgentSeverityRatingId":
                        retVal = entity.DamageAgentSeverityRatingId;
                        break;

                    case "SequenceNumber":
                        retVal = entity.SequenceNumber;
                        break;

                    case "Height":
                        retVal = entity.Height;
                        break;

                    case "SeverityRatingValue":
                        retVal = entity.SeverityRatingValue;
                        break;

                    case "TreeMeasurement":
                        retVal = entity.TreeMeasurement;
                        break;

                    case "TreeMeasurementId":
                        retVal = entity.TreeMeasurementId;
                        break;

                    default:
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Writes onto obj, or onto a new TreeDamage when obj is null, and returns it either way.
        /// Null is accepted for the string, nullable and object properties, but for Id,
        /// SequenceNumber or TreeMeasurementId it throws NullReferenceException on unboxing. If a
        /// name repeats, the pair visited last decides the value.
        /// </summary>
        private static TreeDamage ORM_SetProxy(
            Object obj, System.Collections.Generic.IEnumerable<NameValue> nameValues)
        {
            TreeDamage entity = obj != null ? (TreeDamage)obj : new TreeDamage();
            nameValues.ForEach(
              nameValue =>
              {
                  switch (nameValue.Name)
                  {
                      case "Id":
                          {
                              entity.Id = (Guid)nameValue.Value;
                              break;
                          }

                      case "DamageAgent":
                          {
                              entity.DamageAgent = (String)nameValue.Value;
                              break;
                          }

                      case "DamageAgentSeverityRating":
                          {
                              entity.DamageAgentSeverityRating = (DamageAgentSeverityRating)nameValue.Value;
                              break;
                          }

                      case "DamageAgentSeverityRatingId":
                          {
                              entity.DamageAgentSeverityRatingId = (Guid?)nameValue.Value;
                              break;
                          }

                      case "SequenceNumber":
                          {
                              entity.SequenceNumber = (Int32)nameValue.Value;
                              break;
                          }

                      case "Height":
                          {
                              entity.Height = (Single?)nameValue.Value;
                              break;
                          }

                      case "SeverityRatingValue":
                          {
                              entity.SeverityRatingValue = (String)nameValue.Value;
                              break;
                          }

                      case "TreeMeasurement":
                          {
                              entity.TreeMeasurement = (TreeMeasurement)nameValue.Value;
                              break;
                          }

                      case "TreeMeasurementId":
                          {
                              entity.TreeMeasurementId = (Guid)nameValue.Value;
                              break;
                          }

                      default:
                          {
                              ProxyData.SetProxyOutOfRange(nameValue, entity);
                              break;
                          }
                  }
              });

            return entity;
        }
    }
}
