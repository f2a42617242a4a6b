/*
 * A client record as read from JSON, keyed by a 64-bit id, with its name, status, deletion value,
 * primary attorneys and tags.
 */
using System.Collections.Immutable;
using System.Extensions;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LexWorkplace
{
    public record ContactJson : JsonRecord<Int64>
    {
        protected override Type EqualityContract { get; } = typeof(ContactJson);

        /// <summary>
        /// The JSON key clientId fills the inherited Id.
        /// </summary>
        [JsonPropertyName("clientId")]
        public override Int64 Id { get; init; }

        public String? ClientName { get; init; }

        public RecordStatus ClientStatus { get; init; }

        public Int64 IsDeleted { get; init; }

        /// <summary>
        /// Null when the key is absent from the JSON, which differs from an empty array.
        /// </summary>
        public ImmutableArray<UserReferenceJson>? PrimaryAttorneys { get; init; }

        public ImmutableArray<TagReferenceJson>? Tags { get; init; }
    }
}
