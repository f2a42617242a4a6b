/*
 * List response whose Data is a nullable immutable array, so Data can be null as well as empty.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LollyLaw;

public record ListResponseJson<TJson> : DataResponseJson<ImmutableArray<TJson>?>
{
}
