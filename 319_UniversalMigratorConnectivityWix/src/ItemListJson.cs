/*
 * Generic displayable wrapper around an optional immutable array of items, which stays null unless
 * set.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Wix;

public record ItemListJson<T> : DisplayRecord
{
  public ImmutableArray<T>? Items { get; init; }
}
