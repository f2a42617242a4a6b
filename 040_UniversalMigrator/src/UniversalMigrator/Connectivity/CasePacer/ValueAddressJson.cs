/*
 * Contact value attached to a party, with deleted and modified markers. It maps the JSON fields
 * ContactInfoId, ContactInfoTypeId, ContactTypeId and ContactValue onto value-address names.
 */
using System;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer
{
    public record ValueAddressJson : JsonRecord<long>, IModified, IIsDeleted
    {
        [JsonPropertyName("ContactInfoId")]
        public override long Id
        {
            get
                => base.Id;
            init
                => base.Id = value;
        }

        /// <summary>
        /// PartyId is not nullable, so a missing JSON value deserializes as 0 rather than null.
        /// </summary>
        public long PartyId { get; init; }

        [JsonPropertyName("ContactInfoTypeId")]
        public long? ValueAddressTypeId { get; init; }

        /// <summary>
        /// The JSON ContactTypeId lands in ValueAddressLocationId, while ValueAddressTypeId comes
        /// from ContactInfoTypeId.
        /// </summary>
        [JsonPropertyName("ContactTypeId")]
        public long? ValueAddressLocationId { get; init; }

        [JsonPropertyName("ContactValue")]
        public string Value { get; init; }

        public DateTimeOffset? Modified { get; init; }

        public bool? IsDeleted { get; init; }

        public string Description { get; init; }

        /// <inheritdoc />
        public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Value);
    }
}
