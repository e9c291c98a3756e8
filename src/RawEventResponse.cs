/*
 * Outgoing view of a RawEvent, including CreatedAt from the base entity. Set fills an existing
 * instance, while the From overloads build new ones for one event or for a sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Melrinix.X.Schreiber.FullOnCore.Entities;

namespace Melrinix.X.Schreiber.FullOnCore.DTOs
{
    public class RawEventResponse : Common.Core.DTOs.Responses.BaseResponse<RawEvent, long>, IRawEventResponse
    {
        public long Id { get; set; }

        public string Type { get; set; } = string.Empty;

        public Guid BusinessId { get; set; }

        public Guid UserId { get; set; }

        public Guid StreamId { get; set; }

        public JsonDocument? Data { get; set; }

        public DateTimeOffset CreatedAt { get; set; }

        public override void Set(RawEvent rawEvent)
        {
            this.Id = rawEvent.Id;
 			this.Type = rawEvent.Type;
			this.BusinessId = rawEvent.BusinessId;
			this.UserId = rawEvent.UserId;
			this.StreamId = rawEvent.StreamId;
			// Data points to the same JsonDocument instance as the entity's, because the reference
			// is assigned.
			this.Data = rawEvent.Data;
			this.CreatedAt = rawEvent.CreatedAt;
        }

        public static RawEventResponse From(RawEvent rawEvent)
        {
            return new RawEventResponse
            {
                Id = rawEvent.Id,
                Type = rawEvent.Type,
                BusinessId = rawEvent.BusinessId,
                UserId = rawEvent.UserId,
                StreamId = rawEvent.StreamId,
                Data = rawEvent.Data,
                CreatedAt = rawEvent.CreatedAt,
            };
        }

        public static RawEventResponse[] From(IEnumerable<RawEvent> rawEvents)
        {
            // The sequence is enumerated at once into an array, so a deferred query executes here.
            // Empty input gives an empty array.
            return rawEvents.Select(rawEvent => From(rawEvent)).ToArray();
        }
    }
}
