/*
 * Adds and reads raw events on top of the generic CRService. The add methods cast the request to
 * AddRawEventRequest, build the entity, add it, save through the repository and only then map it
 * to a response. The list methods cast the query to GetRawEventsQuery. The id lookups return null
 * when nothing is found.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Melrinix.X.Schreiber.FullOnCore.Repositories;
using Melrinix.X.Schreiber.FullOnCore.Entities;

namespace Melrinix.X.Schreiber.FullOnCore.Services
{
    public class RawEventService : Common.Core.Services.CRService<RawEvent, long>, IRawEventService
    {
        public RawEventService(IRawEventRepository repo) : base(repo)
        {
    
        }

        public virtual IRawEventResponse Add(IAddRawEventRequest request)
        {
            // The cast throws InvalidCastException for any other IAddRawEventRequest
            // implementation.
            var rawEvent = ((Melrinix.X.Schreiber.FullOnCore.DTOs.AddRawEventRequest)request).GetEntity();
            base.Add(rawEvent);
            // Saving happens right after adding, once per event, and the response is built from
            // the entity only after the save.
            Repo.SaveChanges();

            return Melrinix.X.Schreiber.FullOnCore.DTOs.RawEventResponse.From(rawEvent);
        }

        public virtual async Task<IRawEventResponse> AddAsync(IAddRawEventRequest request) 
        { 
            var rawEvent = ((Melrinix.X.Schreiber.FullOnCore.DTOs.AddRawEventRequest)request).GetEntity();
            await base.AddAsync(rawEvent);
            await Repo.SaveChangesAsync();

            return Melrinix.X.Schreiber.FullOnCore.DTOs.RawEventResponse.From(rawEvent);
        }

        public virtual IRawEventResponse[] Get(IGetRawEventsQuery getRawEventsQuery)
        {
            // The cast throws InvalidCastException for any other IGetRawEventsQuery
            // implementation; the repository receives the concrete query.
            IEnumerable<RawEvent> rawEvents = Repo.Get((Melrinix.X.Schreiber.FullOnCore.DTOs.GetRawEventsQuery)getRawEventsQuery);

            return Melrinix.X.Schreiber.FullOnCore.DTOs.RawEventResponse.From(rawEvents);
        }

        public IRawEventResponse? Get(long id)
        {
            var rawEvent = Repo.Find(id);
            // A missing id returns null rather than throwing, and the async overload does the
            // same.
            if (rawEvent != null)
            {
                return Melrinix.X.Schreiber.FullOnCore.DTOs.RawEventResponse.From(rawEvent);
            }

            return null;
        }

        public virtual async Task<IRawEventResponse[]> GetAsync(IGetRawEventsQuery getRawEventsQuery) 
        {
            var rawEvents = await Repo.GetAsync((Melrinix.X.Schreiber.FullOnCore.DTOs.GetRawEventsQuery)getRawEventsQuery);

            return Melrinix.X.Schreiber.FullOnCore.DTOs.RawEventResponse.From(rawEvents);
        }

        public async Task<IRawEventResponse?> GetAsync(long id)
        {
            var rawEvent = await Repo.FindAsync(id);
            if (rawEvent != null)
            {
                return Melrinix.X.Schreiber.FullOnCore.DTOs.RawEventResponse.From(rawEvent);
            }

            return null;
        }
        
    }
}
