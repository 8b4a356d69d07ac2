/*
 * Contract for running a list query whose SQL comes from a provider type chosen for each call.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Core;

namespace SYDAFEN.Common.Data.Repository
{
    public interface ITreeListRepositoryPager
    {
        /// <summary>
        /// TreeDetailQm here is an unconstrained type parameter, not a fixed class. TProvider must
        /// implement ISqlProvider and have a parameterless constructor.
        /// </summary>
        IList<TreeDetailQm> Query<TreeDetailQm, TProvider>(params string[] queryTemplateParameters)
        where TProvider : ISqlProvider, new();
    }
}
