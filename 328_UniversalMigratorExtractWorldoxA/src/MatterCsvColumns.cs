/*
 * Default header names for the four matter CSV columns, each held as a one-element immutable
 * array. MatterCsvConfiguration builds its default header references from these arrays.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Worldox.Agents;

public static class MatterCsvColumns
{
    public static ImmutableArray<string> ContactId { get; } = "Contact ID".Yield().ToImmutableArray();

    public static ImmutableArray<string> MatterId { get; } = "Matter ID".Yield().ToImmutableArray();

    public static ImmutableArray<string> MatterDescription { get; } = "Matter Desc".Yield().ToImmutableArray();

    public static ImmutableArray<string> MatterStatus { get; } = "Status".Yield().ToImmutableArray();
}
