/*
 * Wraps a single note response; its payload is bound from the JSON property "Document" instead of
 * the base class's name for Data.
 */
using System.Linq;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record NoteResponseJson : ItemResponseJson<NoteJson>
{
    /// <summary>
    /// Marked required, so initializers must set it and System.Text.Json requires the property when
    /// deserializing.
    /// </summary>
    [JsonPropertyName("Document")]
    public override required NoteJson Data { get; init; }

    public override string ToString()
    {
        StringBuilder stringBuilder = new();
        stringBuilder.Append(value: "NoteResponseJson")
            .Append(value: " { ");
        if (PrintMembers(builder: stringBuilder))
        {
            stringBuilder.Append(value: ' ');
        }
        stringBuilder.Append(value: '}');
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Adds no members, so the text lists only the base members under this type's name.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder: builder);
}
