/*
 * Filters raw events for listing. GetFiltered applies the base query's filtering, then narrows the
 * IQueryable with one Where clause per property that is set, all combined with AND. ToString
 * renders every public property as name=value pairs joined by '&'.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Http;
using Melrinix.X.Schreiber.FullOnCore.Entities;

namespace Melrinix.X.Schreiber.FullOnCore.DTOs
{
    public class GetRawEventsQuery : Common.Core.DTOs.Queries.BaseQuery<RawEvent, long>, IGetRawEventsQuery
    {
        public string Sort { get; set; } = "id";

        public long? IdLTE { get; set; }

        public long? IdGTE { get; set; }

        public Guid? StreamId { get; set; }

        public Guid? BusinessId { get; set; }

        public string? ContainsType { get; set; } 

        public string? ExactType { get; set; } 

        public override IQueryable<RawEvent> GetFiltered(IQueryable<RawEvent> queryable)
        {
            // Base filtering runs first, so the clauses below stack on its result instead of
            // replacing it.
            queryable = base.GetFiltered(queryable);

			if (IdLTE.HasValue)
			{
				// Both id bounds are inclusive: IdGTE=10 with IdLTE=20 keeps ids 10 through 20. If
				// IdGTE is greater than IdLTE, nothing matches.
				queryable = queryable.Where(e => e.Id <= IdLTE.Value); 
			}
			
			if (IdGTE.HasValue)
			{
				queryable = queryable.Where(e => e.Id >= IdGTE.Value); 
			}
			
			if (StreamId.HasValue)
			{
				queryable = queryable.Where(e => e.StreamId == StreamId.Value); 
			}
			    
			if (!string.IsNullOrWhiteSpace(ContainsType))
			{
				// Both sides are lowercased and the filter is trimmed, so " Order " matches a Type
				// of "NewORDER". A whitespace-only filter is skipped by the check above.
				var trimmed = ContainsType.ToLower().Trim();
                queryable = queryable.Where(e => e.Type.ToLower().Contains(trimmed));
			}
			
			if (!string.IsNullOrEmpty(ExactType))
			{
				// ExactType is compared as given, with no trimming or lowercasing, and a
				// whitespace-only value still applies.
				queryable = queryable.Where(e => e.Type == ExactType);
			}
			
			if (BusinessId.HasValue)
			{
				queryable = queryable.Where(e => e.BusinessId == BusinessId.Value);
			}

            return queryable;
        }

        public override string ToString()
        {
            // The output includes Sort and inherited public properties. Null values print as
            // empty, as in "IdLTE=".
            return String.Join('&', this.GetType().GetProperties().Select(p => $"{p.Name}={p.GetValue(this)}"));
        }
    }
}
