/*
 * Maps a single-user response whose payload arrives under the JSON key User.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record UserItemResponseJson : ItemResponseJson<UserJson>
{ 
    [JsonPropertyName("User")]
    public override UserJson Data { get; init; }
}
