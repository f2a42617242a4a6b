/*
 * Wraps a single user record under the systemUserInformation JSON property.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record UserDetailsRequestJson
 : JsonRecord
{
 [JsonPropertyName("systemUserInformation")]
 public required UserJson SystemUserInformation { get; init; }
}
