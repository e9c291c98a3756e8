/*
 * Base for requests that each build their entity of type T through GetEntity.
 */
namespace Melrinix.X.Common.Core.DTOs.Requests
{
    public abstract class BaseRequest<T, TKey>
    {
        public abstract T GetEntity();
    }
}
