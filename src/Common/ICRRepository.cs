/*
 * Create-and-read repository contract: sync and async adds, key lookup with null when nothing
 * matches, query-driven listing, and explicit save calls.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melrinix.X.Common.Core.DTOs.Queries;

namespace Melrinix.X.Common.Core.Repositories
{
    public interface ICRRepository<T, TKey>
    {
        void Add(T entity);

        Task AddAsync(T entity);

        T? Find(TKey id);

        Task<T?> FindAsync(TKey id);

        IEnumerable<T> Get(BaseQuery<T, TKey> query);

        Task<IEnumerable<T>> GetAsync(BaseQuery<T, TKey> query);

        int SaveChanges();

        Task<int> SaveChangesAsync();
    }
}
