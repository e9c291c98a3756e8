/*
 * Repository for RawEvent built on the shared CRRepository with nothing added. It only hands the
 * data accessor to the base constructor.
 */
using Melrinix.X.Schreiber.FullOnCore.Entities;
using Melrinix.X.Common.Infrastructure.EFCoreAdapter.Repositories;
using Melrinix.X.Common.Infrastructure.Data;

namespace Melrinix.X.Schreiber.FullOnCore.Repositories
{
    public class RawEventRepository : CRRepository<RawEvent, long>, IRawEventRepository
    {
        public RawEventRepository(IDataAccessor dataAccessor) : base(dataAccessor) 
        {}
    }
    
}
