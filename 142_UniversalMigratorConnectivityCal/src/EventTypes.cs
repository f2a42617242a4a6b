/*
 * Defines endpoints that list event types from the v2 API: the caller's own, a team's, and a
 * team's within an organization. Each one only builds a fixed path with its required ids
 * interpolated, and the list-response base class returns EventTypeJson items keyed by long ids.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Cal;

public class ListMyEventTypeEndpoint : ListResponseEndpoint<long, EventTypeJson>
{
    protected override string GetUrl() => ApiClient.Shard.Api.AbsoluteUri($"/v2/event-types");
    
    protected override string GetApiVersion() => EndpointVersions.MyEventType;
}

public class ListTeamEventTypeEndpoint : ListResponseEndpoint<long, EventTypeJson>, ITeamEndpoint
{
    public required long TeamId { get; init; }
    
    /// <summary>
    /// There is no GetApiVersion override here or in the org variant, so both use whatever version
    /// the base class supplies.
    /// </summary>
    protected override string GetUrl() => ApiClient.Shard.Api.AbsoluteUri($"/v2/teams/{TeamId}/event-types");
}

public class ListOrgEventTypeEndpoint : ListResponseEndpoint<long, EventTypeJson>, ITeamEndpoint, IOrgEndpoint
{
    public required long TeamId { get; init; }
    public required long OrgId { get; init; }
    
    protected override string GetUrl() => ApiClient.Shard.Api.AbsoluteUri($"/v2/organizations/{OrgId}/teams/{TeamId}/event-types");
}
