/*
 * Base class for mappings between BaseData objects; both helpers copy Id from source to target and
 * nothing else.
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
