/*
 * EF Core context holding the RawEvents set; it meets IDataAccessor through DbContext's own Set
 * and save methods, adding none itself.
 */
using Microsoft.EntityFrameworkCore;
using Melrinix.X.Common.Infrastructure.Data;
using Melrinix.X.Schreiber.FullOnCore.Entities;

namespace Melrinix.X.Schreiber.FullOnCore.Data
{
    public class SchreiberDbContext : DbContext, IDataAccessor
    {
        public SchreiberDbContext(DbContextOptions<SchreiberDbContext> options) : base(options)
        {
        }

        public DbSet<RawEvent> RawEvents { get; set; } = null!;
    }
}
