/*
 * Reads a paged user list, binding the inherited nullable Data array to the JSON key Users.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record UserListResponseJson : PageResponseJson<UserJson>
{
    [JsonPropertyName("Users")]
    public override ImmutableArray<UserJson>? Data { get; init; }
}
