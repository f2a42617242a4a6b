/*
 * Defines immutable records that System.Text.Json fills from camelCase client and client-group
 * JSON. Every property is nullable, so a key missing from the payload leaves that property null
 * rather than failing deserialization.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.FirmCentral.Matters.List
{
    public record ClientDetailJson
        : JsonBase
    {
        [JsonPropertyName("clientId")]
        public string? ClientId { get; init; }

        [JsonPropertyName("contactType")]
        public string? ContactType { get; init; }

        [JsonPropertyName("primaryName")]
        public string? PrimaryName { get; init; }

        [JsonPropertyName("secondaryName")]
        public string? SecondaryName { get; init; }

        [JsonPropertyName("tertiaryName")]
        public string? TertiaryName { get; init; }

        /// <summary>
        /// Typed as object, so System.Text.Json keeps whatever JSON value arrives as a JsonElement
        /// instead of converting it.
        /// </summary>
        [JsonPropertyName("preferredName")]
        public object? PreferredName { get; init; }

        [JsonPropertyName("isActive")]
        public bool? IsActive { get; init; }
    }

    public record ClientGroupDetailJson
        : JsonBase
    {
        /// <summary>
        /// Like GroupName, held as object and so received as a JsonElement.
        /// </summary>
        [JsonPropertyName("clientGroupId")]
        public object? ClientGroupId { get; init; }

        [JsonPropertyName("groupName")]
        public object? GroupName { get; init; }

        [JsonPropertyName("isActive")]
        public bool? IsActive { get; init; }
    }
}
