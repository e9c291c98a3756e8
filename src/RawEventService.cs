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
            var t = ((Melrinix.X.Schreiber.FullOnCore.DTOs.AddRawEventRequest)request).GetEntity();
            base.Add(t);
            Repo.SaveChanges();

            return Melrinix.X.Schreiber.FullOnCore.DTOs.RawEventResponse.From(t);
        }

        public virtual async Task<IRawEventResponse> AddAsync(IAddRawEventRequest request) 
        { 
            RawEvent? t = null;

            t = ((Melrinix.X.Schreiber.FullOnCore.DTOs.AddRawEventRequest)request).GetEntity();
            await base.AddAsync(t);
            await Repo.SaveChangesAsync();

            return Melrinix.X.Schreiber.FullOnCore.DTOs.RawEventResponse.From(t);
        }

        public virtual IRawEventResponse[] Get(IGetRawEventsQuery getRawEventsQuery)
        {
            IEnumerable<RawEvent> rawevents = Repo.Get((Melrinix.X.Schreiber.FullOnCore.DTOs.GetRawEventsQuery)getRawEventsQuery);

            var response = Melrinix.X.Schreiber.FullOnCore.DTOs.RawEventResponse.From(rawevents);
            
            return response;
        }

        public IRawEventResponse? Get(long id)
        {
            var t = Repo.Find(id);
            if (t != null)
            {
                return Melrinix.X.Schreiber.FullOnCore.DTOs.RawEventResponse.From(t);
            }

            return null;
        }

        public virtual async Task<IRawEventResponse[]> GetAsync(IGetRawEventsQuery getRawEventsQuery) 
        {
            var rawevents = await Repo.GetAsync((Melrinix.X.Schreiber.FullOnCore.DTOs.GetRawEventsQuery)getRawEventsQuery);

            var response = Melrinix.X.Schreiber.FullOnCore.DTOs.RawEventResponse.From(rawevents);
            
            return response;
        }

        public async Task<IRawEventResponse?> GetAsync(long id)
        {
            var t = await Repo.FindAsync(id);
            if (t != null)
            {
                return Melrinix.X.Schreiber.FullOnCore.DTOs.RawEventResponse.From(t);
            }

            return null;
        }
        
    }
}
