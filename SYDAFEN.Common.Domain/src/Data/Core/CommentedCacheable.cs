/*
 * Cacheable data with a free-text Comments property added.
 */
namespace SYDAFEN.Common.Domain.Data.Core
{
    public class CommentedCacheable : Cacheable
    {
        public string Comments { get; set; }
    }
}
