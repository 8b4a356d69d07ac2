using System;

namespace SYDAFEN.Common.ORM.Attribute
{
    /// <summary>
    /// Marks a property as a related entity: either a single parent, kept in the field of the same name
    /// with Id added (Location and LocationId), or a collection of children, whose own single reference
    /// to this entity holds their key. Inserting with references writes parents before the entity and
    /// children after it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ReferenceAttribute : System.Attribute
    {
        public ReferenceAttribute()
            : this(true)
        {
        }

        public ReferenceAttribute(bool cascadeDelete)
        {
            CascadeDelete = cascadeDelete;
        }

        /// <summary>
        /// On a single parent: deleting the parent deletes this entity too (the foreign key is ON DELETE
        /// CASCADE, and the store's Delete deletes such children first). False leaves the children to the
        /// caller, for example in a BeforeDelete handler.
        /// </summary>
        public bool CascadeDelete { get; set; }
    }
}
