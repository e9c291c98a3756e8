/*
 * Base for responses that copy their fields from an entity through Set.
 */
namespace Melrinix.X.Common.Core.DTOs.Responses
{
    public abstract class BaseResponse<T, TKey>
    {
        public abstract void Set(T entity);
    }
}
