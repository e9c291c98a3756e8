/*
 * Data-context abstraction of typed sets and saves, whose members DbContext already provides with
 * matching signatures.
 */
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace Melrinix.X.Common.Infrastructure.Data
{
    public interface IDataAccessor
    {
        DbSet<T> Set<T>() where T : class;

        int SaveChanges();

        Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
    }
}
