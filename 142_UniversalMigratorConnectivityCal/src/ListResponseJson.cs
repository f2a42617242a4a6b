/*
 * Response wrapper whose payload is a nullable immutable array of T items.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Cal;

public record ListResponseJson<T> : ResponseJson<ImmutableArray<T>?>
{
}
