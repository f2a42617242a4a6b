/*
 * Page of namespaces from a cursor-paged response; GetEntries hands the Namespaces array to the
 * generic paging base.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DropBox;

internal record NamespaceCursorResponseJson : CursorResponseJson
    <NamespaceJson>
{
    public ImmutableArray<NamespaceJson>? Namespaces
    {
        get;
        init;
    }

    /// <summary>
    /// Returns null, not an empty array, when Namespaces was never set.
    /// </summary>
    public override ImmutableArray<NamespaceJson>? GetEntries() =>
        Namespaces;
}
