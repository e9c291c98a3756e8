/*
 * Sync and async raw-event operations: add a request, list events for a query, or fetch one by id,
 * getting null when it is absent.
 */
using System.Threading.Tasks;

namespace Melrinix.X.Schreiber.FullOnCore.Services
{
    public interface IRawEventService
    {
        IRawEventResponse Add(IAddRawEventRequest request);

        Task<IRawEventResponse> AddAsync(IAddRawEventRequest request);

        IRawEventResponse[] Get(IGetRawEventsQuery query);

        IRawEventResponse? Get(long id);

        Task<IRawEventResponse[]> GetAsync(IGetRawEventsQuery query);

        Task<IRawEventResponse?> GetAsync(long id);
    }
}
