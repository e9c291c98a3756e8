/*
 * Base service over a create-and-read repository, exposed to subclasses as Repo; its virtual adds
 * forward to the repository without calling SaveChanges.
 */
using System.Threading.Tasks;
using Melrinix.X.Common.Core.Repositories;

namespace Melrinix.X.Common.Core.Services
{
    public abstract class CRService<T, TKey>
    {
        protected CRService(ICRRepository<T, TKey> repo)
        {
            Repo = repo;
        }

        protected ICRRepository<T, TKey> Repo { get; }

        public virtual void Add(T entity)
        {
            Repo.Add(entity);
        }

        public virtual Task AddAsync(T entity)
        {
            return Repo.AddAsync(entity);
        }
    }
}
