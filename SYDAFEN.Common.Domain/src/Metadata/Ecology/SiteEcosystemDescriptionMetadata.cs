/*
 * Declares how each field of a site ecosystem description is captioned and constrained, with one
 * PropertyMetadata per field and no shared state. The constructor hands the entity caption to the
 * commented-class base, and each getter builds a fresh PropertyMetadata, so members can be read in
 * any order and a returned object can be changed without affecting later reads. The Property
 * strings repeat the getter names as plain text, which the compiler does not check, so renaming a
 * getter or an entity member means editing its string by hand.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    /// <summary>
    /// Biogeoclimatic zone fields carry no MaxLen or CharType here, so only nullability is declared
    /// for them.
    /// </summary>
    public class SiteEcosystemDescriptionMetadata : CommentedClassMetadata<SiteEcosystemDescription>
    {
        #region Constructors

        /// <summary>
        /// The string passed to the base is the caption for the whole entity rather than for any
        /// single field.
        /// </summary>
        public SiteEcosystemDescriptionMetadata() : base("Site Ecosystem Description")
        {
        }

        #endregion

        #region Properties

        public PropertyMetadata BgcPhase
        {
            get
            {
                // Name is the bare property name, so these four fields show captions such as
                // "BgcPhase" rather than spaced words like the captions in the location metadata.
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               Name = "BgcPhase",
                               Property = "BgcPhase"
                           };
            }
        }

        public PropertyMetadata BgcSubzone
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               Name = "BgcSubzone",
                               Property = "BgcSubzone"
                           };
            }
        }

        public PropertyMetadata BgcVariant
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               Name = "BgcVariant",
                               Property = "BgcVariant"
                           };
            }
        }

        public PropertyMetadata BgcZone
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               Name = "BgcZone",
                               Property = "BgcZone"
                           };
            }
        }

        /// <summary>
        /// Unlike the four Bgc fields above, this one leaves IsNullable unset and adds a lookup, a
        /// character type and a length.
        /// </summary>
        public PropertyMetadata SiteUniformity
        {
            get
            {
                // Uniformity is required and must be a single digit from the SiteUniformity
                // lookup.
                return new PropertyMetadata()
                {
                    Name = "SiteUniformity",
                    Property = "SiteUniformity",
                    LookupSource = "SiteUniformity",
                    CharType = CharType.Number,
                    MaxLen = 1
                };
            }
        }

        #endregion
    }
}
