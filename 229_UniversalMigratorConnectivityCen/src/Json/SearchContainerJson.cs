/*
 * Immutable record that pairs a stored search definition with a numeric offset; both are set only
 * at initialization.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity;
namespace UniversalMigrator.Connectivity.CenterBase.Json;
public record SearchContainerJson : JsonBase
{
    public SearchJson storedQuery { get; init; }
    public long offset { get; init; }
}
