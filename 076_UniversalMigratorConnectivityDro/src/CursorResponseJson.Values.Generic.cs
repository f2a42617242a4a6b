/*
 * Typed cursor page: subclasses name their own list property and return it through GetEntries, so
 * shared code reads any page alike.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DropBox;

public abstract record CursorResponseJson
    <TJson> : CursorResponseJson
{
    public abstract ImmutableArray<TJson>? GetEntries();

    /// <summary>
    /// Adds the entry count after the base display, for example "[3]" for three entries or "[null]"
    /// when the list is absent.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder
        (DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.AddCount(GetEntries(), _ => $"[{_?.Length.ToString() ?? "null"}]");
}
