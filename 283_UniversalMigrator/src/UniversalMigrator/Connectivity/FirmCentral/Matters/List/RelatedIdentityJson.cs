/*
 * Describes one identity linked to a matter in a FirmCentral matter-list JSON response, mapping
 * snake_case keys onto init-only properties.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.FirmCentral.Matters.List
{
    public record RelatedIdentityJson : JsonBase
    {
        [JsonPropertyName("id")]
        public string? Id { get; init; }
        [JsonPropertyName("name")]
        public string? Name { get; init; }
        [JsonPropertyName("self_represented")]
        public bool? SelfRepresented { get; init; }
        /// <summary>
        /// Elements are typed object? so any phone-number shape is accepted without a dedicated
        /// model, and the initializer gives an empty list when the key is absent.
        /// </summary>
        [JsonPropertyName("phone_numbers")]
        public ImmutableList<object?> PhoneNumbers { get; init; } = ImmutableList.Create<object?>();
        [JsonPropertyName("email_addresses")]
        public ImmutableList<object?> EmailAddresses { get; init; } = ImmutableList.Create<object?>();
        [JsonPropertyName("addresses")]
        public ImmutableList<object?> Addresses { get; init; } = ImmutableList.Create<object?>();
    }
}
