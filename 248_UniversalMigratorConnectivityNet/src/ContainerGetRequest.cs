/*
 * Extends EnvRequest with a set of attribute definition ids for a container get.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record ContainerGetRequest : EnvRequest
{
    /// <summary>
    /// Empty by default, and as a set it holds each id once.
    /// </summary>
    public ImmutableHashSet< Int64 > AttributeDefinitionIds { get; init; } = ImmutableHashSet.Create< Int64 >();
}
