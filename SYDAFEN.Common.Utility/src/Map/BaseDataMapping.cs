/*
 * Copies only the Id from one BaseData to another, in either direction, for mapping classes built
 * on ObjectMapping.
 */
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Utility.Map
{
    public abstract class BaseDataMapping : ObjectMapping
    {
        protected void DomainToEntity(BaseData source, BaseData target)
        {
            target.Id = source.Id;
        }

        protected void EntityToDomain(BaseData source, BaseData target)
        {
            target.Id = source.Id;
        }
    }
}
