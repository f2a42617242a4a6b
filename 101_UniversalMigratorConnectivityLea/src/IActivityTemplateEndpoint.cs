/*
 * Declares listing all activity templates in one call, returning a nullable array callers must
 * check.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Activities;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface IActivityTemplateEndpoint : IApiEndpoint
{
    Task<ImmutableArray<ActivityTemplateJson>?> ListAsync(
        CancellationToken Token = default
    );
}
