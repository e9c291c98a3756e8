/*
 * Collects and validates the fields a caller sends to record a raw event. GetEntity, which the
 * service calls before saving, turns them into a new RawEvent.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.ComponentModel.DataAnnotations;
using Melrinix.X.Schreiber.FullOnCore.Entities;

namespace Melrinix.X.Schreiber.FullOnCore.DTOs
{
    public class AddRawEventRequest : Common.Core.DTOs.Requests.BaseRequest<RawEvent, long>, IAddRawEventRequest
    {
        [Required]
        [MaxLength(100)]
        public string Type { get; set; } = string.Empty;

        [Required]
        public Guid BusinessId { get; set; }

        public Guid? StreamId { get; set; }

        public Dictionary<string, object>? Data { get; set; }

        [Required]
        public Guid UserId { get; set; }

        public override RawEvent GetEntity()
        {            
             return new RawEvent {
				Type = this.Type,
				BusinessId = this.BusinessId,
				StreamId = this.StreamId ?? Guid.NewGuid(),
				Data = this.Data == null ? null : JsonDocument.Parse(JsonSerializer.Serialize(this.Data)),
				UserId = this.UserId,
				CreatedAt = DateTimeOffset.UtcNow
			};
        }
    }
}
