/*
 * Create-and-read repository for RawEvent entities keyed by long ids.
 */
using Melrinix.X.Common.Core.Repositories;
using Melrinix.X.Schreiber.FullOnCore.Entities;

namespace Melrinix.X.Schreiber.FullOnCore.Repositories
{
    public interface IRawEventRepository : ICRRepository<RawEvent, long>
    {
    }
}
