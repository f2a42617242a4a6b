/*
 * Reads a user JSON object into an immutable record of name, time zone, contact details and a user
 * id, with every key required even when its value is null.
 */
using System;
using System.Text.Json.Serialization;
using UniversalMigrator.Common.Json;

namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public record UserJson : JsonBase<string>
    {
        [JsonPropertyName(nameof(FirstName))]
        [JsonRequired]
        public virtual string? FirstName { get; init; }
        [JsonPropertyName(nameof(LastName))]
        [JsonRequired]
        public virtual string? LastName { get; init; }
        /// <summary>
        /// TimeZone stays a raw string; nothing here checks it against known time zone ids.
        /// </summary>
        [JsonPropertyName(nameof(TimeZone))]
        [JsonRequired]
        public virtual string? TimeZone { get; init; }
        [JsonPropertyName(nameof(Email))]
        [JsonRequired]
        public virtual string? Email { get; init; }
        [JsonPropertyName(nameof(Mobile))]
        [JsonRequired]
        public virtual string? Mobile { get; init; }
        [JsonPropertyName(nameof(UserId))]
        [JsonRequired]
        public virtual string? UserId { get; init; }

        /// <summary>
        /// The debugger display adds both name parts after the base output.
        /// </summary>
        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Data
                .Add(FirstName, LastName);
    }
}
