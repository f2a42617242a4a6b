/*
 * The standard option set subtype adds the Options list, which GetOptions returns as it is, or as
 * an empty sequence when it is null.
 */
namespace UniversalMigrator.Connectivity.DynamicsBase;

[PublicAPI]
public record StandardOptionSetDefinitionJson : OptionSetDefinitionJson
{
    [JsonInclude]
    [JsonPropertyName("Options")]
    public required ImmutableArray<OptionSetDefinitionJsonOption>? Options { get; [UsedImplicitly] [JsonConstructorOnly] init; }
}
