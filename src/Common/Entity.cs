/*
 * Base entity holding an Id of key type TKey and a creation time.
 */
using System;

namespace Melrinix.X.Common.Core.Entities
{
    public abstract class Entity<TKey>
    {
        public TKey Id { get; set; } = default!;

        public DateTimeOffset CreatedAt { get; set; }
    }
}
