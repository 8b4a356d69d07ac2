using System;

namespace SYDAFEN.Common.Utility.Properties
{
    /// <summary>
    /// Specify what is considered to be used implicitly when marked
    /// with <see cref="ImplicitUseKindFlags"/>
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Itself, so value 1.
        /// </summary>
        Default = Itself,
      
        /// <summary>
        /// Entity marked with attribute is considered used
        /// </summary>
        Itself = 1,

        /// <summary>
        /// Members of entity marked with attribute are considered used
        /// </summary>
        Members = 2,

        /// <summary>
        /// Entity marked with attribute and its members are considered used
        /// </summary>
        WithMembers = Itself | Members
    }
}
