/*
 * Sortable query type the raw-event service accepts for listing events.
 */
using Melrinix.X.Common.Core.DTOs.Queries;

namespace Melrinix.X.Schreiber.FullOnCore
{
    public interface IGetRawEventsQuery : ISortableQuery
    {
    }
}
