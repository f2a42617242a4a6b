/*
 * Reads a name-keyed map of components and exposes its values as children of the card tree.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LinkedIn;

public record TetrisCardComponentJson : DynamicJson
{
    [JsonPropertyName("components")]
    public ImmutableDictionary<string, DynamicJson?>? Components { get; init; }

    public override IEnumerable<DynamicJson?> GetChildren()
    {
        var Children = new List<DynamicJson?>();
        // Only the dictionary values are added. The keys are dropped.
        Children.Add(Components?.Values);
        return Children.WhereIsNotNull();
    }
}
