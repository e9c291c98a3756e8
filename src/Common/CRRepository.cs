/*
 * Create-and-read storage for any entity class on the DbSet from IDataAccessor: adds only stage
 * entities until a save call writes them, Find looks up by key, and Get filters, optionally sorts,
 * then materializes an array.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Melrinix.X.Common.Core.DTOs.Queries;
using Melrinix.X.Common.Core.Repositories;
using Melrinix.X.Common.Infrastructure.Data;

namespace Melrinix.X.Common.Infrastructure.EFCoreAdapter.Repositories
{
    public abstract class CRRepository<T, TKey> : ICRRepository<T, TKey> where T : class
    {
        private readonly IDataAccessor _dataAccessor;

        protected CRRepository(IDataAccessor dataAccessor)
        {
            _dataAccessor = dataAccessor;
        }

        private DbSet<T> Set => _dataAccessor.Set<T>();

        public void Add(T entity)
        {
            Set.Add(entity);
        }

        public async Task AddAsync(T entity)
        {
            await Set.AddAsync(entity);
        }

        public T? Find(TKey id)
        {
            return Set.Find(id);
        }

        public async Task<T?> FindAsync(TKey id)
        {
            return await Set.FindAsync(id);
        }

        public IEnumerable<T> Get(BaseQuery<T, TKey> query)
        {
            return Query(query).ToArray();
        }

        public async Task<IEnumerable<T>> GetAsync(BaseQuery<T, TKey> query)
        {
            return await Query(query).ToArrayAsync();
        }

        public int SaveChanges()
        {
            return _dataAccessor.SaveChanges();
        }

        public Task<int> SaveChangesAsync()
        {
            return _dataAccessor.SaveChangesAsync();
        }

        private IQueryable<T> Query(BaseQuery<T, TKey> query)
        {
            // Passing the DbSet itself keeps the filter's conditions inside the database query,
            // which runs only when ToArray or ToArrayAsync executes it.
            var queryable = query.GetFiltered(Set);
            if (query is ISortableQuery sortable)
            {
                // Matches Sort to a public property ignoring case, so "TYPE" becomes "Type"; text
                // matching no CLR property goes to EF.Property unchanged, and a null Sort makes
                // GetProperty throw.
                var name = typeof(T).GetProperty(sortable.Sort, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance)?.Name ?? sortable.Sort;
                // Sorts ascending, and this OrderBy replaces any ordering the filter applied.
                queryable = queryable.OrderBy(e => EF.Property<object>(e, name));
            }
            return queryable;
        }
    }
}
