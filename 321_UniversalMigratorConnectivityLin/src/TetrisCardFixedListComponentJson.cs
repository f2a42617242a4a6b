/*
 * Has the same shape as the plain component record: a name-keyed map whose values become children.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LinkedIn;

public record TetrisCardFixedListComponentJson : DynamicJson
{
    // com.linkedin.tetris.component.TextComponent
    [JsonPropertyName("components")]
    public ImmutableDictionary<string, DynamicJson?>? Components { get; init; }

    public override IEnumerable<DynamicJson?> GetChildren()
    {
        var Children = new List<DynamicJson?>();
        // Keys, such as the component type name noted on the property, are dropped, and only the
        // values are passed on.
        Children.Add(Components?.Values);
        return Children.WhereIsNotNull();
    }
}
