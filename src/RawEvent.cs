/*
 * Stores each recorded event, keyed by a long id from the base entity. It holds the event type,
 * business, user, stream and an optional JSON payload.
 */
using System;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Http;
using System.Text.Json;

namespace Melrinix.X.Schreiber.FullOnCore.Entities
{
    public class RawEvent : Common.Core.Entities.Entity<long>, IRawEvent
    {
        public string Type { get; set; } = string.Empty;

        public Guid BusinessId { get; set; }

        public Guid UserId { get; set; }

        public Guid StreamId { get; set; }

        public JsonDocument? Data { get; set; }

    }
}
