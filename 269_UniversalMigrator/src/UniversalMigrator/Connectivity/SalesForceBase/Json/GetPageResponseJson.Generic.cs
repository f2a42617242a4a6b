/*
 * Extends the page response with the typed records of one page, so each page carries its items
 * beside the inherited paging fields.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

public record GetPageResponseJson<TJson> : GetPageResponseJson {
    public ImmutableArray<TJson>? Records { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder
        )
        => base.GetDebuggerDisplayBuilder(Builder);
}
