/*
 * One role record keyed by long, with a name, a description and two menu lists, each read through
 * a custom converter into a nullable immutable array.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex;

public record RoleJson : JsonBase<long, RoleForeignKeysJson>
{
    public required string Name { get; init; }

    public required string Description { get; init; }

    [JsonConverter(typeof(WhitespaceStringToArrayJsonConverter))]
    public required ImmutableArray<string>? MenusActionDetails { get; init; }

    [JsonConverter(typeof(WhitespaceStringToArrayJsonConverter))]
    public required ImmutableArray<string>? MenusMain { get; init; }
    /// <summary>
    /// The debugger display adds Name to the data and Description as a postfix.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(Description);
}
