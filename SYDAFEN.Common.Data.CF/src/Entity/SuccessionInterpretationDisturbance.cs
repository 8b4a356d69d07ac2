/*
 * Holds one ranked disturbance code for a succession interpretation and moves it between the ORM
 * and its properties. Map fills the properties from a result row after the base columns. The two
 * private proxy methods read or set one property by name, and the setter creates the object when
 * none is given.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using ReferenceAttribute = SYDAFEN.Common.ORM.Attribute.ReferenceAttribute;

namespace SYDAFEN.Common.Data.Entity
{
    [Entity]
    internal class SuccessionInterpretationDisturbance : EntityData
    {
        #region Properties

        /// <summary>
        /// The field is declared non-nullable with length 10; Map casts the column straight to
        /// string, so a DBNull there would make that cast throw.
        /// </summary>
        [Field(Length = 10, AllowsNulls = false)]
        public string Disturbance { get; set; }

        [Field]
        public int Rank { get; set; }

        #endregion Properties

        #region Object References

        [Reference]
        public SuccessionInterpretation SuccessionInterpretation { get; set; }

        /// <summary>
        /// The foreign key is kept beside the Reference object; Map fills only this id, never the
        /// reference.
        /// </summary>
        [Field(Ordinal = 1)]
        public Guid SuccessionInterpretationId { get; set; }

        #endregion Object References

        #region ORM Methods

        public override int Map(object[] results)
        {
            // The base reads its own leading columns and returns the index of the first column
            // left for this class, so the three reads below must follow the query's column order:
            // id, disturbance, rank.
            var resultIndex = base.Map(results);
            this.SuccessionInterpretationId = (Guid)results[resultIndex++];
            this.Disturbance = (string)results[resultIndex++];
            // Rank is unboxed as int, so the column must come back as a 32-bit integer; another
            // numeric type or DBNull throws.
            this.Rank = (int)results[resultIndex++];
            return resultIndex;
        }

        private static object ORM_GetProxy(object obj, string name)
        {
            object value = null;
            // A null object yields null without looking at the name.
            if (obj != null)
            {
                var entity = (SuccessionInterpretationDisturbance)obj;
                switch (name)
                {
                    case ("Id"):
                        value = entity.Id;
                        break;

                    case ("Disturbance"):
                        value = entity.Disturbance;
                        break;

                    case ("Rank"):
                        value = entity.Rank;
                        break;

                    case ("SuccessionInterpretation"):
                        value = entity.SuccessionInterpretation;
                        break;

                    case ("SuccessionInterpretationId"):
                        value = entity.SuccessionInterpretationId;
                        break;

                    // An unknown name is handed to ProxyData.GetProxyOutOfRange, and this method
                    // does not set a value for it.
                    default:
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }
            return value;
        }

        private static SuccessionInterpretationDisturbance ORM_SetProxy(
            object obj, IEnumerable<NameValue> nameValues)
        {
            // With no object given, a new one is created, so the method both updates and
            // constructs.
            var entity = obj != null
                                     ? (SuccessionInterpretationDisturbance)obj
                                     : new SuccessionInterpretationDisturbance();

            // Pairs apply in sequence, so a repeated name ends with its last value; a null value
            // for Id, Rank or SuccessionInterpretationId throws when unboxed.
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case ("Id"):
                        entity.Id = (Guid)nameValue.Value;
                        break;

                    case ("Disturbance"):
                        entity.Disturbance = (string)nameValue.Value;
                        break;

                    case ("Rank"):
                        entity.Rank = (int)nameValue.Value;
                        break;

                    case ("SuccessionInterpretation"):
                        entity.SuccessionInterpretation = (SuccessionInterpretation)nameValue.Value;
                        break;

                    case ("SuccessionInterpretationId"):
                        entity.SuccessionInterpretationId = (Guid)nameValue.Value;
                        break;

                    default:
                        ProxyData.SetProxyOutOfRange(nameValue, entity);
                        break;
                }
            });
            return entity;
        }

        #endregion ORM Methods
    }
}
