/*
 * Base record for paged responses, holding the cursor and the more-pages flag shared by every
 * typed page, plus a page type whose list sits in Values.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DropBox;

public abstract record CursorResponseJson : JsonRecord
{
    /// <summary>
    /// default! leaves this null despite its non-nullable type until an init or deserializer sets
    /// it.
    /// </summary>
    public string Cursor
    {
        get;
        init;
    } = default!;

    /// <summary>
    /// When true, more pages remain to be fetched with Cursor.
    /// </summary>
    public bool Has_More
    {
        get;
        init;
    } = default!;

    /// <summary>
    /// Appends the flag to the display, giving "[True]" or "[False]".
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder
        (DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.AddExpression(Has_More, _ => $"[{Has_More}]");
}

/// <summary>
/// Generic page whose list is named Values; CursorResponseJsons.Create builds these.
/// </summary>
public record ValuesCursorResponseJson<TJson> : CursorResponseJson
    <TJson>
{
    public ImmutableArray<TJson>? Values
    {
        get;
        init;
    }

    public override ImmutableArray<TJson>? GetEntries() =>
        Values;
}
