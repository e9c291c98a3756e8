/*
 * Base for queries whose GetFiltered, unless overridden, returns the queryable unfiltered.
 */
using System.Linq;

namespace Melrinix.X.Common.Core.DTOs.Queries
{
    public abstract class BaseQuery<T, TKey>
    {
        public virtual IQueryable<T> GetFiltered(IQueryable<T> queryable)
        {
            return queryable;
        }
    }
}
